using UnityEngine;

/// <summary>
/// Pedestrians and enemies: once activeEnemy is set it goes after the player; after RunOnFire it
/// flees from the player.
/// </summary>
public class AICharacterControl : MonoBehaviour
{
	public bool activeEnemy;
	public float speed = 2f;
	bool isRunning;

	public void RunOnFire()
	{
		isRunning = true;
		print(name + " runs away");
	}

	void Update()
	{
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		if (players.Length == 0 || (!activeEnemy && !isRunning))
			return;
		Vector3 away = transform.position - players[0].transform.position;
		Vector3 step = (isRunning ? away : -away).normalized * speed * Time.deltaTime;
		if (isRunning || away.magnitude > 1f)
			transform.position += step;
	}
}
