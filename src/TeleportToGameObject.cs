/*
 * When the player enters the trigger, the player object is moved and turned to match
 * goToTeleportTo's position and rotation.
 */
using UnityEngine;

public class TeleportToGameObject : MonoBehaviour {
	
	public GameObject goToTeleportTo;

	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player") {
			DoTheWork();
		}
	}
	
	void DoTheWork() {
		GM.GetPlayer().transform.position = goToTeleportTo.transform.position;
		GM.GetPlayer().transform.rotation = goToTeleportTo.transform.rotation;
	}
}
