/*
 * Starts level 1, the iTween sample scene, and checks where its tweens and spinner are at given
 * times, along with the log lines the info panel and Reload print.
 */
using UnityEngine;
using Xunit;

public class SampleTests : Play
{
	public SampleTests() { Host.Start(1); }

	[Fact]
	public void MoveSampleGoesTwoAlongXAndBack()
	{
		Transform move = Find("move").transform;
		Run("wait 0.1");
		Assert.Equal(-1, move.position.x);
		Run("wait 1");
		// About one second per leg: -1 to 1, then back to -1.
		Assert.Equal(1, move.position.x, 1);
		Run("wait 1");
		Assert.Equal(-1, move.position.x, 1);
	}

	[Fact]
	public void RotateSampleSwingsAQuarterTurnAboutXAndBack()
	{
		Transform rotate = Find("rotate").transform;
		Run("wait 0.4");
		Assert.Equal(0, rotate.eulerAngles.x);
		Run("wait 1");
		Assert.InRange(rotate.eulerAngles.x, 88, 92);
		Run("wait 1");
		Assert.InRange(rotate.eulerAngles.x, -2, 2);
	}

	[Fact]
	public void SampleInfoShowsItsLabelsAndOpensTheLink()
	{
		Run("wait 0.05", "show", "press http://itween.pixelplacement.com");
		Assert.Contains("label: iTween can spin", Log);
		Assert.Contains("button: http://itween.pixelplacement.com", Log);
		Assert.Contains("open http://itween.pixelplacement.com", Log);
	}

	[Fact]
	public void SpinnerTurnsAboutYAtFourDegreesASecondOrStops()
	{
		Transform spinner = Find("spinner").transform;
		Run("send spinner SpinLeft", "wait 1");
		// SpinLeft for 1 s gives 4°; SpinRight for 2 s then gives 4 − 8 = −4, and StopSpinning
		// holds that angle.
		Assert.Equal(4, spinner.eulerAngles.y, 3);
		Run("send spinner SpinRight", "wait 2", "send spinner StopSpinning", "wait 1");
		Assert.Equal(-4, spinner.eulerAngles.y, 3);
	}

	[Fact]
	public void ReloadBuildsTheLevelAfresh()
	{
		Run("wait 1", "send nobody Reload");
		GameObject before = Find("move");
		Run("send reloader Reload");
		// The destroyed old object must test as false.
		Assert.False(before);
		Assert.Equal(-1, Find("move").transform.position.x);
		// Sending to a missing name only logs this line and does not reload.
		Assert.Contains("no active object named nobody", Log);
	}
}
