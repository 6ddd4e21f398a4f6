using UnityEngine;

/// <summary>
/// The player's weapons: LevelManager follows currentWeapon and marks firstLevel on level 1.
/// </summary>
public class PlayerWeapons : MonoBehaviour {
	public bool firstLevel;
	public int currentWeapon;
}
