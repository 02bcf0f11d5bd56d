/*
 * A puzzle counts as solved when every objectsToCheck object is active and every
 * objectsToCheckAdversely object is inactive. Success latches isPuzzleComplete, toggles the
 * success object lists and shows a message; failure toggles the failure lists, may show a message
 * and may end the game. Checks run when the player enters or leaves the trigger and, if enabled,
 * from Update at most once per second through a coroutine that re-arms canCheckPuzzle. OnEnable
 * clears both flags, so re-enabling the object makes the puzzle solvable again.
 */
using System.Collections;
using UnityEngine;
[AddComponentMenu("Lurk/Puzzle Maker")]
public class PuzzleMaker : MonoBehaviour
{
	public bool killPlayerOnFailure;

	public GameObject[] objectsToCheck;

	public GameObject[] objectsToCheckAdversely;

	public GameObject[] objectsToActivate;

	public GameObject[] objectsToDeactivate;

	public GameObject[] objectsToActivateOnFailure;

	public GameObject[] objectsToDeactivateOnFailure;

	private bool isPuzzleComplete;

	public string messageOnFailure = "Failure";

	public float messageOnFailureDisplayTime = 5f;

	public string messageOnComplete = "Complete";

	public float messageOnCompleteDisplayTime = 5f;

	public bool showMessageOnFailure = true;

	public bool checkPuzzleOnUpdateRoutine = true;

	/// <summary>
	/// Throttle for the Update check: cleared after each check and set again by ResetCanCheckPuzzle
	/// one second later.
	/// </summary>
	private bool canCheckPuzzle = true;

	private void OnEnable()
	{
		this.isPuzzleComplete = false;
		this.canCheckPuzzle = true;
	}

	private IEnumerator ResetCanCheckPuzzle()
	{
		yield return new WaitForSeconds(1f);
		this.canCheckPuzzle = true;
	}

	private void OnTriggerEnter(Collider c)
	{
		if (c.gameObject.tag == "Player" && !this.isPuzzleComplete)
		{
			this.CheckPuzzle();
		}
	}

	private void OnTriggerExit(Collider c)
	{
		if (c.gameObject.tag == "Player" && !this.isPuzzleComplete)
		{
			this.CheckPuzzle();
		}
	}

	public void CheckPuzzle()
	{
		if (!this.isPuzzleComplete)
		{
			int activeCount = 0;
			// Empty arrays satisfy their test, since 0 equals 0; with both empty the first check
			// succeeds.
			for (int i = 0; i < this.objectsToCheck.Length; i++)
			{
				if (this.objectsToCheck[i].activeSelf)
				{
					activeCount++;
				}
			}
			if (activeCount == this.objectsToCheck.Length)
			{
				int inactiveCount = 0;
				for (int j = 0; j < this.objectsToCheckAdversely.Length; j++)
				{
					if (!this.objectsToCheckAdversely[j].activeSelf)
					{
						inactiveCount++;
					}
				}
				if (inactiveCount == this.objectsToCheckAdversely.Length)
				{
					this.Success();
				}
				else
				{
					this.Failure();
				}
			}
			else
			{
				this.Failure();
			}
		}
	}

	private void DeactivateOjbects()
	{
		for (int i = 0; i < this.objectsToDeactivate.Length; i++)
		{
			this.objectsToDeactivate[i].SetActive(false);
		}
	}

	private void DeactivateOjbectsOnFailure()
	{
		for (int i = 0; i < this.objectsToDeactivateOnFailure.Length; i++)
		{
			this.objectsToDeactivateOnFailure[i].SetActive(false);
		}
	}

	private void Failure()
	{
		this.ActivateObjectsOnFailure();
		this.DeactivateOjbectsOnFailure();
		if (this.showMessageOnFailure)
		{
			GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get(this.messageOnFailure, base.gameObject.name), Utils.MESSAGESTYLE.QUESTITEMREQUIRED, this.messageOnFailureDisplayTime);
		}
		// With the Update check, failure repeats every second until solved, so killing there would
		// end the game almost at once; that combination only logs an error.
		if (!this.checkPuzzleOnUpdateRoutine)
		{
			if (this.killPlayerOnFailure)
			{
				GM.GameOver();
			}
		}
		else if (this.killPlayerOnFailure)
		{
			Debug.LogError("Cannot kill player if ON UPDATE is checked");
		}
	}

	private void ActivateObjects()
	{
		for (int i = 0; i < this.objectsToActivate.Length; i++)
		{
			this.objectsToActivate[i].SetActive(true);
		}
	}

	private void ActivateObjectsOnFailure()
	{
		for (int i = 0; i < this.objectsToActivateOnFailure.Length; i++)
		{
			this.objectsToActivateOnFailure[i].SetActive(true);
		}
	}

	private void Success()
	{
		this.isPuzzleComplete = true;
		this.ActivateObjects();
		this.DeactivateOjbects();
		GM.GetDisplayMessageToUser().DisplayMessage(Localization.Get(this.messageOnComplete, base.gameObject.name), Utils.MESSAGESTYLE.QUESTITEMREQUIRED, this.messageOnCompleteDisplayTime);
	}

	private void Update()
	{
		if (this.canCheckPuzzle && this.checkPuzzleOnUpdateRoutine)
		{
			if (!this.isPuzzleComplete)
			{
				this.CheckPuzzle();
			}
			this.canCheckPuzzle = false;
			// Coroutines cannot start on an inactive object; canCheckPuzzle then stays false until
			// OnEnable resets it.
			if (base.gameObject.activeSelf)
			{
				base.StartCoroutine(this.ResetCanCheckPuzzle());
			}
		}
	}
}
