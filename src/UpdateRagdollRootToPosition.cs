/*
 * Holds an objectToFollow Transform reference and defines an Update whose body is empty.
 */
using UnityEngine;

public class UpdateRagdollRootToPosition : MonoBehaviour {

    public Transform objectToFollow;

    void Update() {
        
    }
}
