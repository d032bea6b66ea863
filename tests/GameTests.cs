/*
 * Drives the game only through Host.Execute and checks what it leaves in scenes, objects,
 * PlayerPrefs and the music source. Each command moves whole frames of 0.02 s: wait runs
 * round(seconds / 0.02) frames, press runs one, and axis and touch run none. A level asked for
 * with Application.LoadLevel loads at the start of the next frame, so the checks bracket each load
 * between two frame counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one global state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, and the rules it rests on; each starts the game afresh from the
/// host's scene table at Splash, with PlayerPrefs cleared, and drives it with the host's commands.
/// </summary>
public class GameTests {
	public GameTests () {
		// Cleared before Host.Start, because Start loads Splash and sends its scripts Awake, which
		// then sees no prefs left from an earlier test.
		PlayerPrefs.DeleteAll();
		Host.Start();
	}

	static void Run (params string[] commands) {
		// Output goes to TextWriter.Null, so a mistyped command prints its usage unseen and runs
		// no frame.
		foreach (string command in commands) Host.Execute(command, TextWriter.Null);
	}

	static void Scene (string expected) {
		Assert.Equal(expected, Application.loadedLevelName);
	}

	static string Colour (string name) {
		return Host.Hex(GameObject.Find(name).GetComponent<Text>().color);
	}

	static AudioSource Music () {
		return GameObject.Find("Music").GetComponent<AudioSource>();
	}

	// Title settled, then stage selection settled.
	static void ToStageSelection () {
		// 6.1 s is 305 frames, by which time the title is up; the LoadLevel press and 160 more
		// frames end on stage selection.
		Run("wait 6.1", "press LoadLevel", "wait 3.2");
		Scene("StageSelectionScreen");
	}

	static Rigidbody2D ToStage () {
		ToStageSelection();
		Run("press LoadStage1", "wait 2.1");
		Scene("Byte0Bit0");
		return GameObject.Find("Player").GetComponent<Rigidbody2D>();
	}

	[Fact]
	public void SplashFadesOutAt3sAndLoadsTheTitleOnceAt4s () {
		int titleLoads = 0;
		Action<string> count = name => titleLoads += name == "TitleScreen" ? 1 : 0;
		Engine.SceneLoaded += count;
		Run("wait 3");
		Assert.Equal("3DB375", Colour("SplashText"));
		Assert.Null(GameObject.Find("SplashText").GetComponent<Animator>().state);
		Run("wait 0.02");
		Assert.Equal("SplashFadeOut", GameObject.Find("SplashText").GetComponent<Animator>().state);
		Run("wait 1");
		Scene("Splash");
		Run("wait 0.02", "wait 2");
		// Engine.Start never clears SceneLoaded, so the handler is taken off ahead of the last
		// checks, or it would go on counting in later tests.
		Engine.SceneLoaded -= count;
		Scene("TitleScreen");
		Assert.Equal(1, titleLoads);
	}

	[Fact]
	public void TitlePlaysTrack0InTheThemeColourIgnoresEarlyPressesAndPlaysTheOutro () {
		PlayerPrefs.SetString("Color", "52C6EB");
		Run("wait 4.04");
		Scene("TitleScreen");
		Assert.Equal("Track0", Music().clip.name);
		Assert.True(Music().isPlaying);
		Assert.All(Resources.FindObjectsOfTypeAll<Text>(), text => Assert.Equal("52C6EB", Host.Hex(text.color)));
		// A Credits press 0.5 s after the title loads still leaves the title up 1.5 s later, with
		// the three buttons resting 50 apart.
		Run("wait 0.5", "press Credits", "wait 1.5");
		Scene("TitleScreen");
		Assert.Equal(new[] { 100f, -60f, -110f, -160f }, new[] { "Title", "PlayGameButton", "OptionsButton", "CreditsButton" }.Select(name => GameObject.Find(name).transform.localPosition.y));
		// Options has not loaded 49 frames after this press but has loaded five frames later.
		Run("press Options", "wait 0.96");
		Scene("TitleScreen");
		Run("wait 0.1");
		Scene("OptionsScreen");
	}

	[Fact]
	public void StageSelectionColoursUnlockedEntriesAndLoadsOnlyUnlockedStages () {
		Run("wait 6.1", "press LoadLevel", "wait 1.1", "press LoadStage1", "wait 2.1");
		Scene("StageSelectionScreen");
		Assert.Equal("3DB375", Colour("Bit0"));
		Assert.Equal("000000", Colour("Bit1"));
		// Button 2 needs UnlockedLevels to be at least 2, and a fresh run has the default of 1.
		Run("press LoadStage2", "wait 2.1");
		Scene("StageSelectionScreen");
		Run("press LoadStage1", "wait 1.96");
		Scene("StageSelectionScreen");
		Run("wait 0.1");
		Scene("Byte0Bit0");
	}

	[Fact]
	public void EscapeFromStageSelectionGoesBackToTheTitle () {
		ToStageSelection();
		// Escape is a KeyCode name, so Host presses the key rather than a button of that name.
		Run("press Escape", "wait 2.1");
		Scene("TitleScreen");
	}

	[Fact]
	public void OptionsStepsTheColourAndBackSavesItForTheOtherScreens () {
		Run("wait 6.1", "press Options", "wait 1.1", "press ChangeColorPrevious");
		Assert.Equal(new[] { "D7DF21", "D7DF21" }, new[] { Colour("BackText"), Colour("ColorText") });
		Assert.Equal("D7DF21", Host.Hex(GameObject.Find("Arrow1").GetComponent<SpriteRenderer>().color));
		Run("press Back", "wait 0.1");
		Scene("TitleScreen");
		Assert.Equal("D7DF21", PlayerPrefs.GetString("Color", ""));
		Assert.Equal(1, PlayerPrefs.GetInt("ColorNumber", -1));
		Assert.Equal("D7DF21", Colour("Title"));
	}

	[Fact]
	public void ThePaletteWrapsAtBothEnds () {
		PlayerPrefs.SetInt("ColorNumber", 6);
		Run("wait 6.1", "press Options", "wait 1.1", "press ChangeColorNext");
		Assert.Equal("F37351", Colour("ColorText"));
		Run("press ChangeColorPrevious");
		Assert.Equal("DC2D93", Colour("ColorText"));
	}

	[Fact]
	public void CreditsTypeHoldAndDeleteEachLineThenReturnToTheTitle5sAfterTheLast () {
		Run("wait 6.1", "press Credits", "wait 1");
		while (Application.loadedLevelName != "Credits") Run("wait 0.02");
		Assert.Equal("Track2", Music().clip.name);
		Text text = GameObject.Find("CreditsText").GetComponent<Text>();
		List<string> shown = new List<string> { text.text };
		List<float> at = new List<float> { Time.time };
		while (text.text != "Bye") {
			Run("wait 0.02");
			if (text.text != shown.Last()) { shown.Add(text.text); at.Add(Time.time); }
		}
		// The + in the scene's line "By+us" shows as a line break, and each letter is deleted
		// again before "Bye" is typed.
		Assert.Equal(new[] { "B", "By", "By\n", "By\nu", "By\nus", "By\nu", "By\n", "By", "B", "", "B", "By", "Bye" }, shown);
		// The typed line is held 3 s of game time before its deletion begins.
		Assert.InRange(at[5] - at[4], 3f, 3.1f);
		float typed = Time.time;
		// Counting from the frame "Bye" appears, 248 frames still leave Credits up and 4 more
		// bring the title.
		Run("wait 4.96");
		Scene("Credits");
		Run("wait 0.08");
		Scene("TitleScreen");
		Assert.InRange(Time.time - typed, 5f, 5.1f);
	}

	[Fact]
	public void TheAxisRunsAndRollsThePlayerAndJumpPushesOffTheFloor () {
		Rigidbody2D body = ToStage();
		Run("axis Horizontal 1", "press Jump");
		// The stub body has mass 1, so a jump force of 300 over one 0.02 s step gives 6; the x
		// speed equals maxSpeed, 5.
		Assert.Equal(5f, body.velocity.x);
		Assert.Equal(300f * 0.02f, body.velocity.y, 4);
		Assert.Equal(-90, body.GetComponent<RescuebitCharacterController>().desiredRotation);
		Assert.Equal(-9.8f, Physics2D.gravity.y);
	}

	[Fact]
	public void NoJumpWhenNeitherGroundRayMeetsALevelCollider () {
		Rigidbody2D body = ToStage();
		// At a height of 0.3 the bottom checks sit at -0.25, and the 0.2 ray reaches only -0.45,
		// short of the floor's top at -0.6.
		body.transform.localPosition = new Vector3(0f, 0.3f, 0f);
		Run("axis Horizontal 1", "press Jump", "wait 0.1");
		Assert.Equal(0f, body.velocity.y);
		// Airborne, the sprite rolls towards -90.
		Assert.InRange(GameObject.Find("Sprite").transform.rotation.eulerAngles.z, 270f, 359f);
	}

	[Fact]
	public void GravitySwappersFlipGravityAndTheJump () {
		Rigidbody2D body = ToStage();
		Run("touch GravitySwapperUp", "press Jump");
		Assert.Equal(9.8f, Physics2D.gravity.y);
		Assert.Equal(-300f * 0.02f, body.velocity.y, 4);
		Run("touch GravitySwapperDown", "press Jump");
		Assert.Equal(-9.8f, Physics2D.gravity.y);
		// The stub body never falls, so the second jump's +6 only cancels the first jump's -6.
		Assert.Equal(0f, body.velocity.y, 4);
	}

	[Fact]
	public void FinishUnlocksTheNextStageAndLoadsStageSelection () {
		Rigidbody2D body = ToStage();
		Run("touch Finish");
		Assert.False(body.GetComponent<Collider2D>().enabled);
		// Within two frames, LevelManager's Update saves UnlockedLevels as stage + 2 = 2 and asks
		// for the load, which Engine makes at the start of a frame.
		Run("wait 0.04");
		Scene("StageSelectionScreen");
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels", 1));
		Assert.Equal("3DB375", Colour("Bit1"));
	}

	[Fact]
	public void TheMusicOutlivesLoadsAndSwitchesTracks () {
		AudioSource music = Music();
		Run("wait 6.1");
		Assert.Same(music, Music());
		Assert.Equal("Track0", music.clip.name);
		Run("press Credits", "wait 1.04");
		Scene("Credits");
		Assert.Same(music, Music());
		Assert.Equal("Track2", music.clip.name);
	}

	[Fact]
	public void AnObjectIsDestroyedWhenItsExceptionSceneLoads () {
		// 1 is TitleScreen's index in Scenes.Register's order, which is the index Engine passes to
		// OnLevelWasLoaded.
		GameObject.Find("Music").GetComponent<DontDestroyOnLoad>().exceptionScene = 1;
		Run("wait 4.1");
		Scene("TitleScreen");
		Assert.Null(GameObject.Find("Music"));
	}
}
