using UnityEngine;

// Gives the rigidbody a small forward push when it starts.
public class AddForceToDeadSoldier : MonoBehaviour {
    void Start()
    {
        // One push along world +Z with the default force mode, applied once at Start.
        rigidbody.AddForce(Vector3.forward * 10);
    }
}//end AddForceToDeadSoldier class 
