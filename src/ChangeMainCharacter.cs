using UnityEngine;

public class ChangeMainCharacter : MonoBehaviour
{
	/// <summary>
	/// Shows the player's child named model and hides the other model children.
	/// </summary>
	public void DoChangeNow(PlayerModelNames model) {
		foreach (Transform child in GM.GetPlayer().transform) {
			if (System.Enum.IsDefined(typeof(PlayerModelNames), child.name))
				child.gameObject.SetActive(child.name == model.ToString());
		}
		GM.GetPlayerController().playerModelName = model;
	}
}
