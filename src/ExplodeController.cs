/*
 * Breaks explodable objects near the player, either by a left click that raycasts from the main
 * camera or by trigger contact, then plays a smash sound and may spawn a pooled object above the
 * spot. A shared canBreakSomething flag, reset by a coroutine, limits breaking to one attempt per
 * timeLimitBetweenBreakings seconds. Breaking is a callback chain on the shared exploder: Crack
 * calls OnCracked, which calls ExplodeCracked, whose finished state triggers the sound and
 * SpawnRandomObject at spawnPos.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExplodeController : MonoBehaviour {

	public GameObject[] 	DestroyableObjects;
	public RandomSpawnableObjects[] objsToRandomlyspawn;
	public float minPitch = 0.8f;
	public float maxPitch = 1.1f;
	public float timeLimitBetweenBreakings = 1;
	bool canBreakSomething = true;
	public float distanceAboveObjectToSpawnOn = 2;
	Vector3 spawnPos = Vector3.zero;

	void Start ()
	{
		if(GM.GetExploderObject().DontUseTag)
		{
			// FindObjectsOfTypeAll also returns inactive objects; if none are found,
			// DestroyableObjects keeps its inspector value.
			Explodable[] objects = Resources.FindObjectsOfTypeAll(typeof(Explodable)) as Explodable[];
			if(objects.Length > 0)
			{
				List<GameObject> tempObjs = new List<GameObject>(objects.Length);
				
				foreach (Explodable currentObject in objects)
				{
					tempObjs.Add(currentObject.gameObject);
				}
				
				DestroyableObjects = tempObjs.ToArray();
			}
		}
		else
		{
			DestroyableObjects = GameObject.FindGameObjectsWithTag("Exploder");
		}
	}

	bool IsExplodable(GameObject obj)
	{
		if(GM.GetExploderObject().DontUseTag)
		{
			return obj.GetComponent(typeof(Explodable)) != null;
		}
		else
			return obj.CompareTag(ExploderObject.Tag);
	}
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray cameraRay = GM.GetMainCam().ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;

			if(Physics.Raycast(cameraRay, out raycastHit)) 
			{
				GameObject go = raycastHit.collider.gameObject;
				// Any raycast hit uses up the cooldown, even when the hit object is not explodable
				// or is 5 or more units from the player.
				if(canBreakSomething)
				{
					canBreakSomething = false;
					if(IsExplodable(go) && Vector3.Distance(GM.GetPlayer().transform.position, go.transform.position) < 5)
					{	
						ExplodeObject(go);
					}
					StartCoroutine(ResetCanBreakSomething());
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.GetComponent(typeof(Explodable)) && canBreakSomething)
		{	
			canBreakSomething = false;

			if(IsExplodable(other.gameObject) && Vector3.Distance(GM.GetPlayer().transform.position, other.gameObject.transform.position) < 5)
			{
				ExplodeObject(other.gameObject);
			}
			StartCoroutine(ResetCanBreakSomething());
		}
	}

	IEnumerator ResetCanBreakSomething()
	{
		yield return new WaitForSeconds(timeLimitBetweenBreakings);
		canBreakSomething = true;
	}

	private void ExplodeObject (GameObject obj)
	{
		ExploderUtils.SetActive( GM.GetExploderObject().gameObject, true );

		GM.GetExploderObject().transform.position = ExploderUtils.GetCentroid(obj);
		GM.GetExploderObject().Radius = 1;
		
		GM.GetExploderObject().Crack( new ExploderObject.OnCracked( OnCracked ) );
		// Stored for OnExplosion, which spawns the drop at this position once the explosion
		// finishes.
		spawnPos = obj.transform.position;
	}

	private void OnExplosion (float time, ExploderObject.ExplosionState state)
	{
		if(state == ExploderObject.ExplosionState.ExplosionFinished)
		{
			SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.PotSmash.ToString()),false, 0 ,GM.GetVolumeSfx(),Random.Range(minPitch,maxPitch));
			SpawnRandomObject(spawnPos);
		}
	}
	
	private void OnCracked ()
	{
		GM.GetExploderObject().ExplodeCracked( new ExploderObject.OnExplosion( OnExplosion ) );
	}

	public void SpawnRandomObject(Vector3 pos)
	{
		StartCoroutine(WaitToSpawnRandomObject(pos));
	}
	
	IEnumerator WaitToSpawnRandomObject(Vector3 pos)
	{
		yield return new WaitForSeconds(.25f);
		RandomSpawnableObjects spawnableObj = new RandomSpawnableObjects();
		// -1 marks that no entry passed its roll; the spawn step is then skipped.
		spawnableObj.spawnChance = -1;
		spawnableObj.rollChance = -1;
		
		foreach (RandomSpawnableObjects obj in objsToRandomlyspawn)
		{
			// Entries are tried in array order and the first to pass wins; with rollChance 90, a
			// roll of 0 to 99 below 90 passes nine times in ten.
			if(Random.Range(0, 100) < obj.rollChance)
			{
				spawnableObj = obj;
				break;
			}
		}

		if(spawnableObj.spawnChance != -1)
		{
			// A second, independent roll; the default spawnChance of 100 always passes.
			if(Random.Range(0, 100) < spawnableObj.spawnChance)
			{
				GameObject obj = GM.GetPoolingHandler().GetPooledList(spawnableObj.goToSpawn).GetElement();
				pos = new Vector3(pos.x, pos.y + distanceAboveObjectToSpawnOn, pos.z);
				obj.transform.position = pos;
			}
		}
	}
}
