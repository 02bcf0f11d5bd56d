using UnityEngine;

/// <summary>
/// The objects a checkpoint turns on and off.
/// </summary>
[System.Serializable]
public class CheckPointState
{
	public Utils.CHECKPOINT checkPoint;
	public GameObject[] objsToEnable = new GameObject[0];
	public GameObject[] objsToDisable = new GameObject[0];
}

public class CheckPointResetHandler : MonoBehaviour
{
	public CheckPointState[] states = new CheckPointState[0];

	/// <summary>
	/// Puts the level's objects in the state that cp implies.
	/// </summary>
	public void ResetByCheckPoint(Utils.CHECKPOINT cp) {
		foreach (CheckPointState state in states) {
			if (state.checkPoint != cp)
				continue;
			foreach (GameObject go in state.objsToEnable)
				go.SetActive(true);
			foreach (GameObject go in state.objsToDisable)
				go.SetActive(false);
		}
	}
}
