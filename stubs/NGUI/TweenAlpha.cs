// Stand-in for NGUI's TweenAlpha: once enabled, moves value from `from` to `to` over `duration` seconds, then disables itself.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;
	public float value;

	float elapsed;

	void OnEnable()
	{
		elapsed = 0f;
		Apply(from);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		bool done = elapsed >= duration;
		Apply(done ? to : Mathf.Lerp(from, to, elapsed / duration));
		if (done)
			enabled = false;
	}

	// The alpha also reaches a label on the same object.
	void Apply(float alpha)
	{
		value = alpha;
		UILabel label = GetComponent<UILabel>();
		if (label != null)
		{
			Color c = label.color;
			c.a = alpha;
			label.color = c;
		}
	}
}
