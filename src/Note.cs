/*
 * Renames its object to "Note" on start and logs an error if the object has no collider.
 */
using UnityEngine;

public class Note : MonoBehaviour {
    public string Text = "Insert Your Text Here!";
    public GUISkin mycustomSkin;
    void Start()
    {
        gameObject.transform.name = "Note";
        if (gameObject.collider == null)
        {
            Debug.LogError("No Collider On Note " + gameObject.name + ". Add A Collider!");
        }
    }
}
