/// <summary>
/// A key a quest needs; message is the localization key of the "you need this key" text.
/// </summary>
[System.Serializable]
public class DungeonKey
{
	public int keyID;
	public string message;
}
