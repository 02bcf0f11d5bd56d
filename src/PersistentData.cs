/*
 * Keeps its GameObject alive across scene loads and exposes the inspector-set isDemo flag.
 */
using UnityEngine;
using static Utils;

public class PersistentData : MonoBehaviour
{
	public bool isDemo = false;

    void Awake () 
    {
	    DontDestroyOnLoad(gameObject);
	}

	public bool IsDemo() {
		return this.isDemo;	
	}
}
