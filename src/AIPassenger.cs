using UnityEngine;

/// <summary>
/// A passenger waiting at a pick-up point. Enabled while GlobalConstant.passengerInCar is set, it
/// walks to the car's door and takes the seat; enabled again once the flag is cleared, it gets out
/// at the door. Either way it then frees the car that the point froze.
/// </summary>
public class AIPassenger : MonoBehaviour
{
	public Transform doorPoint;
	public Transform sitPoint;
	public Transform triggerHandle;
	public float speed = 2f;

	void Update()
	{
		if (GlobalConstant.passengerInCar)
		{
			transform.position = Vector3.MoveTowards(transform.position, doorPoint.position, speed * Time.deltaTime);
			if (transform.position != doorPoint.position)
				return;
			transform.SetParent(sitPoint);
			transform.position = sitPoint.position;
			print("passenger seated");
		}
		else
		{
			transform.SetParent(null);
			transform.position = doorPoint.position;
			print("passenger got out");
		}
		sitPoint.root.GetComponent<Rigidbody>().isKinematic = false;
		enabled = false;
	}
}
