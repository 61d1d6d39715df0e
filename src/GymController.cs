/*
 * Holds exercise position transforms and an animator; Start does nothing.
 */
using UnityEngine;

public class GymController : MonoBehaviour
{
	Transform playerCurrentPosition;
	public Transform[] exercisePositions;
	public Animator animator;



	// Use this for initialization
	void Start ()
	{
	
	}
	

}
