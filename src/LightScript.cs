using UnityEngine;
using System.Collections;

/// <summary>
/// F toggles; lit time drains currentLife, dark time refills it, and running empty forces a flicker
/// and a 3 s lockout.
/// </summary>
public class LightScript : MonoBehaviour {

    //public variables
    public float lightLifetime;
    public Light lightGObject;
    public AudioClip lightClickSound;

    //private variables
    float currentLife;
    bool isOn;
    bool canSwitch = true;
	// Use this for initialization
	void Awake () 
    {
        currentLife = lightLifetime;
	}
	
	// Update is called once per frame
	void Update () 
    {
        //light controls
        if (Input.GetKeyDown("f"))
        {
            // During the lockout canSwitch is false, so F only lands in the off branch.
            if (isOn == false && canSwitch)
            {
                isOn = true;
                AudioSource.PlayClipAtPoint(lightClickSound, this.transform.position);
                lightGObject.enabled = true;
            }
            else
            {
                isOn = false;
                AudioSource.PlayClipAtPoint(lightClickSound, this.transform.position);
                lightGObject.enabled = false;
            }

        }

        //does light dim when it is on.
        if (isOn == true)
        {
            // Both rates are one unit per second, so a lightLifetime of 30 means 30 s lit.
            currentLife -= 1.0f * Time.deltaTime;
        }
        else
        {
            currentLife += 1.0f * Time.deltaTime;
        }

        //flickers light when the light is about to die
        if (currentLife <= 0.1 && canSwitch)
        {
            // canSwitch goes false at once so only one coroutine starts per empty battery.
            StartCoroutine(flickerOff());
            canSwitch = false;
        }

        //clamps the value from 0 to lifetime
        currentLife = Mathf.Clamp(currentLife, 0.0f, lightLifetime);
        
	}

    //dues to the waitforseconds, a coroutine is needed.
    public IEnumerator flickerOff()
    {
        //flicks on and off
        lightGObject.enabled = false;
        // The flicker lasts 0.5 s (0.1+0.05+0.07+0.03, twice) before the 3 s wait.
        yield return new WaitForSeconds(0.1f);
        lightGObject.enabled = true;
        yield return new WaitForSeconds(0.05f);
        lightGObject.enabled = false;
        yield return new WaitForSeconds(0.07f);
        lightGObject.enabled = true;
        yield return new WaitForSeconds(0.03f);
        lightGObject.enabled = false;
        yield return new WaitForSeconds(0.1f);
        lightGObject.enabled = true;
        yield return new WaitForSeconds(0.05f);
        lightGObject.enabled = false;
        yield return new WaitForSeconds(0.07f);
        lightGObject.enabled = true;
        yield return new WaitForSeconds(0.03f);
        lightGObject.enabled = false;

        //3 second wait for the replacing of the batteries
        yield return new WaitForSeconds(3.0f);

        //replaces the batteries
        currentLife = lightLifetime;
        // isOn was still true; clearing it makes the next F turn the light on.
        isOn = false;
        canSwitch = true;
    }
}
