using UnityEngine;

/// <summary>
/// Moves and activates an angle camera at a marker and sets the far clip plane on the listed
/// cameras.
/// </summary>
public class SwitchToAngleCam : MonoBehaviour {

	// Anything that can trigger the camera switch. Mostly for a scriped trigger.
	// Don't forget to change the Far Clip Plane uf uou want more visibility
	public GameObject angleCam, posToPlace;
	
	// Should start when we enter it. i.e. enemies can look around corners
	public bool doOnStart, doOnEnable, doOnCustomTrigger;
	public bool doOnPlayerTrigger = true;
	public string customTriggerName = "customTagName";
	
	public Camera[] camerasToChange;
    public float clippingPlaneDistance = 30;

	void Start() {
		if(doOnStart)
			DoTheWork();
	}
	
	void OnEnable() {
		if(doOnEnable)
			DoTheWork();
	}
	
	/// <summary>
	/// Both checks run on the same collider, so if customTriggerName is "Player" and both flags are
	/// set, the work happens twice.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(doOnPlayerTrigger && other.gameObject.tag == "Player") {
			DoTheWork();
		}
		if(doOnCustomTrigger && other.gameObject.tag == customTriggerName) {
			DoTheWork();
		}
	}
	
	/// <summary>
	/// Clip planes change even when no angle camera or marker is assigned; null entries in
	/// camerasToChange are skipped.
	/// </summary>
	public void DoTheWork() {
	    foreach (Camera cc in camerasToChange) {
	        if (cc != null) {
                cc.farClipPlane = clippingPlaneDistance;	            
	        }
	    }
		if(angleCam != null) {
			if(posToPlace != null) {
				// The camera is activated before it is moved to the marker.
				angleCam.SetActive(true);
				angleCam.transform.position = posToPlace.transform.position;
				angleCam.transform.rotation = posToPlace.transform.rotation;
			}
			else {
				Debug.LogError("No posToPlace assigned on " + gameObject.name);
			}
		}
		else {
			Debug.Log("No Cam assigned on " + gameObject.name);
		}
	}
}
