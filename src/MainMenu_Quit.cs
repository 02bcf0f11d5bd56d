/*
 * Plays a randomly chosen quit clip and closes the application once it ends; PressBack instead
 * hides the quit panel and shows the back and play panels again.
 */
using UnityEngine;
using System.Collections;

public class MainMenu_Quit : MonoBehaviour 
{
	public GameObject pnlPlay;
	public GameObject pnlQuit;
	public GameObject pnlBack;
	public AudioClip[] quitClips;
	
	public void PressQuit ()
	{
		// Integer Random.Range excludes its upper bound, so the index is always valid, but an
		// empty quitClips array throws on the next line.
		int randNum = Random.Range(0, quitClips.Length);
		audio.clip = quitClips[randNum];
		audio.Play();
		StartCoroutine(QuitGame(audio.clip.length));
	}

	IEnumerator QuitGame(float Time)
	{
		yield return new WaitForSeconds(Time);
		
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			Debug.Log ("Cannot quit debug mode, press stop instead");
		}

		if (Application.platform == RuntimePlatform.WindowsWebPlayer)
		{
			Debug.Log ("Cannot quit web player");
		}

		Application.Quit();
	}

	public void PressBack()
	{
		pnlQuit.SetActive(false);
		pnlBack.SetActive(true);
		pnlPlay.SetActive(true);
	}
}
