/*
 * When the player enters the trigger, each of five stones' rotNumber is compared with its answer,
 * and either the win objects or the fail objects are switched on. Objects are only ever activated
 * here, never turned off, so a fail followed by a win leaves both sets active.
 */
using UnityEngine;

public class StaffRoomPuzzle : MonoBehaviour {

    public RotateGraveYardStone stone0;
    public RotateGraveYardStone stone1;
    public RotateGraveYardStone stone2;
    public RotateGraveYardStone stone3;
    public RotateGraveYardStone stone4;

    public GameObject[] objsToActiveOnWin;
    public GameObject[] objsToActivateOnFail;

    /// <summary>
    /// Answers default to -1, and the puzzle counts as solved only when all five match their stones
    /// exactly.
    /// </summary>
    public int answer0 = -1;
    public int answer1 = -1;
    public int answer2 = -1;
    public int answer3 = -1;
    public int answer4 = -1;

	void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player"){
            CheckPuzzle();
        }
	}

    void CheckPuzzle() {
        if (IsPuzzleComplete())
        {
            DoWin();
        }
        else
        {
            DoFail();
        }
    }

    bool IsPuzzleComplete() {
        if (stone0.rotNumber == answer0 &&
            stone1.rotNumber == answer1 &&
            stone2.rotNumber == answer2 &&
            stone3.rotNumber == answer3 &&
            stone4.rotNumber == answer4) {
            //win
            return true;
        }

        return false;
    }

    void DoWin() {
        foreach (GameObject g in objsToActiveOnWin) {
            g.SetActive(true);
        }
    }

    void DoFail() {
        foreach (GameObject g in objsToActivateOnFail) {
            g.SetActive(true);
        }
    }
}
