using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A fixed set of copies of one original, handed out and taken back instead of made and destroyed.
/// </summary>
public class PoolingSystem<T> where T : Object
{
	private List<T> elements = new List<T>();
	private List<T> free = new List<T>();

	/// <summary>
	/// Makes count inactive copies of original.
	/// </summary>
	public PoolingSystem(T original, int count) {
		for (int i = 0; i < count; i++) {
			T element = (T)Object.Instantiate(original);
			SetActive(element, false);
			elements.Add(element);
			free.Add(element);
		}
	}

	/// <summary>
	/// A free copy, made active; null when every copy is out.
	/// </summary>
	public T GetElement() {
		if (free.Count == 0)
			return default(T);
		T element = free[0];
		free.RemoveAt(0);
		SetActive(element, true);
		return element;
	}

	/// <summary>
	/// Takes a copy of this pool back so it can be handed out again.
	/// </summary>
	public void ReleaseElement(T element, bool deactivate) {
		if (elements.Contains(element) && !free.Contains(element))
			free.Add(element);
		if (deactivate)
			SetActive(element, false);
	}

	private static void SetActive(T element, bool state) {
		GameObject go = element as GameObject;
		if (go != null)
			go.SetActive(state);
	}
}
