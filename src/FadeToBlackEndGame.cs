/*
 * When the player enters the trigger, shows the loading label and enables the alpha tween.
 */
using UnityEngine;

public class FadeToBlackEndGame : MonoBehaviour {

	public TweenAlpha 	tweenAlpha;
	public GameObject 	lblLoading;

	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			lblLoading.SetActive(true);
			tweenAlpha.enabled = true;
		}
	}
}
