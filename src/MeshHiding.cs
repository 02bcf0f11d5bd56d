/*
 * Serializable mesh-hiding settings: an on/off flag, a target object, a 0.5 hide distance, and
 * child hiding on by default.
 */
using System;
using UnityEngine;

[Serializable]
public class MeshHiding
{
	public bool enableMeshHiding;

	public GameObject meshObject;

	public float MeshHideDistance = 0.5f;

	public bool hideAllChildMesh = true;
}
