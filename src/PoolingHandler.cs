using System;
using UnityEngine;

/// <summary>
/// Builds one pool per Update frame so the loading bar can redraw between steps.
/// </summary>
public class PoolingHandler : MonoBehaviour
{
	public PoolingSystem<GameObject> poolCoins;

	public PoolingSystem<GameObject> poolExtraLife;

	public GameObject goCoin;

	public GameObject goExtraLife;

	public int spawnCountCoin = 100;

	public int spawnCountExtraLife = 20;

	private bool isLoading = true;

	public UISlider sliderLoadingObjects;

	public UILabel lblLoadingText;

	public UILabel lblPercentComplete;

	private int curObject;

	public bool isLoaded;

	private int numberOfObjects;

	public PoolingHandler()
	{
	}

	public PoolingSystem<GameObject> GetPooledList(PoolingHandler.GONAME gName)
	{
		if (gName == PoolingHandler.GONAME.COIN)
		{
			return this.poolCoins;
		}
		if (gName == PoolingHandler.GONAME.EXTRALIFE)
		{
			return this.poolExtraLife;
		}
		// Any other name falls back to the coin pool.
		return this.poolCoins;
	}

	private void Awake()
	{
		// The step count equals the number of GONAME entries, so each new entry needs its own
		// branch in LoadGameObjects.
		this.numberOfObjects = Enum.GetNames(typeof(PoolingHandler.GONAME)).Length;
		this.sliderLoadingObjects.gameObject.SetActive(true);
	}

	private void Update()
	{
		if (this.isLoading)
		{
			this.LoadGameObjects();
		}
	}

	public void LoadGameObjects()
	{
		string str = "Loading ";
		int num = this.curObject;
		if (num == 0)
		{
			this.poolCoins = new PoolingSystem<GameObject>(this.goCoin, this.spawnCountCoin);
			str = string.Concat(str, "Coins");
		}
		else if (num == 1)
		{
			this.poolExtraLife = new PoolingSystem<GameObject>(this.goExtraLife, this.spawnCountExtraLife);
			str = string.Concat(str, "Extra Lives");
		}
		this.lblLoadingText.text = str;
		// One extra frame after the last pool hides the UI and sets isLoaded; two entries take
		// three frames.
		if (this.curObject >= this.numberOfObjects)
		{
			this.sliderLoadingObjects.gameObject.SetActive(false);
			this.lblLoadingText.gameObject.SetActive(false);
			this.lblPercentComplete.gameObject.SetActive(false);
			this.isLoading = false;
			this.isLoaded = true;
		}
		else
		{
			// Progress before this step, e.g. 1 of 2 shows "50%".
			float single = (float)this.curObject / (float)this.numberOfObjects;
			this.lblPercentComplete.text = (single * 100f).ToString("00") + "%";
			this.sliderLoadingObjects.value = single;
		}
		this.curObject++;
	}

	public enum GONAME
	{
		COIN,
		EXTRALIFE
	}
}
