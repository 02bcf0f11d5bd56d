/*
 * Builds one object pool per GONAME entry, one entry per frame from Update, showing progress on a
 * slider and two labels. The frame after the last pool is built hides that UI and sets isLoaded,
 * and Update stops loading. GetPooledList hands the pools to callers and is only useful once
 * isLoaded is true.
 */
using System;
using UnityEngine;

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

	/// <summary>
	/// Any unmatched name falls back to the coin pool; before loading builds a pool its field is
	/// still unset.
	/// </summary>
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
		return this.poolCoins;
	}

	private void Awake()
	{
		// Counts the enum names, two here, so adding a GONAME value extends the loading steps.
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
		string loadingText = "Loading ";
		if (this.curObject == (int)PoolingHandler.GONAME.COIN)
		{
			this.poolCoins = new PoolingSystem<GameObject>(this.goCoin, this.spawnCountCoin);
			loadingText = loadingText + "Coins";
		}
		else if (this.curObject == (int)PoolingHandler.GONAME.EXTRALIFE)
		{
			this.poolExtraLife = new PoolingSystem<GameObject>(this.goExtraLife, this.spawnCountExtraLife);
			loadingText = loadingText + "Extra Lives";
		}
		this.lblLoadingText.text = loadingText;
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
			// With two entries, curObject 0 shows 00% and 1 shows 50%; the third call, at
			// curObject 2, hides the UI instead.
			float progress = (float)this.curObject / this.numberOfObjects;
			this.lblPercentComplete.text = (progress * 100f).ToString("00") + "%";
			this.sliderLoadingObjects.value = progress;
		}
		this.curObject++;
	}

	public enum GONAME
	{
		COIN,
		EXTRALIFE
	}
}
