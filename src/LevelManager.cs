using UnityEngine;

/// <summary>
/// Ends the level when no Flesh-tagged objects remain: after 3 s the screen fades and progress
/// saves, and 3 s later the next scene loads.
/// </summary>
public class LevelManager : MonoBehaviour {
    //determines the end of the level, used for level chnge to next lvl   
    public bool isLast = false;
	//controlled how many times the current time variable is changed when victory is achieved
	bool victoryTimeSet = false;
	float victoryTime;

	//checks current weapon to see which weapons from last stage the player uses
	public int weaponCur = 0;

	public PlayerWeapons weaponScript;
	public GameObject player;

	//used for GUI to fade in the screen when victory is achieved
	public Texture2D fadeTexture;
    int enemy;
    public int levelNumber;
    int nextLevel;
    float time;
    float timeNow;
    bool oneShot;
    //lerp value for fade
    float alphaLerp;

    void Awake()
    {
		weaponScript = player.GetComponent<PlayerWeapons>();
		if(levelNumber == 1)
		{
			weaponScript.firstLevel = true;
		}
        enabled = true;
    }

	void Update()
	{
		weaponCur = weaponScript.currentWeapon;
        nextLevel = levelNumber + 1;
        timeNow = Time.time;
        enemy = GameObject.FindGameObjectsWithTag("Flesh").Length;
        if (enemy < 1)
        {
            ChangeLevel();
        }
    }

    void OnGUI()
    {
        if (oneShot == true)
        {
            GUI.color = new Color(1.0f, 1.0f, 1.0f, alphaLerp);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
        }
    }

    void ChangeLevel()
    {
		//determines if victory has been achieved or not
		if(victoryTimeSet == false)
		{
			// Latched once; the first 3 s delay counts from here.
			victoryTime = Time.time;
			victoryTimeSet = true;
		}
		if(Time.time - victoryTime > 3f)
		{
			//starts the grade and returns to the levelchooser scene
        	alphaLerp = Mathf.Lerp(alphaLerp, 1.0f, 10.0f * Time.deltaTime);
        	if (oneShot == false)
        	{
        	    time = timeNow;
        	    oneShot = true;
        	}

        	Debug.Log("won");
			//if current level is your highest level, allows the player to go to next level
			//does not support level skipping yet
        	if (levelNumber >= PlayerPrefs.GetInt("level"))
        	{
       	   	    PlayerPrefs.SetInt("level", nextLevel);
        	}
        	// The scene loads about 6 s after the last enemy is gone.
        	if (Time.time - time > 3f)
        	{
				if(isLast == false)
				Application.LoadLevel("LevelChooseScene");
				else
				{
					Application.LoadLevel("Slide");
				}
        	}
		}
    }
}
