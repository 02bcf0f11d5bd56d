/*
 * On enable, gives goToUse's renderer NewMaterial, or logs this object's name if that assignment
 * throws.
 */
using UnityEngine;

public class SwitchMaterial : MonoBehaviour {

    public Material NewMaterial;

    public GameObject goToUse;

    void OnEnable() {
        try {
            goToUse.renderer.material = NewMaterial;
        }
        catch {
            Debug.Log("Fix gameobject named: " + gameObject.name);
        }
    }
}
