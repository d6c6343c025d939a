// Stand-in for the Unity engine (not rebuilt): AudioSource and AudioClip, keeping play state over time (no sound is played)
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		float len;
		public float length { get { return len; } }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { objName = name, len = frequency > 0 ? (float)lengthSamples / frequency : 0f };
		}
	}

	// Plays in unscaled time; a non-looping clip stops when its length has elapsed.
	public class AudioSource : Behaviour
	{
		bool playing, paused;
		float startedAt, pausedAt;

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		static float Now { get { return Time.realtimeSinceStartup; } }

		public bool isPlaying
		{
			get
			{
				if (playing && !paused && !loop && (clip == null || Now - startedAt >= clip.length)) playing = false;
				return playing && !paused;
			}
		}

		public float time
		{
			get { float t = (paused ? pausedAt : Now) - startedAt; return playing && t > 0f ? (clip != null && clip.length > 0f ? t % clip.length : 0f) : 0f; }
			set { startedAt = (paused ? pausedAt : Now) - value; }
		}

		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay)
		{
			if (clip == null) return;
			playing = true;
			paused = false;
			startedAt = Now + delay;
		}
		public void Pause()
		{
			if (!playing || paused) return;
			paused = true;
			pausedAt = Now;
		}
		public void Stop() { playing = paused = false; }
	}
}
