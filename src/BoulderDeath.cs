using UnityEngine;

// killing class for boulder
// we use collider and non-collider check (with Isdead to stop sound from reactivating 10 times)
public class BoulderDeath : MonoBehaviour {
    void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint contact in collision.contacts)
        {
            // Checked per contact point; IsDead keeps GameOver from repeating once the player has
            // died.
            if (!GM.IsDead() && collision.gameObject.tag == "Player")
            {
                Debug.LogWarning(contact.point.ToString());
                GM.GameOver();
            }
        }//end foreach
    }//end onCollisionENter

    /// <summary>
    /// Covers trigger colliders, which raise no OnCollisionEnter.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!GM.IsDead() && other.gameObject.tag == "Player")
            GM.GameOver();
    }//end onTriggerEnter

}//end boulder deat
