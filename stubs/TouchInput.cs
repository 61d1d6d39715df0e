// Stand-in for the touch-controls asset (not rebuilt): on-screen zones and sticks, each named after
// the button or axis it gives, answering from the host's input only while enabled.
using System.Linq;
using UnityEngine;

public class TouchController : MonoBehaviour
{
	public TouchZone[] touchZones;
	public TouchStick[] sticks;

	[System.Serializable]
	public class TouchZone
	{
		public string name;
		public bool disableGui;
		public bool enableGetButton = true;
	}

	[System.Serializable]
	public class TouchStick
	{
		public string name;
		public bool disableGui;
		public bool enableGetAxis = true;
	}
}

public static class CFInput
{
	static TouchController.TouchZone Zone(string name)
	{
		var controller = Object.FindObjectOfType<TouchController>();
		return controller?.touchZones.FirstOrDefault(z => z.name == name && z.enableGetButton);
	}

	public static bool GetButton(string name) => Zone(name) != null && Input.GetButton(name);
	public static bool GetButtonDown(string name) => Zone(name) != null && Input.GetButtonDown(name);

	public static float GetAxis(string name)
	{
		var controller = Object.FindObjectOfType<TouchController>();
		bool on = controller != null && controller.sticks.Any(s => s.name == name && s.enableGetAxis);
		return on ? Input.GetAxis(name) : 0f;
	}
}
