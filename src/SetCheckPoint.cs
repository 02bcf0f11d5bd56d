/*
 * Records a checkpoint once, when the object is enabled, when it starts, or when the player enters
 * the trigger, each optionally after timeToWait. DoTheWork chooses between running at once and
 * running after the delay, and DoWork does the work: it spawns the effect, toggles objects, stores
 * the checkpoint, plays a sound from the group named by soundToPlay and shows the localized
 * message.
 */
using System.Collections;
using UnityEngine;

[AddComponentMenu("Lurk/Set Check Point")]
public class SetCheckPoint : MonoBehaviour
{
	public bool disableThisTriggerOnActivate;

	public bool doOnStart;

	public bool doOnEnable;

	public bool doAfterTime;

	public float timeToWait;

	public GameObject[] objsToEnable;

	public GameObject[] objsToDisable;

	public Utils.CHECKPOINT checkPoint;

	public GameObject effectToPlay;

	public string checkPointName = "CheckPoint";

	public Utils.AUDIO_GROUPS soundToPlay = Utils.AUDIO_GROUPS.CheckPoints;

	public float displayTime = 5f;

	private bool canSaveCheckPoint = true;

	public void DoWork()
	{
		if (!canSaveCheckPoint)
		{
			return;
		}
		// The gate is checked when DoWork runs, so several delayed calls can be waiting but only
		// the first to finish acts; nothing here sets the flag back to true.
		canSaveCheckPoint = false;
		if (effectToPlay != null)
		{
			Object.Instantiate(effectToPlay, base.transform.position, Quaternion.identity);
		}
		// Every entry in both arrays must be non-null.
		foreach (GameObject obj in objsToEnable)
		{
			obj.SetActive(true);
		}
		foreach (GameObject obj in objsToDisable)
		{
			obj.SetActive(false);
		}
		Utils.SetPlayerCheckPoint(checkPoint);
		// The enum's name is the name of the group the sound is loaded from.
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(soundToPlay.ToString()));
		GM.AddMoney(0, true);
		GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get(checkPointName, base.gameObject.name), Utils.MESSAGESTYLE.QUESTCOMPLETE, displayTime);
	}

	private void OnEnable()
	{
		// OnEnable runs before Start, so with both flags set and no delay, the call from Start
		// finds the gate already closed.
		if (doOnEnable)
		{
			DoTheWork();
		}
	}

	private void Start()
	{
		if (doOnStart)
		{
			Debug.Log("BaseLurk doOnStart");
			DoTheWork();
		}
	}

	private void DoTheWork()
	{
		if (doAfterTime)
		{
			StartCoroutine(WaitForTimeBeforeActivating());
		}
		else
		{
			DoWork();
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			DoTheWork();
			if (disableThisTriggerOnActivate)
			{
				// The collider is disabled at once, even when DoWork is delayed.
				base.gameObject.collider.enabled = false;
			}
		}
	}

	private IEnumerator WaitForTimeBeforeActivating()
	{
		yield return new WaitForSeconds(timeToWait);
		DoWork();
	}
}
