using UnityEngine;
using System.Collections;

// Keeps pushing the rigidbody with a random force (or torque) that changes
// every few seconds, to add randomness and life to objects.
public class AddRandomForce : MonoBehaviour {
	
	float x;
	float y;
	float z;

	public bool addRelativeTorque;
	public float minForceUp = 2;
	public float maxForceUp = 20;
	public float maxForce = 50;
	public float timeBetweenForceChange = 5;
	public float explosionForce = 10;
	public float explosionRadius = 4;

    /// <summary>
    /// ChangeForce calls Awake again, so the force is re-rolled and the timer restarted every
    /// timeBetweenForceChange seconds. maxForce - maxForce - maxForce is -maxForce, so x and z span
    /// -50 to 50 by default.
    /// </summary>
    void Awake()
    {
        // randomize the range of numbers
        x = Random.Range(maxForce - maxForce - maxForce, maxForce);
        y = Random.Range(minForceUp, maxForceUp);
        z = Random.Range(maxForce - maxForce - maxForce, maxForce);

        StartCoroutine(ChangeForce());

    }//end rand

    IEnumerator ChangeForce()
    {
        yield return new WaitForSeconds(timeBetweenForceChange);
        Awake();
    }//end ChangeForce

    void Update()
    {
        if (addRelativeTorque)
        {
            rigidbody.AddRelativeTorque(x, y, z);
            // Subtracting Vector3.back adds one unit of world +Z, so the blast centre sits just in
            // front of the object.
            rigidbody.AddExplosionForce(explosionForce, transform.position - Vector3.back, explosionRadius);
        }
        else
        {
            rigidbody.AddForce(x, y, z);
        }
       
      
    }
}//end 
