using UnityEngine;

public class DisableThisObject : MonoBehaviour {

	// ==================================
	// Name: from class OnTriggerEnter
	//
	// Desc: Disables the game object housing this script.
	//
	// ==================================
	public void DisableNow() {
        // Stored as the string "false", so readers must compare strings, not use a bool or int
        // pref.
        PlayerPrefs.SetString("tutPinch", "false");
        gameObject.SetActive(false);
	}//END DisableNow

}//END CLASS DisableThisObject
