/*
 * Draws an immediate-mode menu in OnGUI, where meState selects one drawing method per screen.
 * Buttons in those methods only change meState, so the next GUI pass draws the new screen. The
 * number of unlocked levels is stored under the PlayerPrefs key "level". Awake sets it to at least
 * 1, and Update re-reads it every frame. That number limits how many level buttons playState
 * draws. Picking a level stores its index and scene name and switches to the slideshow, which
 * steps through that level's images and then loads the scene.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {
	//custom gui tags
	public GUIStyle largeButton;
	public GUIStyle smallButton;
	
	public GUIStyle controlsBackground;
	
	public GUIStyle creditsBackground;

    public bool levelSelect;
    public bool lastLevel;
    /// <summary>
    /// Read from PlayerPrefs "audio" in Awake (0 if never saved) and written back by the audio
    /// screen's slider, which ranges from 0 to 10.
    /// </summary>
    float audioLevel;

	//controls the delay after each button has been pressed.
	float datTime;

    /// <summary>
    /// Set by the last "Next" click in the slideshow. While true, every GUI pass draws loadTexture
    /// and requests the scene load. It is not cleared in this class.
    /// </summary>
    public bool load;
    public Texture2D loadTexture;
    /// <summary>
    /// Drawn full width in the lower part of the "other" screen, under its two buttons.
    /// </summary>
    public Texture2D showcaseTexture;

    // External URL Button
    public string URLbutton;
    public string URLstring;

    //where to determine the index of the unlocked level.
    public int currentLevelUnlocked = 1;

    //current slide shown in ghe slide show
    int currentSlide;
    //clas to determine an aertey of 2D textures for a set slide show for a level
    [System.Serializable]
    public class slideShowClass
    {
      //this lists the number of pictures for a slideshow before a player goes to a level
         public Texture2D[] imageSlides;
    }

    [HideInInspector]
    public static levelType selectLev;

    //states of the current menu, default is the main menu
    //slide is the slideshow before a player gets to a level
    [HideInInspector]
    public menuState meState = menuState.main;
    /// <summary>
    /// Each value has its own drawing method in OnGUI. The field above starts at main, and Awake
    /// may change it to play.
    /// </summary>
    [HideInInspector]
	public enum menuState { main, play, slide, option, audio, controls, graphics, credits, other }

    //current level the player choose to play
    int selectedLevel;
    //string private variable to check for level names
    string levelName;

    //List of stages in the game
    public string[] levelStrings;
    public levelType[] LevelType;
    [System.Serializable]
    public enum levelType { search, assasinate, survive, annihilate }

    //array of textures to determine which slideshow a player gets to see.
    public slideShowClass[] imageClass;
	// Use this for initialization
	void Awake () {
        // Shows and frees the pointer so the menu buttons can be clicked.
        Screen.showCursor = true;
        Screen.lockCursor = false;
        audioLevel = PlayerPrefs.GetFloat("audio");
        meState = menuState.main;
        // A scene used only to pick levels opens straight on the level list. playState then hides
        // its Return button.
        if(levelSelect == true)
        {
            meState = menuState.play;
        }
        // GetInt returns 0 when the key was never saved. Without the fix below, no level buttons
        // would appear, because the loop in playState runs while the index is below this value.
        currentLevelUnlocked = PlayerPrefs.GetInt("level");
        if(currentLevelUnlocked <= 0)
        {
            currentLevelUnlocked = 1;
            // Saving the seeded 1 keeps the per-frame re-read in Update from bringing the count
            // back to 0.
            PlayerPrefs.SetInt("level", currentLevelUnlocked);
        }
	}

    void Update()
    {
        // Re-read every frame so a new value written elsewhere, such as LevelManager storing
        // levelNumber + 1 on victory, shows up without reloading the menu.
        currentLevelUnlocked = PlayerPrefs.GetInt("level");
    }

    //renders of the gui based on the menustate
    void OnGUI()
    {
        // With lastLevel set, the state machine is skipped entirely. The slideshow plays the
        // images of selectedLevel, still 0 unless changed, and then loads scene "level0".
        if (lastLevel == false)
        {
            switch (meState)
            {
                    
                case menuState.main:
                    mainState();
                    break;
                case menuState.play:
                    playState();
                    break;
                case menuState.slide:
                    slideShowState();
                    break;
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

                case menuState.credits:
                    creditsState();
                    break;
                case menuState.other:
                    otherState();
                    break;
            }
        }
        else
        {
            levelName = "level0";
            slideShowState();
        }
    }

    void playState()
    {
        // Both bounds apply. Example: with 3 unlocked and 5 names, buttons 0 to 2 are drawn; with
        // 7 unlocked and 5 names, only 5 are drawn, so the index never runs past levelStrings.
        for (int myLevels = 0; myLevels < currentLevelUnlocked && myLevels < levelStrings.Length; ++myLevels)
        {
            // Buttons are stacked by one button height each. Example: at a screen height of 900,
            // button i starts at y = 150 + 100·i and is 100 tall, so the buttons touch.
            if (GUI.Button(new Rect(Screen.width / 1.9f - Screen.width / 12, Screen.height / 6 + Screen.height / 9 * myLevels,
                Screen.width / 6, Screen.height / 9), levelStrings[myLevels], largeButton))
            {
                // This index also selects imageClass in slideShowState, so imageClass needs an
                // entry for every listed level, in the same order as levelStrings.
                selectedLevel = myLevels;
                levelName = levelStrings[myLevels];
                // currentSlide is not reset here; it starts at 0 from its default value.
                meState = menuState.slide;
            }
        }
        if (levelSelect == false)
        {
            if (GUI.Button(new Rect(Screen.width / 2.07f - Screen.width / 24, Screen.height / 20,
                Screen.width / 6, Screen.height / 9), "Return", largeButton))
            {
                meState = menuState.main;
            }
        }
    }

    void slideShowState()
    {
        // Drawing the loading texture first lets it show while the load is requested. The return
        // stops the slide drawing below, because currentSlide now equals the image count and would
        // index past the array.
        if (load == true)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadTexture);
            Application.LoadLevel(levelName);
            return;
        }

        // The chosen level needs at least one image; an empty imageSlides array fails here on the
        // first pass.
        GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), imageClass[selectedLevel].imageSlides[currentSlide]);
        if (GUI.Button(new Rect(Screen.width / 1.3f, Screen.height / 1.2f,
            Screen.width / 6, Screen.height / 9), "Next", largeButton))
        {
            // Example with 3 images: clicks move the slide from 0 to 1, 1 to 2, then 2 to 3. The
            // third click sets load, and the next pass loads the scene.
            ++currentSlide;
            if (currentSlide >= imageClass[selectedLevel].imageSlides.Length)
            {
                load = true;
            }
        }
    }

    void controlsState()
    {
        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 50,
            Screen.width / 8, Screen.height / 10), "Return", largeButton))
        {
            // The controls, credits, audio and graphics screens all return to the options screen,
            // while "other" and options return to main.
            meState = menuState.option;
        }

        GUI.Box(new Rect(10, Screen.height / 3, Screen.width - 20, Screen.height - (50 + 90)), "", controlsBackground);
    }

    void otherState()
    {
        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 50,
            Screen.width / 6, Screen.height / 8), "Return", largeButton))
        {
            meState = menuState.main;
        }

        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 4.5f, Screen.height / 6.5f,
            Screen.width / 3, Screen.height / 8), URLbutton, largeButton))
        {
            // ExternalEval runs this JavaScript in the page hosting a web build, opening the fixed
            // address in a new tab.
            Application.ExternalEval("window.open('http://www.studio.example','_blank')");
        }


        GUI.DrawTexture(new Rect(10, Screen.height / 3, Screen.width - 20, Screen.height - (50 + 180)), showcaseTexture);
    }

    void creditsState()
    {
        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 50,
            Screen.width / 6, Screen.height / 8), "Return", largeButton))
        {
            meState = menuState.option;
        }

        GUI.Box(new Rect(10, Screen.height / 3, Screen.width - 20, Screen.height - (50 + 90)), "", creditsBackground);
    }
    void audioState()
    {
        if(GUI.Button(new Rect(Screen.width/1.7f - Screen.width/7, Screen.height/50, 
            Screen.width/6, Screen.height/8),"Return", largeButton))
        {
            meState = menuState.option;
        }

        // A Box drawn with the button style serves as a heading and reacts to no clicks.
        GUI.Box(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 4,
            Screen.width / 6, Screen.height / 8), "Audio", largeButton);

        // The slider returns the dragged value, or the same value if it was not moved, so
        // audioLevel always holds the current setting within 0 to 10.
        audioLevel =GUI.HorizontalSlider(new Rect(Screen.width / 2.8f, Screen.height / 2, Screen.width / 3, Screen.height / 30),
            audioLevel, 0.0f, 10.0f);
        // Saved on every GUI pass while this screen is open, whether or not the value changed.
        PlayerPrefs.SetFloat("audio", audioLevel);
    }

    void graphicState()
    {
        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 50,
            Screen.width / 6, Screen.height / 8), "Return", largeButton))
        {
            meState = menuState.option;
        }

        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 6.5f,
            Screen.width / 6, Screen.height / 8), "Fastest", largeButton))
        {
            // Switches Unity's quality preset at once. The six buttons, stepped down the screen,
            // go from Fastest to Fantastic.
            QualitySettings.currentLevel = QualityLevel.Fastest;
        }

        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 3.5f,
            Screen.width / 6, Screen.height / 8), "Fast", largeButton))
        {
            QualitySettings.currentLevel = QualityLevel.Fast;
        }

        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 2.4f,
            Screen.width / 6, Screen.height / 8), "Simple", largeButton))
        {
            QualitySettings.currentLevel = QualityLevel.Simple;
        }
        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 1.83f,
            Screen.width / 6, Screen.height / 8), "Good", largeButton))
        {
            QualitySettings.currentLevel = QualityLevel.Good;
        }
        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 1.45f,
            Screen.width / 6, Screen.height / 8), "Beautiful", largeButton))
        {
            QualitySettings.currentLevel = QualityLevel.Beautiful;
        }
        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 1.2f,
            Screen.width / 6, Screen.height / 8), "Fantastic", largeButton))
        {
            QualitySettings.currentLevel = QualityLevel.Fantastic;
        }
    }
    void optionState()
    {
        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 7,
            Screen.width / 6, Screen.height / 8), "Return", largeButton))
        {
            meState = menuState.main;
        }

        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 3.5f,
            Screen.width / 6, Screen.height / 8), "Graphics", largeButton))
        {
            meState = menuState.graphics;
        }

        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 2.4f,
            Screen.width / 6, Screen.height / 8), "Audio", largeButton))
        {
            meState = menuState.audio;
        }

        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 1.83f,
            Screen.width / 6, Screen.height / 8), "Controls", largeButton))
        {
            meState = menuState.controls;
        }

        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 1.45f,
            Screen.width / 6, Screen.height / 8), "Credits", largeButton))
        {
            meState = menuState.credits;
        }
    }

    void mainState()
    {
        // Play goes to the level list, and Options goes to the settings screens.
        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 3,
            Screen.width / 6, Screen.height / 8), "Play", largeButton))
        {
            meState = menuState.play;
        }
        
        if (GUI.Button(new Rect(Screen.width / 1.7f - Screen.width / 7, Screen.height / 2,
            Screen.width / 6, Screen.height / 8), "Options", largeButton))
        {
            meState = menuState.option;
        }
        
        if (GUI.Button(new Rect(Screen.width / 1.2f, Screen.height / 1.2f,
            Screen.width / 6, Screen.height / 8), "More Games", smallButton))
        {
            // Same new-tab JavaScript call as on the "other" screen.
            Application.ExternalEval("window.open('http://www.studio.example','_blank')");
        }
    }
}
