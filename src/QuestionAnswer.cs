/*
 * Plain serializable data with no behaviour: a choice label, two key requirements with ids, and
 * six GameObject arrays grouped by enable and disable.
 */
using UnityEngine;

[System.Serializable]
public class QuestionAnswer {
	public bool requireKeyEnable;
	public bool requireKeyDisable;
	public int keyIdEnable;
	public int keyIdDisable;
	
	public GameObject[] resultEnable;
	public GameObject[] resultEnableHasNoKey_Enable;
	public GameObject[] resultEnableHasNoKey_Disable;
	
	
	public GameObject[] resultDisable;
	public GameObject[] resultDisableHasNoKey_Enable;
	public GameObject[] resultDisableHasNoKey_Disable;
	
	public string strChoice = "Choice";
}
