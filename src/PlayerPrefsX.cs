/*
 * Stores booleans in PlayerPrefs as 1 or 0; GetBool counts only 1 as true, so a missing key reads
 * false unless a default is given.
 */
using UnityEngine;
public class PlayerPrefsX
{
	public static void SetBool(string name, bool booleanValue)
	{
		PlayerPrefs.SetInt(name, (booleanValue ? 1 : 0));
	}

	public static bool GetBool(string name)
	{
		return PlayerPrefs.GetInt(name) == 1;
	}

	public static bool GetBool(string name, bool defaultValue)
	{
		if (PlayerPrefs.HasKey(name))
		{
			return PlayerPrefsX.GetBool(name);
		}
		return defaultValue;
	}
}
