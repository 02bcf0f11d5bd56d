/*
 * Declares an empty component listed under the Dungeon Lurk component menu.
 */
using UnityEngine;

[AddComponentMenu("Dungeon Lurk/Enemy Spawner")]
public class EnemySpawner : MonoBehaviour {
}
