using UnityEngine;

/// <summary>
/// One T for the whole game: the scene's T, else a new persistent object holding one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance {
		get {
			// A destroyed instance equals null, so it is looked up again.
			if (_instance == null) {
				// Also finds a T whose Awake is still running inside the AddComponent below.
				_instance = (T)FindObjectOfType(typeof(T));
				if (_instance == null) {
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<T>();
				}
			}
			return _instance;
		}
	}
}
