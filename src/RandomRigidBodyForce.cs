/*
 * Pushes the rigidbody upward with a force of 100 each time the object is enabled.
 */
using UnityEngine;

public class RandomRigidBodyForce : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnEnable()
	{
		base.rigidbody.AddForce(0f, 100f, 0f);
	}
}
