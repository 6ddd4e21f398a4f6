using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the objects of each scene that the scripts load, as the engine would from its scene
/// files: 0 is the main menu, 2 and LevelChooseScene the level list, Slide the closing slides.
/// Art and sounds are blank placeholders with names.
/// </summary>
public static class Scenes {
	public static void Load(string scene)
	{
		if (scene == "0")
			Menu();
		else if (scene == "2" || scene == "LevelChooseScene")
			Menu().levelSelect = true;
		else if (scene == "Slide")
			Menu().lastLevel = true;
	}

	static MenuManager Menu()
	{
		var menu = new GameObject("Menu").AddComponent<MenuManager>();
		menu.levelStrings = new[] { "level1", "level2", "level3" };
		menu.imageClass = menu.levelStrings.Select(level => new MenuManager.slideShowClass {
			imageSlides = new[] { Blank<Texture2D>(level + " slide 1"), Blank<Texture2D>(level + " slide 2") } }).ToArray();
		menu.loadTexture = Blank<Texture2D>("loading");
		menu.showcaseTexture = Blank<Texture2D>("showcase");
		menu.URLbutton = "Visit the studio";
		menu.largeButton = menu.smallButton = menu.controlsBackground = menu.creditsBackground = new GUIStyle();
		return menu;
	}

	static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };
}
