// Stand-in for the Exploder package's ExploderObject: cracks the explodable objects within Radius, then breaks them.
using System.Collections.Generic;
using UnityEngine;

public class ExploderObject : MonoBehaviour
{
	public delegate void OnCracked();
	public delegate void OnExplosion(float timeMS, ExplosionState state);
	public enum ExplosionState { ExplosionStarted, ExplosionFinished }

	// Objects with this tag explode, unless DontUseTag: then objects with an Explodable component do.
	public static string Tag = "Exploder";
	public bool DontUseTag;
	public float Radius = 10f;

	List<GameObject> cracked = new List<GameObject>();

	public void Crack(OnCracked callback)
	{
		cracked.Clear();
		List<GameObject> found = new List<GameObject>();
		if (DontUseTag)
		{
			foreach (Explodable e in FindObjectsOfType(typeof(Explodable)))
				found.Add(e.gameObject);
		}
		else
			found.AddRange(GameObject.FindGameObjectsWithTag(Tag));
		foreach (GameObject go in found)
			if (go != gameObject && !cracked.Contains(go) && Vector3.Distance(ExploderUtils.GetCentroid(go), transform.position) <= Radius)
				cracked.Add(go);
		pendingCracked = callback;
		crackFrame = Time.frameCount;
	}

	// Cracking takes a frame: OnCracked comes in a later Update, after the caller has noted what it cracked.
	OnCracked pendingCracked;
	int crackFrame;

	void Update()
	{
		OnCracked done = pendingCracked;
		if (done == null || Time.frameCount <= crackFrame)
			return;
		pendingCracked = null;
		done();
	}

	// Breaks what Crack took: the objects go inactive.
	public void ExplodeCracked(OnExplosion callback)
	{
		if (callback != null)
			callback(0f, ExplosionState.ExplosionStarted);
		foreach (GameObject go in cracked)
			ExploderUtils.SetActive(go, false);
		cracked.Clear();
		if (callback != null)
			callback(0f, ExplosionState.ExplosionFinished);
	}
}
