using UnityEngine;
using System.Collections;

public class PickupScript : MonoBehaviour
{
	//key
	public bool hasKey = false;
	public Texture2D handIcon;
	public AudioClip keyPickupSound;
	public AudioClip doorSound;
	public AudioClip lockSound;
	bool lookingAtKey;
	bool lookingAtDoor;
	int keys;
	public GUIStyle fontToUse;
	public bool cant;
	// Use this for initialization
	void Awake()
	{


	}
	
	// Update is called once per frame
	void Update()
	{
		RaycastHit hit;
		//creates ray called hit, if it finds anything then do something
		if (Physics.Raycast(transform.position, transform.forward, out hit, 5))
		{
			//if the hit object has the tag Key then true	
			if (hit.transform.tag == "Key")
			{
				Debug.Log("true");
				lookingAtKey = true;
				if (Input.GetKeyDown(KeyCode.E))
				{
					keys += 1;
					hasKey = true;
					AudioSource.PlayClipAtPoint(keyPickupSound,transform.position);
					Destroy(hit.transform.gameObject);
				}
			}
			else
			{
				lookingAtKey = false;
			}

		}
		else
		{
			lookingAtKey = false;
		}
	

		RaycastHit hitDoor;
		//creates ray called hitDoor, if it finds anything then do something
		if (Physics.Raycast(transform.position, transform.forward, out hitDoor, 5))
		{
			if (hitDoor.transform.tag == "Door")
			{
				lookingAtDoor = true;
				Debug.Log("door");
				if (Input.GetKeyDown(KeyCode.E))
				{
					if (hasKey == true && hitDoor.transform.GetComponent<DoorScript>().isOpen == false)
					{
						AudioSource.PlayClipAtPoint(doorSound,transform.position);
						// One key opens one door; it is spent before openDoor is called.
						keys -= 1;
						hasKey = keys > 0;
						hitDoor.transform.GetComponent<DoorScript>().openDoor();
					}
					else
					{
						// The locked message and sound appear only when the door is shut, so
						// pressing E at an open door does nothing and keeps the key.
						if (hitDoor.transform.GetComponent<DoorScript>().isOpen == false)
						{
							cant = true;
							//restart my timer
							StopAllCoroutines();
							StartCoroutine(timerRun());
							AudioSource.PlayClipAtPoint(lockSound,transform.position);
						}
					}											   
				}
			}
			else
			{
				lookingAtDoor = false;
			}
			
		}
		else
		{
			lookingAtDoor = false;
		}

	}
	void OnGUI()
	{
		//looking at a key
		if (lookingAtKey)
		{
			GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height/2, Screen.width/20, Screen.width/20), handIcon);
		}
		//looking at a door
		if (lookingAtDoor)
		{
			GUI.DrawTexture(new Rect(Screen.width / 2, Screen.height/2, Screen.width/20, Screen.width/20), handIcon);
		}
		if (cant)
		{
			//textbox
			GUI.Label(new Rect(Screen.width / 50, Screen.height / 50, Screen.width, Screen.height), "You need to find a key to open the door!", fontToUse);
		}

	}

	IEnumerator timerRun()
	{
		//wait 3 seconds
		yield return new WaitForSeconds(3);
		cant = false;
	}
}
