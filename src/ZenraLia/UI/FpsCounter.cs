/*
 * Shows current, average, lowest and highest frame rate in an on-screen label, measuring only in
 * the Windows editor or when showFpsOnAllDevices is set, and otherwise hiding the label on the
 * first Update.
 */
namespace ZenraLia.UI {
using UnityEngine;
	
public class FpsCounter : MonoBehaviour {
	float count;
	float average;
	float highest;
	bool canAverageFPS;
	int countToStartAverageFPS;
	string fps = string.Empty;
	string fpsAvg = string.Empty;
	string fpsLowest = string.Empty;
	string fpsHighest = string.Empty;
	public bool showLabel = true;
	bool showFpsOnAllDevices;
	/// <summary>
	/// Starts above the clamp limit so the first sample always replaces it.
	/// </summary>
	float lowest = 1000;
	
	public void Start ()
	{
	}
	
	public void ToggleLabel() {
		showLabel = !showLabel;
	}

	public void OnGUI ()
	{
		if (this.showLabel) {
			GUI.Label (new Rect (10, 10, 100, 40), "FPS");
			GUI.Label (new Rect (10, 25, 100, 40), this.fps);
			GUI.Label (new Rect (10, 40, 100, 40), this.fpsAvg);
			GUI.Label (new Rect (10, 55, 100, 40), this.fpsLowest);
			GUI.Label (new Rect (10, 70, 100, 40), this.fpsHighest);
		}
	}
	
	private void Update ()
	{
		if (showLabel)
		{
			if (Application.platform == RuntimePlatform.WindowsEditor || showFpsOnAllDevices)
			{
				// Frame rate is clamped to 100: a 0.005-second frame gives 200, shown as 100.
				float f = 1 / Time.deltaTime;
				if(f > 100)
					f = 100;

				this.fps = ((int)f).ToString () + " Current";

				if(canAverageFPS)
				{
					average += f;
					count++;
					fpsAvg = ((int)(average/count)).ToString () + " Average";
					if(f > highest)
						highest = f;
					if(f < lowest)
						lowest = f;

					fpsLowest = ((int)lowest).ToString () + " Lowest";
					fpsHighest = ((int)highest).ToString () + " Highest";
				}
				else
				{
					// Statistics start after a warm-up: the flag is set on the 201st frame and
					// averaging begins the frame after.
					countToStartAverageFPS += 1;
					if(countToStartAverageFPS > 200)
					{
						canAverageFPS = true;
					}
				}
			}
			else
			{
				showLabel = false;
			}
		}
	}
}

}
