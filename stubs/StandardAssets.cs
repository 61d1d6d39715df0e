// Stand-in for Unity's Standard Assets (not rebuilt): the third-person character that moves the
// player, the head-look component and the camera's motion blur effect.
using UnityEngine;

public class ThirdPersonCharacter : MonoBehaviour
{
	public float m_MoveSpeedMultiplier = 1f;
	float m_WalkSpeed = 2f;

	/// <summary>Moves the body along move times the multiplier (not while it is kinematic) and sets
	/// the animator's Forward, Crouch and Jump.</summary>
	public void Move(Vector3 move, bool crouch, bool jump)
	{
		if (move.magnitude > 1f) move = move.normalized;
		var body = GetComponent<Rigidbody>();
		if (body == null || !body.isKinematic)
			transform.position += move * m_MoveSpeedMultiplier * m_WalkSpeed * Time.deltaTime;
		var animator = GetComponent<Animator>();
		animator.SetFloat("Forward", move.magnitude * m_MoveSpeedMultiplier);
		animator.SetBool("Crouch", crouch);
		animator.SetBool("Jump", jump);
	}
}

public class HeadLookController : MonoBehaviour { }

namespace UnityStandardAssets.ImageEffects
{
	public class MotionBlur : MonoBehaviour { }
}
