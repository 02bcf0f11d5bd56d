/*
 * Shows the rate-me panel and pauses the game when the player enters this trigger and the game is
 * not yet marked as rated.
 */
using UnityEngine;

public class RateTheGame : MonoBehaviour
{
	public GameObject pnlRateTheGame;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag != "Player" || Utils.HasRatedGame())
		{
			return;
		}
		GM.GetInGameUI().pnlRateMe.SetActive(true);
		GM.GetPauseHandler().PauseGame(true);
		// The rated flag is set as soon as the panel shows, so later entries return early, and
		// disabling the collider stops this trigger from firing again.
		base.collider.enabled = false;
		Utils.SetHasRatedGame(true);
	}
}
