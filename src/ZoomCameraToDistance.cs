/*
 * When the player enters this trigger, sets the master camera rig scroller's local z to minus
 * preferredDistance, and can disable its own collider so this happens only once.
 */
using UnityEngine;

[AddComponentMenu("Lurk/Zoom camera to distance")]
public class ZoomCameraToDistance : MonoBehaviour {

	private MasterCamera mc;
	public bool disableTriggerOnEnter=true;
	public float preferredDistance=5;
	
	void Awake() {
		mc = GameObject.Find("MasterCameraRig").GetComponent<MasterCamera>();	
	}
	
	void OnTriggerEnter(Collider c) {
		if(c.gameObject.tag=="Player") {
			if(disableTriggerOnEnter)
				collider.enabled=false;
			Debug.Log("Scrolling Now");
			// Only z changes; with preferredDistance 5 the scroller ends at local z -5.
			Vector3 pos = new Vector3(mc.scroller.transform.localPosition.x,mc.scroller.transform.localPosition.y,(preferredDistance*-1));
			mc.scroller.transform.localPosition = pos;
		}
	}
	
}
