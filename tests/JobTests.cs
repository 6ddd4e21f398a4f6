using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/jobs.md, run through the scenes and commands of the example.
/// </summary>
public class JobTests {
	static void Start(string scene)
	{
		EngineHost.Reset();
		Commands.Start(scene);
	}

	static void Run(params string[] commands)
	{
		foreach (var command in commands)
			Assert.True(Commands.Run(command), command);
	}

	static string[] Drawn(string kind) => EngineHost.drawn.Where(d => d.kind == kind).Select(d => d.text).ToArray();

	[Fact]
	public void MainMenuOpensOnItsButtonsAndOptionsLeadToEachScreen()
	{
		Start("0");
		Assert.Equal(new[] { "Play", "Options", "More Games" }, Drawn("Button"));
		Assert.True(Screen.showCursor);
		Assert.False(Screen.lockCursor);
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
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Run("click Play");
		Assert.Equal(new[] { "level1", "Return" }, Drawn("Button"));
		PlayerPrefs.SetInt("level", 5);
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
		Run($"click {slider.x + slider.width * 0.7f} {slider.y + 1}");
		Assert.Equal(7, PlayerPrefs.GetFloat("audio"), 2);
		Application.LoadLevel(0);
		Run("wait 0.1", "click Options", "click Audio");
		Assert.Equal(new[] { "7" }, Drawn("Slider"));
	}

	[Fact]
	public void MoreGamesAsksTheWebPageToOpenTheStudiosPage()
	{
		Start("0");
		Run("click More Games");
		Assert.Contains("ExternalEval window.open('http://www.studio.example','_blank')", EngineHost.log);
	}
}
