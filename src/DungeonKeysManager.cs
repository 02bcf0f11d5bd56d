using System.Collections.Generic;
using UnityEngine;

public class DungeonKeysManager : MonoBehaviour
{
	/// <summary>
	/// The ids of the keys the player holds.
	/// </summary>
	public List<int> keys = new List<int>();

	public bool HasKey(int id) {
		return keys.Contains(id);
	}

	public void RemoveKeyFromInventory(int id) {
		keys.Remove(id);
	}
}
