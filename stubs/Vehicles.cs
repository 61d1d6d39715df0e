// Stand-in for the vehicle asset (not rebuilt): its control manager with the control mode and the
// flying flag, and the vehicle components that the scripts look for.
using UnityEngine;

public enum ControlMode { simple, touch }

public class GameControl : MonoBehaviour
{
	public static GameControl manager;
	public static bool FlyinControlOn;
	public ControlMode controlMode = ControlMode.simple;

	void Awake()
	{
		manager = this;
	}
}

public enum VehicleStatus { Player, EmptyOn }

public class AIVehicle : MonoBehaviour
{
	public VehicleStatus vehicleStatus = VehicleStatus.EmptyOn;
}

public class VehicleControl : MonoBehaviour { }

public class BulletHitterController : MonoBehaviour { }
