using UnityEngine;

// Makes the object accelerate, we call it Boulder but it can be assigned to any object
// to have this acceleration effect.
public class BoulderEffects : MonoBehaviour {
    public float curVel;
    public float speedMultiplier = 5;
    public float speedInterval = 5;
    public float maxVelocity = 10;

    public void LateUpdate()
    {
        DoTheWork();
    }//end LateUpdate

    public int timesAcc = 1;

    /// <summary>
    /// Below maxVelocity each frame multiplies velocity by speedMultiplier, with z held at 0 or
    /// more and y at 0 or less. Example: (1, 0.5, -2) becomes (5, 0, 0).
    /// </summary>
    void DoTheWork()
    {
        timesAcc++;
        curVel = rigidbody.velocity.magnitude;
        // Above the cap the body is left alone, so one step can overshoot it: 3 times 5 gives 15.
        if (rigidbody.velocity.magnitude < maxVelocity)
        {
            float x = rigidbody.velocity.x;
            float z = rigidbody.velocity.z;
            if (z < 0)
                z = 0;

            float y = rigidbody.velocity.y;

            if (y > 0)
                y = 0;

            rigidbody.velocity = new Vector3(x * speedMultiplier, y * speedMultiplier, z * speedMultiplier);


        }//ned if
    }//end dotheWork
}//end BoulderEffects
