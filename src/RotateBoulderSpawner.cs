/*
 * Each enable sets the switcher's world rotation to fixed angles, replacing the rotation it had
 * before.
 */
using UnityEngine;

public class RotateBoulderSpawner : MonoBehaviour
{
	public GameObject boulderDirectionSwitcher;

	private void OnEnable()
	{
		boulderDirectionSwitcher.transform.eulerAngles = new Vector3(36f, -90f, 0f);
	}
}
