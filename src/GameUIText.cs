/*
 * Holds the localization keys of the loot texts, handing out an empty-chest key picked at random.
 */
using UnityEngine;

/// <summary>
/// Localization keys of the loot texts.
/// </summary>
public class GameUIText : MonoBehaviour
{
	public string foundPrefix_Money = "FoundGoldPrefix";
	public string foundPostfix_Money = "FoundGoldPostfix";
	public string[] emptyChestMessages = { "EmptyChest1", "EmptyChest2", "EmptyChest3" };

	public string GetEmptyChestMessage() {
		// Integer Random.Range excludes its maximum, so any index from 0 to Length-1 can come up.
		return emptyChestMessages[Random.Range(0, emptyChestMessages.Length)];
	}
}
