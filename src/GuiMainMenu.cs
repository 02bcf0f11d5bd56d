/*
 * A component that only holds one GameObject reference, set elsewhere.
 */
using UnityEngine;

public class GuiMainMenu : MonoBehaviour
{
	public GameObject btnUnlockFullVersion;
}
