/*
 * Pushes the inspector-set merchant, version and demo flag into the GM singleton on Start, and
 * shows the version on the build label.
 */
using UnityEngine;

public class GMInit : MonoBehaviour {
    public Utils.MERCHANT merchant;
    public float appVersion;
    public UILabel lblBuild;
    public bool isDemo = true;

    void Awake() {
        Utils.SecuredPlayerPrefsInit();
    }

	void Start () {
        GM.SetMerchant(merchant);
        GM.SetAppVersion(appVersion);
        GM.SetIsDemo(isDemo);
        lblBuild.text = "Build " + appVersion.ToString();
	}
}
