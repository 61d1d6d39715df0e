using UnityEngine;

/// <summary>
/// Spawns a pedestrian from prefabs at one of its points every interval seconds while enabled.
/// </summary>
public class CreateAI : MonoBehaviour
{
	public GameObject[] prefabs;
	public Transform[] points;
	public float interval = 5f;
	float timer;

	void Update()
	{
		timer += Time.deltaTime;
		if (timer < interval)
			return;
		timer = 0f;
		Transform point = points[Random.Range(0, points.Length)];
		Instantiate(prefabs[Random.Range(0, prefabs.Length)], point.position, point.rotation);
	}
}
