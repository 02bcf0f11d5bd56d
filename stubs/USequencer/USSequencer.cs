// Stand-in for uSequencer's USSequencer: a sequence that plays for Duration seconds of game time, then stops.
using UnityEngine;

namespace WellFired
{
	public class USSequencer : MonoBehaviour
	{
		public float Duration = 10f;

		bool playing;
		float runningTime;

		public bool IsPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		// Stopping rewinds: the next Play starts from the beginning.
		public void Stop()
		{
			playing = false;
			runningTime = 0f;
		}

		void Update()
		{
			if (!playing)
				return;
			runningTime += Time.deltaTime;
			if (runningTime >= Duration)
				Stop();
		}
	}
}
