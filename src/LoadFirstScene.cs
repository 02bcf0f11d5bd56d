/*
 * Switches to the scene Utils names for KEYSOFNINE as soon as this component starts.
 */
using UnityEngine;

public class LoadFirstScene : MonoBehaviour
{
	void Start ()
	{
		Application.LoadLevel(Utils.GetSceneName(Utils.SCENENAMES.KEYSOFNINE));
	}
}
