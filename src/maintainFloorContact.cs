using UnityEngine;

/// <summary>
/// Has no behaviour; Unity still calls its empty Start and Update.
/// </summary>
public class maintainFloorContact : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
