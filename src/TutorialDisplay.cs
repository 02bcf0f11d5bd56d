/*
 * Shows a tutorial panel and pauses the game when the player enters the trigger, using the
 * landscape or portrait panel depending on screen orientation. Close_Tut hides both panels and
 * unpauses. If the visible panel's checkbox is ticked, it saves a hide flag keyed by tut_Hide_
 * plus the enum index. After delayTimeToShowAgain it lets the trigger fire again.
 */
using UnityEngine;
using System.Collections;

public class TutorialDisplay : MonoBehaviour {
	
	/// <summary>
	/// Flags are stored by each value's int position, so reordering or inserting entries changes
	/// which saved flags they match.
	/// </summary>
	public enum TUTORIALS {
		ExploreAreas,
		PayAttentionToDetails,
		PuzzleRequirements,
		TouchHealthOrb,
		TwoFingersToZoom,
		PressAttackButton,
		WeaponsHaveDamageZones
	}
	
	public bool resetTuts = false;
	
	 bool isShowingTut = false;
    public TUTORIALS tut;
    public GameObject pnlGO_Port;
    public GameObject pnlGO_Land;
    public GameObject chkGO_Port;
    public GameObject chkGO_Land;
    public bool isForMobileOnly = false;

    public float delayTimeToShowAgain = 5;
    void Start() {
        // Destroy takes effect at the end of the frame, so the mobile check below still runs
        // during this call.
        if (!CanShowTut()) {
            Destroy(this);
        }
        if (isForMobileOnly) {
            // On mobile we need to use the touch screen to pause the game.
            bool isMobile = false;
            if (Application.platform == RuntimePlatform.Android ||
                Application.platform == RuntimePlatform.BB10Player ||
                Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.MetroPlayerARM ||
                Application.platform == RuntimePlatform.MetroPlayerX64 ||
                Application.platform == RuntimePlatform.MetroPlayerX86 ||
                Application.platform == RuntimePlatform.WP8Player
                )
            {
                isMobile = true;
            }

            if(!isMobile) {
                Destroy(pnlGO_Port);
                Destroy(pnlGO_Land);
                Destroy(this);
            }
        }

    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player" && !isShowingTut && CanShowTut()) {
            isShowingTut = true;
            // An Unknown orientation also picks the landscape panel, and every other value shows
            // the portrait one.
            if (Screen.orientation == ScreenOrientation.LandscapeLeft ||
                Screen.orientation == ScreenOrientation.LandscapeLeft ||
                Screen.orientation == ScreenOrientation.LandscapeRight ||
                Screen.orientation == ScreenOrientation.Unknown )
            {
                pnlGO_Land.SetActive(true);
            }
            else {
                pnlGO_Port.SetActive(true);
            }
            GM.GetPauseHandler().PauseGame(true);
            SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.TutorialShow.ToString()));
        }
    }

    public void Hide_Tut() {
        PlayerPrefs.SetInt("tut_Hide_" + ((int)tut).ToString(), 1);
    }

    public void Close_Tut() {
        if(pnlGO_Land.activeSelf) {
            if(chkGO_Land.GetComponent<UIToggle>().value == true) {
                Hide_Tut();
            }
        }
        else if (pnlGO_Port.activeSelf) {
            if (chkGO_Port.GetComponent<UIToggle>().value == true) {
                Hide_Tut();
            }
        }
        pnlGO_Land.SetActive(false);
        pnlGO_Port.SetActive(false);
        GM.GetPauseHandler().PauseGame(false);
        // isShowingTut stays true until this delay ends, so re-entering the trigger right after
        // closing shows nothing.
        StartCoroutine(WaitToShowTutAgain());
    }

    IEnumerator WaitToShowTutAgain() {
        yield return new WaitForSeconds(delayTimeToShowAgain);
        isShowingTut = false;
    }

    public bool CanShowTut() {
        // With resetTuts on, the stored flag is cleared on every call, so the tutorial always
        // counts as showable.
        if(resetTuts) {
            PlayerPrefs.SetInt("tut_Hide_" + ((int)tut).ToString(), 0);   
        }
        // A missing key reads as 0, so a tutorial keeps showing until Hide_Tut stores 1.
        int i = PlayerPrefs.GetInt("tut_Hide_" + ((int)tut).ToString());
        if (i == 1) {
            return false;
        }
        return true;
    }
}
