using UnityEngine;

public class CheckPointHandler : MonoBehaviour
{
	/// <summary>
	/// Indexed by (int)Utils.CHECKPOINT.
	/// </summary>
	public Transform[] checkPointPositions;

	/// <summary>
	/// The scene of the saved checkpoint: every checkpoint lies in Keys of Nine.
	/// </summary>
	public Utils.SCENENAMES GetSceneNameFromCheckPoint() {
		return Utils.SCENENAMES.KEYSOFNINE;
	}

	/// <summary>
	/// The first checkpoint of the saved checkpoint's level.
	/// </summary>
	public Utils.CHECKPOINT GetStartingCheckPointByCheckPoint() {
		return Utils.CHECKPOINT.KEYSOFNINE_START;
	}

	public Vector3 GetPosFromCheckPoint(Utils.CHECKPOINT cp) {
		return checkPointPositions[(int)cp].position;
	}
}
