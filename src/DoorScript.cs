/*
 * Swings a door open by turning its hinge 80 degrees on local Y and marking it open.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour {

	//openable door code
    public Transform hinge;
    public bool isOpen = false;

    public void openDoor()
    {
        hinge.localEulerAngles = new Vector3(0, hinge.localEulerAngles.y - 80, 0);
        isOpen = true;
    }
}
