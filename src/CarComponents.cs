using UnityEngine;

/// <summary>
/// Parts of the player's car that mission points use: the weapon boxes it can carry and the
/// passenger side's door, seat and door handle.
/// </summary>
public class CarComponents : MonoBehaviour
{
	public GameObject weaponBoxes;
	public Transform door2nd;
	public Transform sitPoint2;
	public Transform handleTrigger2;
}
