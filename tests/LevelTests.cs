/*
 * Lays levels through Program.Lay, runs 0.1 s frames with chosen keys held, and checks what the
 * game scripts change: positions, statics, saved ints, panels and printed calls. Lay clears saved
 * values and restores time scale before each load. Frame captures the console around a single
 * Engine.Frame, so tests can assert which stub calls printed. Tests run one at a time because
 * Engine, Time, PlayerPrefs and the scripts' statics are shared by the whole process.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.GameObject;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
	// Lays a level as the example does, with nothing saved and time running.
	static Mission_Status Lay(string level)
	{
		PlayerPrefs.DeleteAll();
		// A finished or paused level leaves timeScale at 0, which would freeze the next test's
		// frames.
		Time.timeScale = 1;
		Engine.Levels = Program.Levels;
		Engine.LevelLoaded = Program.Lay;
		Engine.Load(level);
		// Gives null on menu levels, which have no Mission_Status.
		return Find("Mission_Status")?.GetComponent<Mission_Status>();
	}

	// Runs a 0.1 s frame and returns what it printed.
	static string Frame(params string[] keys)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		Engine.Frame(0.1f, keys);
		Console.SetOut(console);
		return printed.ToString();
	}

	/// <summary>
	/// Throws if no active object has that name, because Find then returns null.
	/// </summary>
	static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	[Fact]
	public void ParticleMovesDimsItsLightAndLeavesItsSpawnEndWhenItExpires()
	{
		Lay("Level1");
		ParticleSetting particle = Get<ParticleSetting>("Particle");
		particle.PositionOffset = new Vector3(1, 0, 0);
		particle.RandomRotation = true;
		Frame();
		// The particle starts at x 0, so x 1 shows the offset of 1 was added once.
		Assert.Equal(1, particle.transform.position.x);
		Assert.NotEqual(0, particle.transform.rotation.x);
		Assert.Equal(0.95f, particle.GetComponent<Light>().intensity, 3);
		// A single 2 s frame is long enough for the particle to expire; Destroy takes effect at
		// the end of that frame, and the SpawnEnd copy is named "Spark(Clone)".
		Engine.Frame(2);
		Assert.Null(Find("Particle"));
		Assert.Equal(1, Find("Spark(Clone)").transform.position.x);
	}

	[Fact]
	public void ParticleWithoutSpawnEndOrLightExpiresAndDimsOnItsLastFrame()
	{
		Lay("Level1");
		Get<ParticleSetting>("Particle").SpawnEnd = null;
		Light light = Get<Light>("Particle");
		// Bare has neither Light nor SpawnEnd, and it must still expire.
		new GameObject("Bare").AddComponent<ParticleSetting>();
		Frame();
		Engine.Frame(2);
		// The asserted values fit a drop of 0.5 per second: 1 − 0.5×0.1 − 0.5×2 = −0.05.
		Assert.Equal(-0.05f, light.intensity, 3);
		Assert.Null(Find("Particle"));
		Assert.Null(Find("Bare"));
		Assert.Null(Find("Spark(Clone)"));
	}

	[Fact]
	public void SlidingMovesThePlayerByItsSpeed()
	{
		Lay("Level1");
		Frame("right");
		Frame("right");
		Assert.Equal(2, Get<sliding>("Player").Speed, 3);
		// Speed rises by 10 per second, giving 1 after the first frame and 2 after the second, so
		// x moves 1×0.1 + 2×0.1 = 0.3.
		Assert.Equal(0.3f, Find("Player").transform.position.x, 3);
	}

	[Fact]
	public void SlidingLeftWinsAndSpeedStopsPastMaxSpeed()
	{
		Lay("Level1");
		sliding player = Get<sliding>("Player");
		Frame("left", "right");
		Assert.Equal(-1, player.Speed, 3);
		Engine.Frame(1.5f, "right");
		Frame("right");
		// −1 + 10×1.5 = 14 after the long frame; the last frame adds nothing because speed is
		// already past MaxSpeed.
		Assert.Equal(14, player.Speed, 3);
	}

	[Theory]
	[InlineData("Enemy", "biteLow")]
	[InlineData("Lion", "jumpAttack")]
	public void ChasesThePlayerAndAttacksUntilTimeIsUp(string name, string attack)
	{
		Lay("Level1");
		GameObject chaser = Find(name);
		chaser.transform.position = new Vector3(0, 0, 30);
		Frame();
		// Moves 0.4 toward the player at the origin in one 0.1 s frame.
		Assert.Equal(29.6f, chaser.transform.position.z, 3);
		Assert.True(chaser.GetComponent<Animation>().IsPlaying("run"));
		chaser.transform.position = new Vector3(0, 0, 4);
		// A second attacker still counts down once a frame.
		GameObject.Instantiate(chaser, chaser.transform.position, chaser.transform.rotation);
		Frame();
		Assert.True(chaser.GetComponent<Animation>().IsPlaying(attack));
		// The two long frames bracket the end of the countdown: it is still running after 8.5 s
		// and over after a further 0.6 s.
		Engine.Frame(8.5f);
		Assert.False(Timer.Times_up);
		Engine.Frame(0.6f);
		Assert.True(Timer.Times_up);
	}

	[Fact]
	public void EnemyHoldsInsideMinDistAndStopsCountingOutsideMaxDist()
	{
		Lay("Level1");
		GameObject enemy = Find("Enemy");
		enemy.transform.position = new Vector3(0, 0, 4);
		Frame();
		Frame();
		// Inside MinDist the enemy holds its place instead of closing in.
		Assert.Equal(4, enemy.transform.position.z, 3);
		Assert.Equal(9.9f, EnemyFollow.timesec, 3);
		enemy.transform.position = new Vector3(0, 0, 20);
		Frame();
		Frame();
		Assert.False(EnemyFollow.blood);
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("run"));
		Assert.Equal(9.8f, EnemyFollow.timesec, 3);
	}

	[Fact]
	public void EscapePressedGoesBackToTheMenu()
	{
		Lay("LevelSelections");
		Menu.shouldAdd = false;
		// Manager also goes to Menu on escape, so it is switched off to leave GoBack as the only
		// reason for the load.
		Find("Manager").SetActive(false);
		Frame();
		// GetKeyDown counts escape only in the frame where it is held and was not held the frame
		// before.
		Frame("escape");
		Assert.True(Menu.shouldAdd);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelLocksHideOnceTheLevelBeforeIsSaved()
	{
		Lay("LevelSelections");
		PlayerPrefs.SetInt("Level2", 1);
		PlayerPrefs.SetInt("Level3", 1);
		Frame();
		Assert.NotNull(Find("Level2Locked"));
		Assert.Null(Find("Level3Locked"));
		// Each lock hides once the level before it is saved: saving Level2 and Level3 hides
		// Level3Locked and Level4Locked, but Level2Locked stays because Level1 is unsaved.
		Assert.Null(Find("Level4Locked"));
	}

	[Fact]
	public void ManagerDrawsTheLoadingBoxAndGoesToTheMenuOnEscape()
	{
		Lay("LevelSelections");
		// Leaves Manager as the only reason for the load.
		Find("GoBack").SetActive(false);
		LevelSlection.loadLevelbgImg = true;
		string printed = Frame("escape");
		// Reset so later tests do not draw the loading box.
		LevelSlection.loadLevelbgImg = false;
		// style7 is the last of the Manager's eight styles.
		Assert.Contains("GUI.Box style7", printed);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuStartsPausedDrawsItsBackgroundAndSwitchesMusic()
	{
		Lay("Menu");
		Assert.Contains("GUI.Box style1", Frame());
		Assert.True(AudioListener.pause);
		Find("Menu").SendMessage("SoundOn");
		Assert.True(Get<AudioSource>("Menu").isPlaying);
		Find("Menu").SendMessage("SoundOff");
		Assert.False(Get<AudioSource>("Menu").isPlaying);
	}

	[Fact]
	public void MenuSoundIsOnWhenSavedNonzero()
	{
		Lay("Menu");
		// Any nonzero saved value, here 2, counts as sound on.
		PlayerPrefs.SetInt("Sound", 2);
		Frame();
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ScoreShowsItsTextAndClearsTheLevel()
	{
		Lay("Level1");
		Frame();
		Assert.Equal("Score : 0", Get<Text>("ScoreText").text);
		Assert.False(Score.level_cleared);
		// 10 matches the Required_score set in Program.Lay.
		Score.score = 10;
		Frame();
		Assert.Equal("Score : 10", Get<Text>("ScoreText").text);
		Assert.True(Score.level_cleared);
	}

	[Fact]
	public void TimeUpFailsTheLevel()
	{
		Mission_Status status = Lay("Level1");
		Frame();
		Timer.Times_up = true;
		Assert.Contains("HZInterstitialAd.show", Frame());
		Assert.Equal("Failed to complete Level!", status.Mission_Status_Message);
		Assert.False(Get<FPSInputController>("Player").enabled);
		Assert.Equal(0, Time.timeScale);
		Assert.True(status.PannelFailed.activeSelf);
	}

	[Fact]
	public void HittingTheWrongObjectFailsAndAHiddenFailedPanelStaysHidden()
	{
		Mission_Status status = Lay("Level1");
		Frame();
		Score.dontHit = true;
		Timer.Times_up = true;
		Frame();
		// Resume hides the panels; the failure check in the next frame must not show the failed
		// panel again.
		status.Resume();
		Frame();
		Assert.Equal("You Hit Wrong Object", status.Mission_Status_Message);
		Assert.False(status.PannelFailed.activeSelf);
	}

	[Fact]
	public void ReachingTheScoreClearsTheLevelAndUnlocksTheNext()
	{
		Mission_Status status = Lay("Level1");
		Frame();
		Score.score = 10;
		string printed = Frame() + Frame();
		Assert.Equal("Level Completed Succesfully!", status.Mission_Status_Message);
		Assert.False(Get<FPSInputController>("Player").enabled);
		Assert.Equal(0, Time.timeScale);
		// The success is handled once: two frames after the score is reached print only one ad.
		Assert.Single(Regex.Matches(printed, "HZInterstitialAd.show"));
		Assert.True(status.PannelSuccess.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
		// Loaded directly rather than through Lay, which would clear the saved Level1 value.
		Engine.Load("LevelSelections");
		Frame();
		Assert.Null(Find("Level2Locked"));
		Assert.NotNull(Find("Level3Locked"));
		Assert.NotNull(Find("Level4Locked"));
	}

	[Fact]
	public void EscapePausesAndResumesAndThePanelsPauseAndResume()
	{
		Mission_Status status = Lay("Level1");
		FPSInputController input = Get<FPSInputController>("Player");
		// Each press follows a frame without escape, so GetKeyDown sees a fresh press each time.
		Frame();
		Frame("escape");
		Assert.Equal("Game Paused!", status.Mission_Status_Message);
		Assert.False(input.enabled);
		Assert.Equal(0, Time.timeScale);
		Frame();
		Frame("escape");
		Assert.True(input.enabled);
		Assert.True(status.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, Time.timeScale);
		Frame();
		Frame("escape");
		Assert.False(status.GetComponent<AudioSource>().isPlaying);
		// Calls the panel buttons' methods directly.
		status.GamePaused();
		Assert.True(status.PannelPaused.activeSelf);
		status.Resume();
		Assert.False(status.PannelPaused.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void EscapeIsIgnoredOnceTheLevelHasEnded(bool failed)
	{
		Mission_Status status = Lay("Level1");
		Frame();
		Timer.Times_up = failed;
		// The level ends either by time running out or by reaching the score of 10.
		Score.score = failed ? 0 : 10;
		Frame();
		Frame("escape");
		Assert.NotEqual("Game Paused!", status.Mission_Status_Message);
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData("Replay", "Level2")]
	[InlineData("NextLevel", "Level3")]
	[InlineData("MenuBack", "MainMenu")]
	[InlineData("LoadLevels", "LevelSelections")]
	public void PanelButtonsLoadTheirLevel(string button, string level)
	{
		// Level2 lets Replay and NextLevel lead to different levels, Level2 and Level3.
		Lay("Level2");
		GameObject player = Find("Player");
		Frame();
		// Sends the message as an uppercase input word would; the load happens at the end of the
		// next frame.
		Find("Mission_Status").SendMessage(button);
		Frame();
		Assert.Equal(level, Application.loadedLevelName);
		// A new Player shows the level was laid again, even when Replay reloads Level2 under the
		// same name.
		Assert.NotSame(player, Find("Player"));
	}
}
