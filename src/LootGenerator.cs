using UnityEngine;

[AddComponentMenu ("Lurk/Generate Random Loot")]

public class LootGenerator : MonoBehaviour
{
	public int itemID;
	public int[] itemIDs;
	public int[] weaponIDs;
	public int[] armorIDs;
	
	private int percentDice;
	
	public int ArmorChance = 0;
	
	public int ItemChance = 71;
	
	public int WeaponChance = 90;
	public int MoneyChance = 35;
	
	
	public int minMoney = 1;
	public int maxMoney = 100;
	
	public float displayMessageTime = Utils.defaultDisplayMessageTime;
	
	void RollForItem()
	{
		// Integer Random.Range excludes the upper bound, so the roll is 1 to 100.
		percentDice = Random.Range(1, 101);
		
		// first we wounder if it's money or item
		if(percentDice < MoneyChance)
		{
			// The upper bound is exclusive here too, so the defaults give 1 to 99 coins.
			int amount = Random.Range(minMoney, maxMoney);
			GM.AddMoney(amount, false);
			GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get(GM.GetGameUIText().foundPrefix_Money, name) + " " + amount.ToString() + " " + Localization.Get(GM.GetGameUIText().foundPostfix_Money, name), Utils.MESSAGESTYLE.LOOT, displayMessageTime);
			PlayAudioCoins ();
		}
		// if not money lets see what it is, Item or weapon or armor
		else if(percentDice < ItemChance)
		{
			// this is an item and will pick it out of the item list
			itemID = Random.Range(0 , itemIDs.Length);
			PlayAudio ();
		}
		else if (percentDice < WeaponChance)
		{
			// this is a weapon and will pick it out of the weapon list
			itemID = Random.Range(0, weaponIDs.Length);
			PlayAudio ();
		}
		else if (percentDice < ArmorChance)
		{
			// this is an ARMOR and will pick it out of the ARMOR list
			itemID = Random.Range(0, armorIDs.Length);
			PlayAudio ();
		}
		else
		{
			// Any roll not caught by an earlier threshold reaches here and counts as an empty
			// chest.
			GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get(GM.GetGameUIText().GetEmptyChestMessage(), name), Utils.MESSAGESTYLE.LOOT, displayMessageTime); 
			SoundManager.PlaySFX (SoundManager.LoadFromGroup (Utils.AUDIO_GROUPS.LootChestSoundsEmpty.ToString ()));
		}
	}
	
	void PlayAudio()
	{
		SoundManager.PlaySFX (SoundManager.LoadFromGroup (Utils.AUDIO_GROUPS.KeyChestSounds.ToString ()));
	}
	
	void PlayAudioCoins()
	{
		SoundManager.PlaySFX (SoundManager.LoadFromGroup (Utils.AUDIO_GROUPS.MultiCoins.ToString()));
	}
	
	/// <summary>
	/// This is a 3D trigger, so it needs a 3D Collider with isTrigger set.
	/// </summary>
	void OnTriggerEnter( Collider other )
	{
		if( other.tag == "Player" )
		{
			// Rolling, then refreshing the gold count, then destroying keeps the pickup
			// single-use. Money added by the roll is shown before the object goes.
			RollForItem();
			GM.GetDisplayMessageToUser().UpdateGoldCount();
			Destroy( gameObject );
		}
	}
}
