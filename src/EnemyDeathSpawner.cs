/*
 * Finds a scene object by name and calls TurnThemOn on its ActivateObjectChildren component.
 */
using UnityEngine;

public class EnemyDeathSpawner : MonoBehaviour 
{
	public string gameObjectName;
	GameObject go;
	ActivateObjectChildren aoc;
	
	void SpawnObject(string name)
	{
		gameObjectName = name;
		SetObject();
		aoc.TurnThemOn();
	}
	
	void SetObject()
	{
		go = GameObject.Find(gameObjectName);
		aoc = go.GetComponent<ActivateObjectChildren>();
	}
}
