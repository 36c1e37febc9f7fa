using UnityEngine;

/// <summary>
/// On the player wolf "wolf". attackPressed is true while the attack button is held; the enemy
/// scripts read it on contact.
/// </summary>
public class PlayerWalk : MonoBehaviour {
	public bool attackPressed;
}
