using UnityEngine;
using System.Collections;

public class SlenderRespawn : MonoBehaviour {
	public GameObject slenderMan;
	GameObject slender;
	public string slenderTag;
	bool respawning;
	void Update ()
	{
		//find the game object by its name
		slender = GameObject.Find(slenderTag);
		//if there is no game object start the respawn timer
		if (slender == null && !respawning)
		{
			respawning = true;
			StartCoroutine(waitforTime());
		}

	}
	IEnumerator waitforTime()
	{
		//waits 30 seconds before respawning the slender man
		yield return new WaitForSeconds(30);
		//respawns slenderman under the name that Update looks for
		((GameObject)Instantiate(slenderMan, new Vector3(0,-100,0), Quaternion.identity)).name = slenderTag;
		respawning = false;
	}
}
