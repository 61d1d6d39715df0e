using UnityEngine;

/// <summary>
/// On the player: turns the arrow toward the current target every frame and shows or hides the
/// carried bag.
/// </summary>
public class ArrowManager : MonoBehaviour
{
	public Transform target;
	public GameObject arrow;
	public GameObject bag;

	void Update()
	{
		if (target != null)
			arrow.transform.LookAt(target);
	}

	public void BagOn() { bag.SetActive(true); }
	public void BagOf() { bag.SetActive(false); }
}
