/*
 * LoadLevel turns a SCENENAMES value into its scene name and loads that scene.
 */
using UnityEngine;

public class SceneSwitcher : MonoBehaviour
{
	public void LoadLevel(Utils.SCENENAMES scene) {
		Application.LoadLevel(Utils.GetSceneName(scene));
	}
}
