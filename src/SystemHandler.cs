/*
 * Exposes four answer events, each raised with this object as sender by its public method, which
 * skips events that have no subscribers. Awake refreshes the gold count through GM, and Update
 * sets a flag once GM's pooling handler reports that it has loaded.
 */
using System;
using UnityEngine;

public class SystemHandler : MonoBehaviour {

	public GameObject goMoveJoystick, btnKeys, dlgMultiChoice;
	public UILabel lblQuestion;
	public UILabel lblOption1;
	public UILabel lblOption2;
	public UILabel lblOption3;
	public UILabel lblOption4;
	
	public event EventHandler fireAnswer1;
	public event EventHandler fireAnswer2;
	public event EventHandler fireAnswer3;
	public event EventHandler fireAnswer4;
	
    bool isRandomObjectsLoaded;

    void Awake() {
        GM.GetDisplayMessageToUser().UpdateGoldCount();
    }
	
	void Update () {
        // The flag is set at most once, so after loading the pooling handler is no longer queried.
        if (isRandomObjectsLoaded == false && GM.GetPoolingHandler().isLoaded) {
            isRandomObjectsLoaded = true;
        }
	}
	
	public void FireAnswer1() {
		if(fireAnswer1 != null) {
			fireAnswer1(this, EventArgs.Empty);
		}
	}
	public void FireAnswer2() {
		if(fireAnswer2 != null) {
			fireAnswer2(this, EventArgs.Empty);
		}
	}
	public void FireAnswer3() {
		if(fireAnswer3 != null) {
			fireAnswer3(this, EventArgs.Empty);
		}
	}
	public void FireAnswer4() {
		if(fireAnswer4 != null) {
			fireAnswer4(this, EventArgs.Empty);
		}
	}
}
