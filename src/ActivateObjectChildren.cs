using UnityEngine;

// Turns a set of objects on or off together.
// All of them start off.

public class ActivateObjectChildren : MonoBehaviour {
	/// <summary>
	/// Entries are switched in array order; every entry must be assigned.
	/// </summary>
	public GameObject[] go;

	public void TurnThemOn () {
        for (int i = 0; i < go.Length; i++)
        {
            go[i].SetActive(true);
        }
	}//end turnthemOn

    public void TurnThemOff ()
    {
        for (int i = 0; i < go.Length; i++)
        {
            go[i].SetActive(false);
        }
    }//end turnthemOff

	/// <summary>
	/// Runs before any Start, so every listed object is inactive from the first frame.
	/// </summary>
	void Awake() {
		//always start off
		TurnThemOff();
	}
}//end class
