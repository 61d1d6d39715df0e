/*
 * Unity component that exposes two boolean flags, serialized and settable in the Inspector.
 */
using UnityEngine;


public class VehicleCheck : MonoBehaviour {
	public bool Atv;
	public bool Car;
	
	private void Start()
	{
	}
}
