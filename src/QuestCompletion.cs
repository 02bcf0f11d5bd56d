/*
 * Opens a locked door or similar when the player holds every required key, checked on trigger
 * entry or once from Awake or OnEnable when those flags are set. Each held key is consumed as soon
 * as it is checked and its message set to null, which marks it satisfied for later attempts even
 * if other keys are still missing. Full success plays an open sound, applies the
 * ModifyObjectOnCompletion entries, can disable the collider and destroy the object, and shows the
 * unlock message. Otherwise it plays a locked sound at a random pitch and lists the missing keys.
 */
using System;
using UnityEngine;
/// <summary>
/// One change applied on completion: with both enableGo and disableGo set the object ends inactive,
/// and disableTrigger destroys every collider on it, trigger or not.
/// </summary>
[Serializable]
public class ModifyObjectOnCompletion
{
	public GameObject go;

	public bool enableGo;

	public bool disableGo;

	public bool disableTrigger;
}
[AddComponentMenu("Lurk/Quest Completion")]
public class QuestCompletion : MonoBehaviour
{
	public bool isMagicalDoor;

	public bool doOnAwake;

	public bool doOnEnable;

	public DungeonKey[] keys;

	public ModifyObjectOnCompletion[] objToActivateOnCompletion;

	public bool destroyQuestCompleteObject = true;

	public bool disableQuestCompleteTrigger = true;

	public string unlockMessage = "Door is unlocked";

	public string unlockMessageLocale = "Door is unlocked";

	public float displayMessageTime = Utils.defaultDisplayMessageTime;

	public bool useSound = true;

	private void Awake()
	{
		if (this.doOnAwake)
		{
			// The collider is turned off first so a trigger entry cannot run DoTheWork again.
			if (base.gameObject.collider)
			{
				base.gameObject.collider.enabled = false;
			}
			this.DoTheWork();
		}
	}

	private void CheckForObjectActivations()
	{
		for (int i = 0; i < this.objToActivateOnCompletion.Length; i++)
		{
			if (this.objToActivateOnCompletion[i].go != null)
			{
				if (this.objToActivateOnCompletion[i].enableGo)
				{
					this.objToActivateOnCompletion[i].go.SetActive(true);
				}
				if (this.objToActivateOnCompletion[i].disableGo)
				{
					this.objToActivateOnCompletion[i].go.SetActive(false);
				}
				if (this.objToActivateOnCompletion[i].disableTrigger)
				{
					Collider[] colliders = this.objToActivateOnCompletion[i].go.gameObject.GetComponents<Collider>();
					for (int j = 0; j < colliders.Length; j++)
					{
						UnityEngine.Object.Destroy(colliders[j]);
					}
				}
			}
		}
	}

	private void DoTheWork()
	{
		string completionMessage = string.Empty;
		string missingKeysMessage = string.Empty;
		// With an empty keys array the count stays 0 and matches, so the door opens at once.
		int satisfiedKeys = 0;
		for (int i = 0; i < this.keys.Length; i++)
		{
			// A null message marks a key already consumed on an earlier attempt.
			if (this.keys[i].message == null)
			{
				satisfiedKeys++;
			}
			else if (!GM.GetKeyManager().HasKey(this.keys[i].keyID))
			{
				// Each missing key adds one line break and its localized message.
				missingKeysMessage = missingKeysMessage + "\r\n" + Localization.Get(this.keys[i].message, base.gameObject.name);
			}
			else
			{
				this.keys[i].message = null;
				GM.GetKeyManager().RemoveKeyFromInventory(this.keys[i].keyID);
				satisfiedKeys++;
			}
		}
		if (satisfiedKeys == this.keys.Length)
		{
			if (this.useSound)
			{
				if (!this.isMagicalDoor)
				{
					SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.DoorOpenSounds.ToString()));
				}
				else
				{
					SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.DoorMagicOpenSounds.ToString()));
				}
			}
			completionMessage = completionMessage + "\r\n" + Localization.Get(this.unlockMessageLocale, base.gameObject.name);
			this.CheckForObjectActivations();
			if (this.disableQuestCompleteTrigger && base.gameObject.collider)
			{
				base.gameObject.collider.enabled = false;
			}
			if (this.destroyQuestCompleteObject)
			{
				// Object.Destroy takes effect after the current frame, so the message below still
				// shows.
				UnityEngine.Object.Destroy(base.gameObject);
			}
			GM.GetDisplayMessageToUser().DisplayMessage(completionMessage, Utils.MESSAGESTYLE.QUESTCOMPLETE, this.displayMessageTime);
		}
		else
		{
			if (this.useSound)
			{
				if (!this.isMagicalDoor)
				{
					// The locked sound plays at a random pitch from 0.6 to 1.2.
					SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.DoorLockedSounds.ToString()), false, 0f, SoundManager.GetVolumeSFX(), UnityEngine.Random.Range(0.6f, 1.2f), new Vector3(), (SoundManager.SongCallBack)null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
				}
				else
				{
					SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.DoorMagicLockedSounds.ToString()), false, 0f, SoundManager.GetVolumeSFX(), UnityEngine.Random.Range(0.6f, 1.2f), new Vector3(), (SoundManager.SongCallBack)null, SoundDuckingSetting.DoNotDuck, 0f, 1f);
				}
			}
			GM.GetDisplayMessageToUser().DisplayMessage(missingKeysMessage, Utils.MESSAGESTYLE.QUESTITEMREQUIRED, this.displayMessageTime);
		}
	}

	private void OnEnable()
	{
		if (this.doOnEnable)
		{
			if (base.gameObject.collider)
			{
				base.gameObject.collider.enabled = false;
			}
			this.DoTheWork();
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			this.DoTheWork();
		}
	}
}
