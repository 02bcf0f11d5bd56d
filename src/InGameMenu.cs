using System.Collections;
using UnityEngine;

public class InGameMenu : MonoBehaviour
{
	public GameObject pnlBuyGold;
	public GameObject pnlGameOver;
	public GameObject pnlRateMe;
	public float gameOverPanelDelay = 2f;

	public void DoGameOverPanelDelayed() {
		StartCoroutine(ShowGameOverPanel());
	}

	private IEnumerator ShowGameOverPanel() {
		yield return new WaitForSeconds(gameOverPanelDelay);
		pnlGameOver.SetActive(true);
	}

	/// <summary>
	/// Hides the panels, and a game-over panel still waiting stays hidden.
	/// </summary>
	public void CloseAllMenus() {
		StopAllCoroutines();
		pnlBuyGold.SetActive(false);
		pnlGameOver.SetActive(false);
		pnlRateMe.SetActive(false);
	}
}
