using UnityEngine;
using System.Collections;

public class PageScript : MonoBehaviour {
	public Texture2D fade;
	public Texture2D textureIcon;
	public GUIStyle pageFont;
	public GUIStyle fontToUse;
	bool looking;
	int collectedPages;
	public AudioClip pickupSound;
	GameObject[] pages;
	float alphaLerp;
	int maxPages;
	bool pageCollected;
	bool once;
	bool loading;


	/// <summary>
	/// Counts pages once at scene start, so maxPages is the number tagged "Page" at load; pages
	/// destroyed later still count toward the total.
	/// </summary>
	void Awake()
	{
		pages = GameObject.FindGameObjectsWithTag ("Page");
		maxPages = pages.Length;
	}
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		//creates ray called hit, if it finds anything then do something
		if (Physics.Raycast(transform.position, transform.forward, out hit, 5))
		{
			Debug.Log("get");
			//if the hit object has the tag Page then true
			if (hit.transform.tag == "Page")
			{
				//looking is true
				looking = true;
				if (Input.GetKeyDown(KeyCode.E))
				{
					AudioSource.PlayClipAtPoint(pickupSound,transform.position);
					Debug.Log("paper");
					pageCollected = true;
					Destroy(hit.transform.gameObject);
					// The once flag lets a pickup add to the count only while it is unset;
					// GUIcountdown clears it, and OnGUI starts that coroutine on the next GUI
					// event.
					if (!once)
					{
						once = true;
						collectedPages += 1;

					}
						
				}
			}
			else
			{
				looking = false;
			}
			
		}
		else
		{
			looking = false;
		}
		if(collectedPages == maxPages)
		{
			lerpAlpha();
		}
	}
	
	void lerpAlpha()
	{

		// Eases toward 1 by a fraction of the gap each call; called once a frame from Update.
		alphaLerp = Mathf.Lerp(alphaLerp,1, Time.deltaTime * 2f);

	}
	void OnGUI()
	{
		if (looking)
		{
			Debug.Log("looking");
			GUI.DrawTexture (new Rect (Screen.width / 2, Screen.height/2, Screen.width/20, Screen.width/20), textureIcon);
		}
		if(pageCollected)
		{
			GUI.Label (new Rect (Screen.width / 50, Screen.height / 50, Screen.width, Screen.height), "Collected "+collectedPages.ToString()+ "/" + maxPages.ToString() +" Pages", fontToUse);
			// OnGUI runs several times per frame, so a new three-second coroutine starts on every
			// call while the label shows; the first to finish hides it.
			StartCoroutine(GUIcountdown());
		}
		// With no tagged pages in the scene both counts are zero, so the fade and level load begin
		// at once.
		if(collectedPages == maxPages)
		{
			GUI.color = new Color(1,1,1,alphaLerp);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),fade);
			GUI.Label (new Rect (Screen.width / 50, Screen.height / 50, Screen.width, Screen.height), "Collected "+collectedPages.ToString()+ "/" + maxPages.ToString() +" Pages", fontToUse);
			GUI.Label (new Rect (Screen.width / 50, Screen.height / -300f, Screen.width, Screen.height), "All Pages Collected", fontToUse);
			// Starts the five-second wait once, so LoadLevel(2) runs once.
			if(!loading)
			{
				loading = true;
				StartCoroutine(waitForMenu());
			}
		}
	}

	IEnumerator GUIcountdown()
	{
		once = false;
		yield return new WaitForSeconds(3);
		pageCollected = false;
	}
	IEnumerator waitForMenu()
	{
		yield return new WaitForSeconds(5);
		Application.LoadLevel(2);
	}
}
