// Stand-in for NGUI's widgets UILabel, UISprite, UISlider and UIToggle: the values the scripts set and read.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
	float mValue;

	// A slider's value is a fraction, 0 to 1.
	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}
