/*
 * Builds, for each scene name the scripts ask for, the GameObjects and components that scene
 * starts with, and fills in the fields the scripts read. Load is the scene loader that
 * Commands.Start installs, so it runs at start and again at the end of any frame in which a script
 * asked for a level. The menu scenes share one MenuManager setup and differ by a flag. Every other
 * name builds the same level, whose objects stand on a circle around the player so that turning
 * aims the camera's ray at each in turn.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the objects of each scene that the scripts load, as the engine would from its scene
/// files: 0 is the main menu, 2 and LevelChooseScene the level list, Slide the closing slides, and
/// any other name or index a level. Art and sounds are blank placeholders with names.
/// </summary>
public static class Scenes {
	public static void Load(string scene)
	{
		// Only these exact strings are menus, so "level0", which the closing slides load, falls
		// through to Level like any unknown name.
		if (scene == "0")
			Menu();
		else if (scene == "2" || scene == "LevelChooseScene")
			Menu().levelSelect = true;
		else if (scene == "Slide")
			Menu().lastLevel = true;
		else
			Level(scene);
	}

	static MenuManager Menu()
	{
		var menu = new GameObject("Menu").AddComponent<MenuManager>();
		menu.levelStrings = new[] { "level1", "level2", "level3" };
		// There is one slide set per level string, in the same order, each with two named blank
		// slides that the Next button steps through.
		menu.imageClass = menu.levelStrings.Select(level => new MenuManager.slideShowClass {
			imageSlides = new[] { Blank<Texture2D>(level + " slide 1"), Blank<Texture2D>(level + " slide 2") } }).ToArray();
		menu.loadTexture = Blank<Texture2D>("loading");
		menu.showcaseTexture = Blank<Texture2D>("showcase");
		menu.URLbutton = "Visit the studio";
		// All four styles are one shared instance, which is harmless here because GUIStyle holds
		// no state.
		menu.largeButton = menu.smallButton = menu.controlsBackground = menu.creditsBackground = new GUIStyle();
		return menu;
	}

	// The player stands at the origin facing bearing 0; each object stands 3 units away at a
	// bearing of its own, 30 degrees apart, so `mouse 2 0` turns to the next one.
	static void Level(string scene)
	{
		var player = new GameObject("Player");
		// Radius 1 puts the camera, which sits at the player's origin, inside this sphere. Raycast
		// skips a collider that holds the ray's start, so the camera never hits its own body.
		player.AddComponent<Collider>().radius = 1;
		player.AddComponent<Rigidbody>();
		player.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
		player.AddComponent<PlayerWeapons>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Keyring>().getKeySound = Blank<AudioClip>("key jingle");
		var pause = player.AddComponent<PauseScript>();
		pause.controlString = "Mouse: look around   E: take or open   F: flashlight   Escape: pause";
		pause.largeButton = pause.smallButton = pause.controlsBackground = new GUIStyle();

		// Camera.main finds the camera by this tag.
		var camera = new GameObject("Camera") { tag = "MainCamera" };
		// Parenting makes the camera's forward axis follow the player's yaw from MouseX, and that
		// yaw is what aims the ray. The camera adds its own tilt from MouseY.
		camera.transform.parent = player.transform;
		camera.AddComponent<Camera>();
		camera.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
		var pages = camera.AddComponent<PageScript>();
		pages.fade = Blank<Texture2D>("fade");
		pages.textureIcon = Blank<Texture2D>("page icon");
		pages.pickupSound = Blank<AudioClip>("page rustle");
		pages.pageFont = pages.fontToUse = new GUIStyle();
		var pickup = camera.AddComponent<PickupScript>();
		pickup.handIcon = Blank<Texture2D>("hand icon");
		pickup.keyPickupSound = Blank<AudioClip>("key pickup");
		pickup.doorSound = Blank<AudioClip>("door creak");
		pickup.lockSound = Blank<AudioClip>("door locked");
		pickup.fontToUse = new GUIStyle();
		var light = camera.AddComponent<Light>();
		// The light starts off, which Report shows as "dark" until F is pressed.
		light.enabled = false;
		var flashlight = camera.AddComponent<LightScript>();
		flashlight.lightGObject = light;
		flashlight.lightLifetime = 10;
		flashlight.lightClickSound = Blank<AudioClip>("click");

		var manager = new GameObject("LevelManager").AddComponent<LevelManager>();
		// The digits of the name become the level number, so level2 gives 2. A name without digits
		// leaves 0 because TryParse fails.
		int.TryParse(new string(scene.Where(char.IsDigit).ToArray()), out manager.levelNumber);
		manager.isLast = scene == "level3";
		manager.player = player;
		manager.fadeTexture = Blank<Texture2D>("fade");

		// Bearing 0 lies at (0, 0, 3), on the unturned forward axis, and bearing 90 lies at (3, 0,
		// 0). A 0.5 radius at distance 3 spans about 9.6 degrees on each side, so with 30 degrees
		// between bearings the ray finds one object at a time.
		Place("Page1", "Page", 0);
		Place("Page2", "Page", 30);
		Place("Key", "Key", 60);
		var door = Place("Door", "Door", 90).AddComponent<DoorScript>();
		door.hinge = new GameObject("Hinge").transform;
		door.hinge.parent = door.transform;
		Place("RingKey", "Untagged", 120).AddComponent<Key>();
		Place("Letter", "Untagged", 150).AddComponent<Note>();
		Place("Enemy1", "Flesh", 180);
		Place("Enemy2", "Flesh", 210);
		Place("Slender", "Untagged", 240);
		Place("Key2", "Key", 270);
		var door2 = Place("Door2", "Door", 300).AddComponent<DoorScript>();
		door2.hinge = new GameObject("Hinge2").transform;
		door2.hinge.parent = door2.transform;
		// The prefab is inactive, so Find, tag searches and Raycast all skip it, and
		// Find("Slender") returns the placed object at 240 while that object stands.
		var prefab = new GameObject("Slender");
		prefab.AddComponent<Collider>();
		prefab.SetActive(false);
		var respawn = new GameObject("Respawn").AddComponent<SlenderRespawn>();
		respawn.slenderTag = "Slender";
		respawn.slenderMan = prefab;
	}

	static GameObject Place(string name, string tag, double bearing)
	{
		var thing = new GameObject(name) { tag = tag };
		thing.AddComponent<Collider>();
		// Spin about y maps forward (0, 0, 1) to (sin, 0, cos), so an object at a given bearing
		// lies dead ahead once the player has turned by that bearing.
		thing.transform.position = new Vector3(3 * (float)Math.Sin(bearing * Math.PI / 180), 0, 3 * (float)Math.Cos(bearing * Math.PI / 180));
		return thing;
	}

	/// <summary>
	/// A name is all these blanks carry. DrawTexture and the sound log print it.
	/// </summary>
	static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };
}
