/*
 * On enable, shrinks the object to zero when scale-up is on and pushes its rigidbody upward with a
 * small random horizontal tilt. If down force is enabled, a coroutine adds one downward push after
 * timeUntilMoveAfterExplosion seconds. Update then grows the scale toward 1.
 */
using UnityEngine;
using System.Collections;

public class SpawnItemFromContainer : MonoBehaviour {
    bool canMove;
	public float distanceAbovePlayer = 20;
	public float force = 20;
	public bool enableDownForce = true;
	public float forceDown = 500;
	public float maxDistPerSecond = 0.2f;
	public float timeUntilMoveAfterExplosion = 1;
	
	public float forceDirMin= -0.2f;
	public float forceDirMax = 0.2f;

    public bool doScaleUp = true;
    public float startScale = 0.1f;
    public float scaleSpeed = 0.2f;
    float curScale;
    float tParam = 0.5f;
	void OnEnable() {
		// lets launch the item into the air
        if (doScaleUp) {
            transform.localScale = Vector3.zero;
            tParam = 0.5f;
        }
        canMove = false;
        // Example: with the default range, a direction of (0.1, 1, -0.2) times force 20 gives a
        // push of (2, 20, -4), which is mostly upward.
        float randXDir = Random.Range(forceDirMin, forceDirMax);
        float randZDir = Random.Range(forceDirMin, forceDirMax);
        Vector3 randDir = new Vector3(randXDir, 1, randZDir);
        rigidbody.AddForce(randDir*force);
		// have the object hover down, but not right away
		
		if(enableDownForce)
		StartCoroutine(WaitToMoveAfterExplosion());
	}
	
	IEnumerator WaitToMoveAfterExplosion() {
		yield return new WaitForSeconds(timeUntilMoveAfterExplosion);
		rigidbody.AddForce(Vector3.down * forceDown);
	}
	void Update () {
        if (canMove)
        {
            rigidbody.AddForce(Vector3.down * force);
        }
        // tParam starts at 0.5, so the scale jumps from zero to about 0.55 and reaches 1 after 2.5
        // seconds at scaleSpeed 0.2.
        if(tParam < 1) {
            tParam += Time.deltaTime * scaleSpeed;
            curScale = Mathf.Lerp(startScale, 1, tParam);
            transform.localScale = Vector3.one * curScale;
        }
	
	}
}
