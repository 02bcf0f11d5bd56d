/*
 * Applies a list of per-object actions (activate, deactivate, toggle the object's collider,
 * destroy) either to every entry or to one random entry. DoTheWork is the single entry point,
 * reached from Start, OnEnable or a trigger entry by the player tag or a custom tag. Each entry
 * runs at once through ModifyObject, or after a fixed or random delay through a coroutine that
 * looks the entry up by index when it fires.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ObjectsToActivate
{
	public GameObject gameObject;
	public bool activateAfterTime;
	public bool activateAfterTimeRandom;
	public bool enableObject;
	public bool enableTrigger;
	public bool disableTrigger;
	public bool disableObject;
	public bool destroyObject;
	public float timeToWaitBeforeActivating = 1f;
	public float minTime = 1f;
	public float maxTime = 2f;
}

[AddComponentMenu("Lurk/Enable or Disable an Object")]
public class EnableDisableObject : MonoBehaviour 
{
	public bool usePlayersTrigger = true;
	public bool useCustomTrigger;
	public string customTriggerName  = "custom";
	public bool 	randomlyChooseObject;
	public bool		disableThisTriggerOnActivate;
	public bool		doOnStart;
	public bool 	doOnEnable;
	public bool 	doAfterTimeReapeatable;
	public ObjectsToActivate[] objectsToMod;

	void OnEnable()
	{
		// Reschedules only fixed-delay entries on each enable; with doOnEnable also set, DoTheWork
		// schedules them a second time.
		if(doAfterTimeReapeatable)
		{
			for(int i = 0; i <= objectsToMod.Length - 1; i++)
			{
				if(objectsToMod[i].activateAfterTime)
				{
					StartCoroutine(WaitForTimeBeforeActivating(i));
				}
			}
		}
		if(doOnEnable)
			DoTheWork();
	}

	void Start()
	{
		if(doOnStart)
			DoTheWork();	
	}
	
	void DoTheWork()
	{
		if(randomlyChooseObject)
		{
			for(int i = 0; i < objectsToMod.Length; i++)
			{
				ObjectsToActivate obj = objectsToMod[i];
				if (obj.gameObject != null)
				{
					// Sets each enabling or disabling entry to the opposite of its target state
					// first, so only the randomly chosen entry ends in its target state.
					if(obj.enableObject)
					{
						obj.gameObject.SetActive(false);
					}
					else if(obj.disableObject)
					{
						obj.gameObject.SetActive(true);
					}
				}
			}
			// The int overload excludes the upper bound, so the index ranges from 0 to Length - 1.
			int randomObjNum = Random.Range(0, objectsToMod.Length);

			if(objectsToMod[randomObjNum].activateAfterTime)
			{
				StartCoroutine(WaitForTimeBeforeActivating(randomObjNum));
			}
			else if(objectsToMod[randomObjNum].activateAfterTimeRandom)
				StartCoroutine(WaitForTimeBeforeActivatingRandom(randomObjNum));
			else
				ModifyObject(objectsToMod[randomObjNum]);	
		}
		else
		{
			for(int i = 0; i < objectsToMod.Length; i++)
			{
				if(objectsToMod[i].activateAfterTime)
				{
					StartCoroutine(WaitForTimeBeforeActivating(i));
				}
				else if(objectsToMod[i].activateAfterTimeRandom)
					StartCoroutine(WaitForTimeBeforeActivatingRandom(i));
				else
					ModifyObject(objectsToMod[i]);
			}
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		bool activated = false;
		if(usePlayersTrigger && other.gameObject.tag == "Player")
		{
			DoTheWork();
			activated = true;
		}

		if(useCustomTrigger && other.gameObject.tag == customTriggerName)
		{
			DoTheWork();
			activated = true;
		}

		// Only an activating collider turns the trigger off; the object stays, so delayed entries
		// still run.
		if(disableThisTriggerOnActivate && activated)
		{
			collider.enabled = false;
		}
	}
	
	public void ModifyObject(ObjectsToActivate obj)
	{
		if (obj.gameObject != null)
		{
			// enableObject takes precedence over disableObject; the collider steps follow, and
			// enableTrigger wins over disableTrigger because it is applied later.
			if(obj.enableObject)
			{
				obj.gameObject.SetActive(true);
			}
			else if(obj.disableObject)
			{
				obj.gameObject.SetActive(false);
			}
			
			if(obj.disableTrigger && obj.gameObject.collider)
			{
				obj.gameObject.collider.enabled = false;
			}
			
			if(obj.enableTrigger && obj.gameObject.collider)
			{
				obj.gameObject.collider.enabled = true;
			}
			
			if(obj.destroyObject)
			{
				Destroy(obj.gameObject);
			}
		}
	}

	IEnumerator WaitForTimeBeforeActivating(int objNumber)
	{
		yield return new WaitForSeconds(objectsToMod[objNumber].timeToWaitBeforeActivating);
		ModifyObject(objectsToMod[objNumber]);
	}

	IEnumerator WaitForTimeBeforeActivatingRandom(int objNumber)
	{
		// The float overload includes both bounds; with the defaults 1 and 2 the wait falls
		// between one and two seconds.
		yield return new WaitForSeconds(Random.Range(objectsToMod[objNumber].minTime, objectsToMod[objNumber].maxTime));
		ModifyObject(objectsToMod[objNumber]);
	}
}
