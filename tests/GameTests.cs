/*
 * Drives the main level through the host's commands and checks the scene objects, the statics, the
 * captured log and the encrypted save. Play's constructor runs before this one, so each test
 * starts the level against an empty save folder and reset statics. Timings count from that start:
 * after about 2 s the overlay has faded and a tap begins the run, and Die then waits 3 s without
 * flapping, after which road.isover is expected to hold.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// Level 0 is the game; SampleTests starts level 1 instead.
	/// </summary>
	public GameTests() { Host.Start(0); }

	/// <summary>
	/// Builds the settings the game's save is expected to use: a file named by the UUID, encrypted
	/// with the given password.
	/// </summary>
	static ES2Settings Save(string uuid, string password)
	{
		return new ES2Settings(uuid) { encrypt = true, encryptionPassword = password };
	}

	/// <summary>
	/// Reads IndexGreatUUID.UUID at call time, so it opens the save of the running level.
	/// </summary>
	static ES2Settings Save() { return Save(IndexGreatUUID.UUID, IndexGreatUUID.UUID + "ENCRYPTION_SALT_PLACEHOLDER"); }

	/// <summary>
	/// Past the fade, a start tap and a flap, to just after the road's second leapfrog.
	/// </summary>
	static void Begin() { Run("wait 2", "tap", "wait 0.7", "tap", "wait 0.7"); }

	static void Die() { Run("wait 2", "tap", "wait 3"); }

	static T Part<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	[Fact]
	public void LaunchKeepsTheUuidAndTheBestInAnEncryptedSave()
	{
		Run("wait 0.05");
		string uuid = PlayerPrefs.GetString("UUID");
		// Thirty-six characters is the length of a hyphenated GUID string.
		Assert.Equal(36, uuid.Length);
		Assert.IsType<GPGSocial>(Social.Active);
		Assert.Contains("twitter init", Log);
		Assert.Equal(0, ES2.Load<int>("pics", Save()));
		// The same file under a different password must fail to load, which shows the save is
		// encrypted.
		Assert.ThrowsAny<Exception>(() => ES2.Load<int>("pics", Save(uuid, "another password")));
		IndexGreatUUID.updatebest(7);
		// Restarting without clearing the folder acts as a relaunch: the UUID comes back from
		// PlayerPrefs and the best score from the save.
		Host.Start(0);
		Run("wait 0.05");
		Assert.Equal(uuid, IndexGreatUUID.UUID);
		Assert.Equal(7, score.bestsc);
		// Text that cannot be decrypted must reset the best to 0, and the game must write a
		// readable save again.
		File.WriteAllText(Path.Combine(Application.persistentDataPath, uuid), "spoilt");
		Host.Start(0);
		Run("wait 0.05");
		Assert.Equal(0, score.bestsc);
		Assert.Equal(0, ES2.Load<int>("pics", Save()));
	}

	[Fact]
	public void ScreenIs320WideKeepingTheAspect()
	{
		Assert.Equal((320, 568), (Screen.width, Screen.height));
	}

	[Fact]
	public void NoPlayUntilTheOverlayHasFaded()
	{
		// At 1 s the overlay is still fading, so the tap neither flaps nor leaves the ready
		// screen.
		Run("wait 1", "tap");
		Assert.NotNull(Find("ready"));
		Assert.DoesNotContain("sound flap", Log);
		// By 1.9 s the fade is over: play is allowed and the black overlay is gone.
		Run("wait 0.9");
		Assert.True(IndexGreatUUID.canplay);
		Assert.Null(Find("black"));
	}

	[Fact]
	public void FirstTapHidesTheReadyScreenAndStartsTheRun()
	{
		Run("wait 2");
		Assert.False(road.isover);
		Run("tap");
		Assert.Null(Find("ready"));
		Assert.True(Part<road>("road").isBegin);
		Assert.False(Part<Animator>("bird").enabled);
		Assert.NotNull(Find("score"));
	}

	[Fact]
	public void TapLiftsAndTiltsTheBirdThatFallsAgainFromTheTop()
	{
		Run("wait 2", "tap", "wait 0.2");
		Transform bird = Find("bird").transform;
		Assert.InRange(bird.position.y, 1, 2);
		Assert.InRange(bird.eulerAngles.z, -30, -20);
		Assert.Contains("sound flap", Log);
		Run("wait 0.4");
		Assert.InRange(bird.eulerAngles.z, 30, 90);
		// Eight taps 0.25 s apart keep the bird at its ceiling; half a second without a tap lets
		// it fall below 2.
		for (int i = 0; i < 8; i++) Run("tap", "wait 0.25");
		Assert.InRange(bird.position.y, 2.5f, 2.9f);
		Run("wait 0.5");
		Assert.InRange(bird.position.y, 0, 2);
	}

	[Fact]
	public void RoadAndTilesLeapfrogWithPillarsAndCloudsComeBack()
	{
		Begin();
		GameObject[] segments = Part<road>("road").roads;
		// Checked to four decimal places, as is the tile spacing below.
		Assert.Equal(3.837118f, segments[0].transform.position.x - segments[1].transform.position.x, 4);
		foreach (GameObject pillar in segments[0].GetComponent<roadGen>().zhuzi)
		{
			Assert.True(pillar.activeSelf);
			Assert.InRange(pillar.transform.localPosition.y, 3.8f, 6);
		}
		Assert.All(segments[1].GetComponent<roadGen>().zhuzi, p => Assert.False(p.activeSelf));
		Assert.Equal(4.99199f, Find("tile0").transform.position.x - Find("tile1").transform.position.x, 4);
		Transform cloud = Find("cloud0").transform;
		Assert.InRange(Math.Abs(cloud.localScale.x), 0.4f, 1.8f);
		// Past the left edge at x -3.1, one frame later the cloud should reappear on the right
		// with a new height.
		cloud.position = new Vector3(-3.1f, 1);
		Run("wait 0.05");
		Assert.InRange(cloud.position.x, 2.9f, 3.04f);
		Assert.InRange(cloud.position.y, 0.3f, 2.94f);
	}

	[Fact]
	public void FlyingThroughAGapScoresAPoint()
	{
		Run("wait 2", "tap");
		// Seeded after the start tap, so later random draws repeat from run to run.
		UnityEngine.Random.seed = 3;
		Transform bird = Find("bird").transform;
		GameObject[] segments = Part<road>("road").roads;
		// At most 500 steps; the loop ends on the first point or on death.
		for (int i = 0; i < 500 && score.nn == 0 && !road.isover; i++)
		{
			// The nearest active lower pillar (zhuzi[1]) still right of x -0.9.
			GameObject lower = segments.Select(s => s.GetComponent<roadGen>().zhuzi[1]).Where(p => p.activeSelf && p.transform.position.x > -0.9f).OrderBy(p => p.transform.position.x).FirstOrDefault();
			// Taps while the bird is under the target, which is 5.3 below that pillar, or 0.3 with
			// none ahead; a pillar at y 4 gives taps below -1.3.
			Run(bird.position.y < (lower ? lower.transform.position.y - 5.3f : 0.3f) ? "tap" : "wait 0.05");
		}
		Assert.Equal("1", Part<tk2dTextMesh>("score").text);
		Assert.Contains("sound point", Log);
		Assert.Equal(1, ES2.Load<int>("pics", Save()));
	}

	[Fact]
	public void ScoreCountsPointsAndTheBestIsSavedOnlyWhenItRises()
	{
		Run("wait 2", "tap", "wait 0.1");
		score s = Part<score>("score");
		// A best of 2 means the first point is not saved and the third point (3) is.
		score.bestsc = 2;
		s.success();
		// nn is not the shown count; one point must make it 16588 while the text reads 1.
		Assert.Equal(16588, score.nn);
		Assert.Equal("1", Part<tk2dTextMesh>("score").text);
		Assert.Equal(0, ES2.Load<int>("pics", Save()));
		s.success();
		s.success();
		Assert.Equal(3, score.bestsc);
		Assert.Equal(3, ES2.Load<int>("pics", Save()));
	}

	[Fact]
	public void DeathShowsThePanelCapturesTheScreenAndShowsAds()
	{
		Die();
		Assert.True(road.isover);
		Assert.NotNull(Find("gameover"));
		Assert.Equal("0", Part<tk2dTextMesh>("besttext").text);
		string log = Log;
		Assert.True(log.IndexOf("sound hit") < log.IndexOf("sound groan") && log.IndexOf("sound groan") < log.IndexOf("ad: interstitial"));
		Assert.Contains("ad: banner shown", log);
		Assert.True(Part<CircleCollider2D>("bird").isTrigger);
		// LoadImage resizes this 1×1 texture to the PNG's size.
		Texture2D shot = new Texture2D(1, 1, TextureFormat.RGB24, false);
		Assert.True(shot.LoadImage(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "scshot.png"))));
		Assert.Equal((320, 568), (shot.width, shot.height));
		float x = Find("road").transform.position.x;
		// A tap after death adds no flap beyond the start tap's and leaves the road where it
		// stopped.
		Run("tap", "wait 0.5");
		Assert.Equal(1, Count("sound flap"));
		Assert.Equal(x, Find("road").transform.position.x);
	}

	[Fact]
	public void PlayButtonResetsForANewRun()
	{
		Begin();
		Run("wait 3", "click play");
		Assert.Null(Find("gameover"));
		Assert.NotNull(Find("ready"));
		Transform bird = Find("bird").transform;
		Assert.Equal((-0.5f, 0.5f, 0f), (bird.position.x, bird.position.y, bird.eulerAngles.z));
		Assert.True(bird.GetComponent<Rigidbody2D>().isKinematic);
		Assert.All(Part<road>("road").roads, s => Assert.False(s.GetComponent<roadGen>().zhuzi[0].activeSelf));
		Assert.Equal("0", Part<tk2dTextMesh>("score").text);
		Assert.Contains("ad: banner hidden", Log);
		Run("tap");
		Assert.True(Part<road>("road").isBegin);
		// Begin's two taps plus this new start tap.
		Assert.Equal(3, Count("sound flap"));
	}

	[Fact]
	public void BackKeyQuits()
	{
		Run("key escape");
		Assert.EndsWith("quit" + Environment.NewLine, Log);
	}
}
