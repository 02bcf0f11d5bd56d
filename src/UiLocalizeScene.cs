/*
 * Hides every goToHide object, shows every goToDisplay object, then asks GM's scene switcher to
 * load the main menu.
 */
using UnityEngine;

public class UiLocalizeScene : MonoBehaviour {

    public GameObject[] goToHide;
    public GameObject[] goToDisplay;

    public void LoadMainMenu() {
        foreach (GameObject g in goToHide) {
            g.SetActive(false);
        }
        foreach (GameObject g2 in goToDisplay) {
            g2.SetActive(true);
        }
        GM.GetSceneSwitcher().LoadLevel(Utils.SCENENAMES.MAINMENU);
    }
}
