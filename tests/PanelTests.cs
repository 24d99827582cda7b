/*
 * Tests the game-over panel's buttons after a death, judging the social, ad and sound calls by the
 * lines they print to the log. Chinese() runs after the constructor has already started the level,
 * so the zh-CN culture reaches only code that reads it from the death onwards.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class PanelTests : Play
{
	public PanelTests() { Host.Start(0); }

	static void Die() { Run("wait 2", "tap", "wait 3"); }

	static void Chinese() { CultureInfo.CurrentUICulture = new CultureInfo("zh-CN"); }

	[Fact]
	public void LeaderboardSignsInFirstThenLaterDeathsReport()
	{
		Die();
		Run("click rank");
		// The first rank click signs in and opens the leaderboard without reporting; only a later
		// death reports a score.
		Assert.Contains("leaderboard signed in" + System.Environment.NewLine + "leaderboard: ", Log);
		Assert.DoesNotContain("leaderboard report", Log);
		Run("click play", "tap", "wait 3");
		Assert.Contains("leaderboard report 0 to", Log);
	}

	[Fact]
	public void MoreOpensTheMoreAppsPage()
	{
		Die();
		Run("click more");
		Assert.Contains("ad: more apps page", Log);
	}

	[Fact]
	public void FacebookSignsInPostsOnceAndGreysUntilThePanelShowsAgain()
	{
		Die();
		Run("click facebook");
		Assert.Contains("Facebook signed in", Log);
		Assert.Contains("facebook post: OMG! I just scored 0 in", Log);
		restart panel = Find("gameover").GetComponent<restart>();
		Assert.Equal(568, panel.shotpic.texture.height);
		Assert.NotNull(Find("white"));
		Assert.Contains("sound camera", Log);
		// After 3 s the white flash is gone; the second click must not post again, and the button
		// stays greyed at 88/255 red.
		Run("wait 3", "click facebook");
		Assert.Contains("sound send", Log);
		Assert.Null(Find("white"));
		Assert.Equal(568, panel.shotpic.pixelInset.height);
		Assert.Equal(88 / 255f, Find("facebook").GetComponent<tk2dSprite>().color.r, 4);
		Assert.Equal(1, Count("facebook post"));
		// Showing the panel again after a new death re-enables posting.
		Run("click play", "tap", "wait 3", "click facebook");
		Assert.Equal(2, Count("facebook post"));
	}

	[Fact]
	public void TwitterSignsInAndTheShareGoesOnWithoutAnotherTap()
	{
		Die();
		Run("click twitter");
		Assert.Contains("Twitter signed in", Log);
		Assert.Contains("twitter post: OMG! I just scored 0 in #SadBird", Log);
		Assert.Contains("bytes]", Log);
		// A second click must not post again.
		Run("click twitter");
		Assert.Equal(1, Count("twitter post"));
	}

	[Fact]
	public void SinaAndWeChatHideOnOtherSystems()
	{
		Die();
		Assert.Null(Find("sina"));
		Assert.Null(Find("qq"));
	}

	[Fact]
	public void SinaSharesTheChineseTextOnAChineseSystem()
	{
		Chinese();
		Die();
		Run("click sina");
		Assert.Contains("SinaWeibo signed in", Log);
		Assert.Contains("weibo share: 啊哈,我刚才在 #悲催鸟# 中获得了 0分", Log);
	}

	[Fact]
	public void WeChatGreysAndSharesTwoSecondsLater()
	{
		Chinese();
		Die();
		// At 1.5 s the button is disabled and nothing is shared yet; the share comes at 2.1 s.
		Run("click qq", "wait 1.5");
		Assert.False(Find("qq").GetComponent<BoxCollider>().enabled);
		Assert.Contains("sound camera", Log);
		Assert.DoesNotContain("wechat", Log);
		Run("wait 0.6");
		Assert.Contains("wechat share to WXSceneSession", Log);
	}
}
