/*
 * Drives the example harness as a player would. Each test resets the shared engine state, starts a
 * scene through Commands, issues text commands, and then checks what OnGUI drew, the log,
 * PlayerPrefs, Time and transforms. All of this state lives in static fields, so tests must not
 * run at the same time, which the assembly attribute below enforces. Mouse commands follow the
 * bearings set in Scenes: 2 units of Mouse X turn 30 degrees, from Page1 at 0 round to Door2 at
 * 300.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/jobs.md, run through the scenes and commands of the example.
/// </summary>
public class JobTests {
	/// <summary>
	/// Reset comes first because it clears the scene list, saved prefs and scene loader. Start then
	/// installs a fresh loader and runs one frame.
	/// </summary>
	static void Start(string scene)
	{
		EngineHost.Reset();
		Commands.Start(scene);
	}

	static void Run(params string[] commands)
	{
		// The command text is the failure message, so a failed step names itself.
		foreach (var command in commands)
			Assert.True(Commands.Run(command), command);
	}

	/// <summary>
	/// Gives the texts in draw order from the last frame only, because Step replaces drawn every
	/// frame.
	/// </summary>
	static string[] Drawn(string kind) => EngineHost.drawn.Where(d => d.kind == kind).Select(d => d.text).ToArray();

	[Fact]
	public void MainMenuOpensOnItsButtonsAndOptionsLeadToEachScreen()
	{
		Start("0");
		Assert.Equal(new[] { "Play", "Options", "More Games" }, Drawn("Button"));
		Assert.True(Screen.showCursor);
		Assert.False(Screen.lockCursor);
		// A click runs two frames: the button reacts in the first, and the new screen is drawn in
		// the second, which is the one Drawn sees.
		Run("click Options");
		Assert.Equal(new[] { "Return", "Graphics", "Audio", "Controls", "Credits" }, Drawn("Button"));
		foreach (var screen in new[] { "Controls", "Credits" })
		{
			Run("click " + screen);
			Assert.Equal(new[] { "Return" }, Drawn("Button"));
			Assert.Single(Drawn("Box"));
			Run("click Return");
			Assert.Contains(screen, Drawn("Button"));
		}
		Run("click Return");
		Assert.Contains("Play", Drawn("Button"));
	}

	[Fact]
	public void PlayListsTheUnlockedLevelsAndALevelsSlidesLeadToItsScene()
	{
		Start("0");
		// Reset emptied PlayerPrefs, and GetInt reads 0 for a missing key, so this 1 was written
		// during the menu's first frame.
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Run("click Play");
		Assert.Equal(new[] { "level1", "Return" }, Drawn("Button"));
		PlayerPrefs.SetInt("level", 5);
		// Wait steps while more than half a frame remains. 0.04 runs one step of 1/30 and leaves
		// about 0.007, so the list is redrawn once with the new saved level.
		Run("wait 0.04");
		Assert.Equal(new[] { "level1", "level2", "level3" }, Drawn("Button").Where(text => text != "Return"));
		Run("click level2");
		Assert.Equal(new[] { "level2 slide 1" }, Drawn("Texture"));
		Run("click Next");
		Assert.Equal(new[] { "level2 slide 2" }, Drawn("Texture"));
		Run("click Next");
		Assert.Equal(new[] { "loading" }, Drawn("Texture"));
		Assert.Contains("scene loaded: level2", Commands.Report());
	}

	[Fact]
	public void LevelChooseSceneOpensOnTheLevelListWithoutReturn()
	{
		Start("LevelChooseScene");
		Assert.Equal(new[] { "level1" }, Drawn("Button"));
	}

	[Fact]
	public void ClosingSlidesShowTheFirstSetThenLoadLevel0()
	{
		Start("Slide");
		Assert.Equal(new[] { "level1 slide 1" }, Drawn("Texture"));
		Run("click Next", "click Next");
		Assert.Contains("scene loaded: level0", Commands.Report());
	}

	[Fact]
	public void GraphicsSetTheQualityAndTheAudioSliderIsSavedAndRestored()
	{
		Start("0");
		Run("click Options", "click Graphics");
		foreach (var quality in new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" })
		{
			Run("click " + quality);
			Assert.Equal(quality, QualitySettings.currentLevel.ToString());
		}
		Run("click Return", "click Audio");
		var slider = EngineHost.drawn.Single(d => d.kind == "Slider").rect;
		// The x is 70% of the way across the slider and the y is 1 inside its top edge, so
		// TakeClick accepts the click and HorizontalSlider returns 0.7 of the way along its range.
		Run($"click {slider.x + slider.width * 0.7f} {slider.y + 1}");
		Assert.Equal(7, PlayerPrefs.GetFloat("audio"), 2);
		// This queues scene 0. Wait 0.1 then runs three steps, the first ending by rebuilding the
		// menu. PlayerPrefs survives the load, so the new slider must show the saved 7.
		Application.LoadLevel(0);
		Run("wait 0.1", "click Options", "click Audio");
		Assert.Equal(new[] { "7" }, Drawn("Slider"));
	}

	[Fact]
	public void MoreGamesAsksTheWebPageToOpenTheStudiosPage()
	{
		Start("0");
		Run("click More Games");
		// ExternalEval writes to the log instead of opening anything, so only the log shows the
		// effect.
		Assert.Contains("ExternalEval window.open('http://www.studio.example','_blank')", EngineHost.log);
		EngineHost.log.Clear();
		// This sets the menu's state field directly, since no button here reaches that state, and
		// one frame then draws its screen.
		GameObject.Find("Menu").GetComponent<MenuManager>().meState = MenuManager.menuState.other;
		Run("wait 0.04");
		Assert.Equal(new[] { "Return", "Visit the studio" }, Drawn("Button"));
		Assert.Equal(new[] { "showcase" }, Drawn("Texture"));
		Run("click Visit the studio");
		Assert.Contains("ExternalEval window.open('http://www.studio.example','_blank')", EngineHost.log);
		Run("click Return");
		Assert.Contains("Play", Drawn("Button"));
	}

	[Fact]
	public void EscapePausesAndItsMenuResumesOrLeavesForScene0()
	{
		Start("level2");
		Run("key escape");
		// Time stands still while the game is paused.
		Assert.True(Time.timeScale < 0.001f && Screen.showCursor && !Screen.lockCursor);
		Assert.Equal(new[] { "Return", "Graphics", "Audio", "Controls", "Menu" }, Drawn("Button"));
		Run("click Controls");
		Assert.Equal(new[] { GameObject.Find("Player").GetComponent<PauseScript>().controlString }, Drawn("Box"));
		// The first Return leaves Controls, and the second leaves the pause menu.
		Run("click Return", "click Return");
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Drawn("Button"));
		// A key lasts one frame, so two commands press Escape twice: once to pause and once to
		// resume.
		Run("key escape", "key escape");
		Assert.Equal(1, Time.timeScale);
		// Leaving through Menu must also restore timeScale, and this is checked after the new
		// scene has loaded.
		Run("key escape", "click Menu");
		Assert.Contains("scene loaded: 0", Commands.Report());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FlashlightDrainsWhenLitRefillsWhenDarkAndLocksWhenEmpty()
	{
		Start("level2");
		var light = Camera.main.GetComponent<Light>();
		Run("key f");
		Assert.True(light.enabled);
		Assert.Contains("sound click at (0, 0, 0)", EngineHost.log);
		// The waits are measured against the lifetime of 10 that Scenes gives the flashlight, and
		// each key command adds one more frame.
		Run("wait 5", "key f", "wait 5", "key f", "wait 9");
		Assert.True(light.enabled);
		Run("wait 2", "key f");
		Assert.False(light.enabled);
		Run("wait 3.5", "key f");
		Assert.True(light.enabled);
	}

	[Fact]
	public void PagesAreCollectedAndAllOfThemEndTheLevel()
	{
		Start("level2");
		// The camera starts out facing Page1 at bearing 0.
		Assert.Equal(new[] { "page icon" }, Drawn("Texture"));
		Run("key e");
		Assert.Contains("sound page rustle at (0, 0, 0)", EngineHost.log);
		Assert.Equal(new[] { "Collected 1/2 Pages" }, Drawn("Label"));
		// This runs about 93 frames, after which the message is expected to be gone.
		Run("wait 3.1");
		Assert.Empty(Drawn("Label"));
		Run("mouse 2 0", "key e");
		Assert.Contains("All Pages Collected", Drawn("Label"));
		Run("wait 5.1");
		// Scene 2 is one of the names Scenes builds as the level list.
		Assert.Contains("scene loaded: 2", Commands.Report());
	}

	[Fact]
	public void TheKeyOpensTheDoorAndNoKeyShowsTheLockedMessage()
	{
		Start("level2");
		// Traced bearings: 6 turns to the Door at 90, -2 turns back to the Key at 60, 14 turns on
		// to Key2 at 270, and -12 turns back to the Door at 90.
		Run("mouse 6 0");
		Assert.Equal(new[] { "hand icon" }, Drawn("Texture"));
		Run("key e");
		Assert.Equal(new[] { "You need to find a key to open the door!" }, Drawn("Label"));
		Assert.Contains("sound door locked at (0, 0, 0)", EngineHost.log);
		Run("wait 3.1");
		Assert.Empty(Drawn("Label"));
		Run("mouse -2 0", "key e");
		Assert.Null(GameObject.Find("Key"));
		Assert.Contains("sound key pickup at (0, 0, 0)", EngineHost.log);
		Run("mouse 14 0", "key e", "mouse -12 0", "key e");
		Assert.Equal(280, GameObject.Find("Hinge").transform.localEulerAngles.y, 2);
		Assert.Contains("sound door creak at (0, 0, 0)", EngineHost.log);
		// Two keys open two doors, and E at an open door keeps the key.
		Run("key e", "mouse 14 0", "key e");
		// Another 14 turns from 90 to Door2 at 300, and the first hinge stays at 280.
		Assert.Equal(280, GameObject.Find("Hinge").transform.localEulerAngles.y, 2);
		Assert.Equal(280, GameObject.Find("Hinge2").transform.localEulerAngles.y, 2);
		Assert.False(Camera.main.GetComponent<PickupScript>().hasKey);
	}

	[Fact]
	public void KeyringTakesTheKeyThatTheCameraPointsAt()
	{
		Start("level2");
		var key = GameObject.Find("RingKey").GetComponent<Key>();
		var player = GameObject.Find("Player");
		// 8 units turn to RingKey at 120.
		Run("mouse 8 0", "key e");
		Assert.True(player.GetComponent<Keyring>().HasKey(key));
		Assert.Same(player.transform, key.transform.parent);
		Assert.Null(GameObject.Find("RingKey"));
		Assert.Contains("sound key jingle", EngineHost.log);
	}

	[Fact]
	public void NoEnemyLeftSavesProgressAndLoadsTheLevelList()
	{
		// level1 gives levelNumber 1 through the digits rule in Scenes.
		Start("level1");
		var weapons = GameObject.Find("Player").GetComponent<PlayerWeapons>();
		Assert.True(weapons.firstLevel);
		weapons.currentWeapon = 2;
		// Destroy only marks each enemy, and both leave at the end of that command's frame.
		Run("destroy Enemy1", "destroy Enemy2");
		Assert.Equal(2, GameObject.Find("LevelManager").GetComponent<LevelManager>().weaponCur);
		Run("wait 3.1");
		// After 3.1 seconds the fade is drawn and progress is saved, and 3 more seconds load the
		// level list.
		Assert.Contains("fade", Drawn("Texture"));
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Run("wait 3");
		Assert.Contains("scene loaded: LevelChooseScene", Commands.Report());
	}

	[Fact]
	public void TheLastLevelKeepsAHigherSavedLevelAndLoadsTheSlides()
	{
		Start("level3");
		PlayerPrefs.SetInt("level", 5);
		// level3 is the only last level, and the saved 5 must not be lowered.
		Run("destroy Enemy1", "destroy Enemy2", "wait 6.1");
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.Contains("scene loaded: Slide", Commands.Report());
	}

	[Fact]
	public void MouseTurnsTheBodyAndTiltsTheCameraWithinItsLimits()
	{
		Start("level2");
		var player = GameObject.Find("Player").transform;
		// A parentless object with MouseLook at its default axes is expected to take both the turn
		// and the tilt.
		var head = new GameObject("Head").AddComponent<MouseLook>().transform;
		Run("mouse 2 0");
		Assert.Equal(30, player.localEulerAngles.y, 2);
		Assert.Contains("points at Page2", Commands.Report());
		Run("mouse 0 10");
		// Euler angles read back in 0..360, so 300 is a tilt of -60, which points up because a
		// positive x tilts the forward axis down.
		Assert.Equal(300, Camera.main.transform.localEulerAngles.x, 2);
		Assert.True(player.GetComponent<Rigidbody>().freezeRotation);
		Assert.Equal(new Vector3(300, 30, 0), head.localEulerAngles);
	}

	[Fact]
	public void AMissingObjectIsRespawnedOnce30SecondsLater()
	{
		Start("level2");
		// Destroy takes effect at the end of its frame, and 29.8 seconds plus that frame stays
		// short of 30.
		Run("destroy Slender", "wait 29.8");
		Assert.Null(GameObject.Find("Slender"));
		Run("wait 0.3");
		Assert.Equal(-100, GameObject.Find("Slender").transform.position.y);
		Run("wait 31");
		// FindGameObjectsWithTag skips the inactive prefab, so exactly one live Slender must
		// remain after a further 31 seconds.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Slender");
	}

	[Fact]
	public void ANoteIsRenamedAndANoteWithoutColliderLogsAnError()
	{
		Start("level2");
		// The placed Letter is expected to be found under the name Note.
		Assert.NotNull(GameObject.Find("Note").GetComponent<Note>());
		Assert.DoesNotContain(EngineHost.log, line => line.StartsWith("Error: No Collider"));
		// Paper gets no Collider, unlike every object made by Place.
		new GameObject("Paper").AddComponent<Note>();
		Run("wait 0.04");
		Assert.Null(GameObject.Find("Paper"));
		Assert.Contains("Error: No Collider On Note Note. Add A Collider!", EngineHost.log);
	}
}
