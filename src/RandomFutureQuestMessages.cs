/*
 * Picks a random key from futureQuestMessages and localizes it with the object's name; the array
 * needs at least one key.
 */
using UnityEngine;

public class RandomFutureQuestMessages : MonoBehaviour
{
	public string[] futureQuestMessages;

	public string[] futureQuestMessagesLocale;

	public string GetRandomMessage()
	{
		return Localization.Get(futureQuestMessages[Random.Range(0, futureQuestMessages.Length)], base.gameObject.name);
	}
}
