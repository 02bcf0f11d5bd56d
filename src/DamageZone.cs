/*
 * Empty Damage Zone component in the Lurk menu, with no fields or methods.
 */
using UnityEngine;

[AddComponentMenu ("Lurk/Damage Zone")]
public class DamageZone : MonoBehaviour
{
}
