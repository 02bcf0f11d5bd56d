using UnityEngine;

/// <summary>
/// Only sets the component menu path; the class has no behaviour.
/// </summary>
[AddComponentMenu("Lurk/Battle Area Trigger Changer")]
public class SpawnTriggerChanger : MonoBehaviour	{
	
	// This class is officially depreciated.
}
