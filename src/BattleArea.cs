/*
 * Empty component offered in the Lurk component menu; it declares no members.
 */
using UnityEngine;

[AddComponentMenu ("Lurk/Battle Area")]
public class BattleArea : MonoBehaviour {
}
