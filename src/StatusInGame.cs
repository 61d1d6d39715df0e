using UnityEngine;

/// <summary>
/// A character's or vehicle's hit points; at 0 or below it counts as dead.
/// </summary>
public class StatusInGame : MonoBehaviour
{
	public float hp = 100;
}
