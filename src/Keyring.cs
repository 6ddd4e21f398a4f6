using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Press E to collect a Key the main camera points at within keyPickUpDistance units.
/// </summary>
public class Keyring : MonoBehaviour
{
    public float keyPickUpDistance = 5.0f;
    public AudioClip getKeySound;

    private List<Key> _keys = new List<Key>();

    // Add a new key to the keyring
    public void AddKey(Key key)
    {
        _keys.Add(key);
        if (getKeySound != null)
        {
            // Needs an AudioSource on this GameObject.
            audio.PlayOneShot(getKeySound);
        }
    }

    // Returns true if the key is in the keyring and false otherwise
    public bool HasKey(Key key)
    {
        return _keys.Contains(key);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("e"))
        {
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.transform.position,
                                Camera.main.transform.forward,
                                out hit, keyPickUpDistance))
            {
                // Only the hit object itself is searched for a Key.
                Key key = hit.transform.GetComponent<Key>();
                if (key != null)
                {
                    // The key stays in the list after it is disabled, so HasKey still finds it.
                    AddKey(key);

                    // Make the key a child of the keyring
                    key.transform.parent = transform;

                    // Move the key to the keyring's origin
                    key.transform.localPosition = Vector3.zero;

                    // Remove the key from the game
                    key.gameObject.SetActive(false);
                }
            }
        }
    }
}
