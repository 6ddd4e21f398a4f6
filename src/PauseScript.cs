/*
 * Pressing Escape toggles a pause that shows and frees the cursor and nearly stops game time, and
 * pressing it again restores both. While paused, OnGUI draws one of four menu pages chosen by
 * meState, and each page's buttons move between pages by setting meState. The audio page's slider
 * value is saved under the PlayerPrefs key "audio" and read back in Awake.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	
	[HideInInspector]
	public enum menuState
	{
		option,
		audio,
		controls,
		graphics
	}
	
	float audioLevel;
	
	public GUIStyle largeButton;
	public GUIStyle smallButton;
	public GUIStyle controlsBackground;
	public bool pause;
	public string controlString;
	/// <summary>
	/// Starts at option, the first enum member, so the first pause opens the main page.
	/// </summary>
	public menuState meState;
	
	void Awake()
	{
		pause = false;
		// PlayerPrefs.GetFloat returns 0 when the key has never been saved, so the slider then
		// starts at its left end.
		audioLevel = PlayerPrefs.GetFloat("audio");
	}
	// Update is called once per frame
	void Update () 
	{
		//check if we press the escape key
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Debug.Log("pause");
			if (pause == false)
			{
				Screen.showCursor = true;
				Screen.lockCursor = false;
				Time.timeScale = 0.000001f;
				pause = true;

			}
			else
			{
				Screen.showCursor = false;
				Screen.lockCursor = true;
				Time.timeScale = 1f;
				pause = false;
			}
		}
		// While paused, the tiny time scale is set again every frame, so another script that
		// changes Time.timeScale is overridden during the pause.
		if (pause== true)
		{
			Time.timeScale = 0.0000001f;
		}
	}
	/// <summary>
	/// Draws nothing while unpaused, and the page shown on the next pause is whichever meState was
	/// left on.
	/// </summary>
	void OnGUI()
	{
		// if the game is paused then draw the pause menu
		if (pause == true)
		{
			switch(meState)
			{
			case menuState.option:
				optionState();
				break;
			case menuState.graphics:
				graphicState();
				break;
			case menuState.controls:
				controlsState();
				break;
			case menuState.audio:
				audioState();
				break;
			}
				
		}
	}
	void audioState()
	{
		// Every page centres its buttons with the same x; for a width of 1000 it is 1000/1.7 -
		// 1000/7 ≈ 445, with buttons 166 wide.
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 50, Screen.width / 6, Screen.height / 8), "Return",largeButton))
		{
			meState = menuState.option;
		}
		GUI.Box(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 4, Screen.width / 6, Screen.height / 8), "Audio",largeButton);
		// The slider is limited to 0 through 10, and the value is written to PlayerPrefs on every
		// OnGUI call, not only when it changes.
		audioLevel = GUI.HorizontalSlider(new Rect(Screen.width / 2.8f, Screen.height / 2, Screen.width / 3, Screen.height / 30), audioLevel, 0f, 10f);
		PlayerPrefs.SetFloat("audio", audioLevel);
	}
	void graphicState()
	{
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 50, Screen.width / 6, Screen.height / 8), "Return",largeButton))
		{
			meState = menuState.option;
		}
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 6.5f, Screen.width / 6, Screen.height / 8), "Fastest",largeButton))
		{
			// Each quality button applies its level at once, and that level stays until another
			// button is pressed.
			QualitySettings.currentLevel = QualityLevel.Fastest;
		}
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 3.5f, Screen.width / 6, Screen.height / 8), "Fast",largeButton))
		{
			QualitySettings.currentLevel = QualityLevel.Fast;
		}
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 2.4f, Screen.width / 6, Screen.height / 8), "Simple",largeButton))
		{
			QualitySettings.currentLevel = QualityLevel.Simple;
		}
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 1.83f, Screen.width / 6, Screen.height / 8), "Good",largeButton))
		{
			QualitySettings.currentLevel = QualityLevel.Good;
		}
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 1.45f, Screen.width / 6, Screen.height / 8), "Beautiful",largeButton))
		{
			QualitySettings.currentLevel = QualityLevel.Beautiful;
		}
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 1.2f, Screen.width / 6, Screen.height / 8), "Fantastic",largeButton))
		{
			QualitySettings.currentLevel = QualityLevel.Fantastic;
		}
	}
	/// <summary>
	/// Return repeats the unpause branch of Update, so the pause ends the same way from the menu as
	/// from Escape.
	/// </summary>
	void optionState()
	{
		
		//create return button, when we click on it
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 5, Screen.width / 6, Screen.height / 8), "Return",largeButton))
		{
			//set timescale of game back to 1
			Time.timeScale = 1;
			//set pause to false, so we can close the menu
			pause = false;
			//hide the mouse and lock it within the window
			Screen.showCursor = false;
			Screen.lockCursor = true;
		}
		//create graphics button, when we click on it gets taken to the graphics menu
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 3f, Screen.width / 6, Screen.height / 8), "Graphics",largeButton))
		{
			meState = menuState.graphics;
		}
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 2f, Screen.width / 6, Screen.height / 8), "Audio",largeButton))
		{
			meState = menuState.audio;
		}
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 1.5f, Screen.width / 6, Screen.height / 8), "Controls",largeButton))
		{
			meState = menuState.controls;
		}
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 1.2f, Screen.width / 6, Screen.height / 8), "Menu",largeButton))
		{
			// Time.timeScale is global and is not reset by a scene load, so it is restored before
			// loading scene 0.
			Time.timeScale = 1;
			Application.LoadLevel(0);
		}
	}
	void controlsState()
	{
		//same as the graphics state but we take the var of meState and set it to 0.
		if(GUI.Button(new Rect (Screen.width / 1.7f - Screen.width / 7, Screen.height / 50, Screen.width / 6, Screen.height / 8), "Return",largeButton))
		{
			meState = menuState.option;
		}
		
		// The box height shrinks with the screen; for a height of 1080 it starts at y 360 and is
		// 740 tall.
		GUI.Box(new Rect (10, Screen.height / 3, Screen.width - 20f, Screen.height - 340f),controlString, controlsBackground);
		
	}
}
