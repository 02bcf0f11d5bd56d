using UnityEngine;

public class ChangeMainCharacter : MonoBehaviour
{
	/// <summary>
	/// Shows the player's child named model, hides the other model children and has PlayerMovement
	/// animate the shown one (its Awake caches the model's Animation, with its clip checks).
	/// </summary>
	public void DoChangeNow(PlayerModelNames model) {
		PlayerController controller = GM.GetPlayerController();
		foreach (Transform child in GM.GetPlayer().transform) {
			if (System.Enum.IsDefined(typeof(PlayerModelNames), child.name)) {
				child.gameObject.SetActive(child.name == model.ToString());
				if (child.name == model.ToString()) controller.currentModel = child.gameObject;
			}
		}
		controller.playerModelName = model;
		controller.Awake();
	}
}
