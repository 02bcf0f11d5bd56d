/*
 * Holds sound settings for the inspector but reads none of them; Awake logs an error with the
 * object's name, so every object carrying it is reported.
 */
using UnityEngine;

[AddComponentMenu("Lurk/SFX Selector")]
public class SFXSelector : MonoBehaviour
{
	public enum SFXNAME
	{
		/// <summary>
		/// The values are explicit, so serialized integers keep pointing at the same names.
		/// </summary>
		EvilHit = 0,
		MagicalGateLocked = 1,
		MagicalGateOpen = 2,
		MagicalGateOpen2 = 3,
		PotionUse2 = 4,
		MysteryFound = 5,
		MysteryFound2 = 6
	}

	public SFXNAME sfxName;

	public Utils.AUDIO_GROUPS sfxGroupName;

	public bool reEnableSoundAfter;

	public bool disableSoundAfter = true;

	public float timeToReEnableSoundAfter = 10f;

	private void Awake()
	{
		Debug.LogError("GameObject: " + base.gameObject.name + " is using the wrong SFX Script.  Replace it with the correct one");
	}
}
