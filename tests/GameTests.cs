/*
 * Drives the game through Host.Run with the same commands that standard input gives, then checks
 * GameManager's objects, its clock, the time scale and the lines written to the console. The
 * constructor captures the console afresh and reloads the main menu, but the static PlayerPrefs
 * and MadLevelProfile stores are never cleared, so the checkpoint test reads the score total
 * before it plays. Most tests load a level, wait 9 seconds through the intro and press startok
 * before acting.
 */
using System;
using System.IO;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

// What the game does, through GameManager in the example's scene; one class, so they run one after another.
public class GameTests
{
	/// <summary>
	/// Collects the sound:, ad:, open: and load: lines that the stubs print.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	GameManager GM => Host.GM;

	public GameTests()
	{
		Console.SetOut(output);
		Host.Start();
	}

	void Play(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	[Fact]
	public void StartingALevelPlaysTheIntroThenWaitsForStartok()
	{
		// Choosing bike 1 first makes index 1 the one checked in every bike array.
		Play("bike 1", "L1");
		GameObject cutscene = GM.Cut_Scene_Cam.GetComponent<CutsceneManager>().cutscenes[0];
		Assert.True(cutscene.activeSelf);
		Assert.True(GM.Bikes_Dummy[1].activeSelf);
		// The intro cutscene is gone within 3 seconds, and by 9 the dummy bike gives way to the
		// player's bike at level 1's start.
		Play("wait 3");
		Assert.False(cutscene.activeSelf);
		Play("wait 6");
		Assert.False(GM.Bikes_Dummy[1].activeSelf);
		Assert.True(GM.PlayerBikes[1].activeSelf && GM.BikeCams[1].activeSelf && GM.Dino[0].activeSelf);
		Assert.Equal(GM.BikePositions[0].transform.position, GM.PlayerBikes[1].transform.position);
		Assert.True(GM.start.activeSelf);
		float time = GM.time;
		Play("wait 2");
		// The clock stands still until startok is pressed.
		Assert.Equal(time, GM.time);
		Play("startok", "wait 1");
		Assert.False(GM.start.activeSelf);
		Assert.True(GM.time < time);
	}

	[Fact]
	public void RunningOutOfTimeFails()
	{
		Play("L1", "wait 9", "startok", "wait 1");
		float bar = GM.timebar.fillAmount;
		Play("wait 1");
		Assert.True(GM.timebar.fillAmount < bar);
		// By 97 seconds of play the timer has run out.
		Play("wait 95");
		Assert.True(GM.fail.activeSelf);
		Assert.False(GM.rate.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Play("wait 2");
		// Two more seconds after failing still leave exactly one fail sound line.
		Assert.Single(output.ToString().Split(Environment.NewLine), line => line == "sound: Failsouind");
	}

	[Fact]
	public void ReachingTheCheckpointScoresAndCompletesTheLevel()
	{
		Play("L2", "wait 9", "startok");
		// The total carries over from earlier tests, so the expected score is read first.
		int score = PlayerPrefs.GetInt("TotalScore") + 500;
		Play("checkpoint", "wait 3");
		// The success panel comes between 3 and 4 seconds after the touch.
		Assert.False(GM.success.activeSelf);
		Play("wait 1");
		Assert.True(GM.success.activeSelf);
		Assert.Equal(score.ToString(), GM.ScoreText.text);
		Assert.Equal(score, PlayerPrefs.GetInt("TotalScore"));
		Assert.True(MadLevelProfile.IsCompleted("Level 2"));
		Assert.Contains("sound: Successound", output.ToString());
		Play("Next", "L3");
		Assert.Equal(score.ToString(), GM.ScoreText.text);
	}

	[Theory]
	[InlineData("L1", "dino")]
	[InlineData("L5", "dino2")]
	[InlineData("L2", "dinotag")]
	public void BeingCaughtByADinoTurnsTheCameraRoundTheDummyThenFails(string level, string dino)
	{
		Play(level, "wait 9", "startok");
		GM.dinotag = dino == "dinotag";
		// For dinotag the flag is set directly and two frames pass instead of a touch (0.07 × 30 =
		// 2.1, rounded to 2).
		Play(GM.dinotag ? "wait 0.07" : dino);
		// Whichever extra dino is touched on L5, the test expects the first extra dummy's camera.
		GameObject caught = dino == "dino2" ? GM.Extra_dummy[0] : GM.dummy[GM.count];
		Transform orbit = caught.transform.FindChild("Camera");
		Assert.True(caught.activeSelf && orbit.gameObject.activeSelf);
		Assert.False(GM.BikeCams[gameplay.count].activeSelf);
		Vector3 position = orbit.position;
		Play("wait 1");
		Assert.NotEqual(position, orbit.position);
		Assert.Contains("sound: OhNo", output.ToString());
		Assert.False(GM.fail.activeSelf);
		Play("wait 4");
		Assert.True(GM.fail.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTheClockAndResumeGoesOn()
	{
		Play("L1", "wait 9", "startok", "Pause");
		Assert.True(GM.pause.activeSelf);
		float time = GM.time;
		Play("wait 2");
		Assert.Equal(time, GM.time);
		Play("Resume");
		Assert.False(GM.pause.activeSelf);
		Assert.True(GM.time < time);
	}

	[Fact]
	public void RestartPlaysTheSameLevelAgain()
	{
		Play("L4", "wait 9", "startok");
		GameManager played = GM;
		Play("Restart");
		// L4 is level index 3, so Restart must replay cutscene 4 in a fresh GameManager.
		Assert.NotSame(played, GM);
		Assert.Equal(3, GM.count);
		Assert.True(GM.Cut_Scene_Cam.GetComponent<CutsceneManager>().cutscenes[3].activeSelf);
	}

	[Fact]
	public void MainMenuNextAndExitLoadTheirScenes()
	{
		foreach ((string button, string scene) in new[] { ("MainMenu", "MainMenu"), ("Next", "Madlevel"), ("Exit", "Madlevel") })
		{
			Play("L1", button);
			Assert.Equal(scene, PlayerLoop.scenes[Application.loadedLevel]);
		}
	}

	[Fact]
	public void TheRatePanelOnL3OpensTheStoreOrCloses()
	{
		// On L3 the rate panel comes 5 seconds into play and stops time.
		Play("L3", "wait 9", "startok", "wait 5");
		Assert.True(GM.rate.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Play("Rateus");
		Assert.Contains("open: market://details?id=" + Adpack.PACKAGE_NAME, output.ToString());
		Assert.False(GM.rate.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Play("Restart", "wait 9", "startok", "wait 5", "norate");
		Assert.False(GM.rate.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AdsShowThroughTheSdks()
	{
		Play("L1", "wait 9", "startok", "Pause", "Resume", "Pause", "Resume", "checkpoint", "wait 2", "Restart");
		string[] ads = output.ToString().Split(Environment.NewLine).Where(line => line.StartsWith("ad: ")).ToArray();
		Assert.Equal(new[] { "ad: AdManager banner", "ad: Chartboost interstitial HomeScreen", "ad: Heyzap interstitial",
			"ad: AdManager interstitial", "ad: UnityAds video", "ad: AppLovin interstitial", "ad: AdManager banner" }, ads);
	}

	[Fact]
	public void TheMarkerTurnsWhilePlayingAndStandsWhilePaused()
	{
		Play("L1", "wait 9", "startok");
		Transform marker = GM.check_points[0].transform;
		float angle = marker.eulerAngles.y;
		Play("wait 1");
		// 30 frames of play turn the marker 150 degrees.
		Assert.Equal(angle + 150, marker.eulerAngles.y);
		Play("Pause");
		angle = marker.eulerAngles.y;
		Play("wait 2");
		Assert.Equal(angle, marker.eulerAngles.y);
	}
}
