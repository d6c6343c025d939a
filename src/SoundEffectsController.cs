using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SoundEffectsController : MonoBehaviour {
	
	/** Controls all of the sound effects in the game **/
	public class SoundEffect
	{
		private GameObject Sound;
		public bool IsPersistant;
		public bool IsSingle;
		public bool IsPaused;

		/// <summary>
		/// -1 means loop forever. Any other value, including counts above zero, plays once without
		/// looping.
		/// </summary>
		public int LoopCount;

		private bool isBackgroundMusic = false;
		private float adjustedVolume = 1f;

		public SoundEffect(GameObject sound)
		{
			/// Create a sound that will be controlled by this component
			Sound = sound;
		}

		public void Play()
		{
			/// Play the sound
			if(LoopCount == -1)
			{
				Sound.audio.loop = true;
			}
			else
			{
				Sound.audio.loop = false;
			}

			if(isBackgroundMusic)
			{
				Sound.audio.volume = GameManager.Instance.State.VolumeMusic * adjustedVolume;
			}
			else
			{
				Sound.audio.volume = GameManager.Instance.State.VolumeSoundFx * adjustedVolume;
			}

			// With IsSingle set, a sound that is already playing is left alone rather than
			// restarted.
			if(!IsSingle || (IsSingle && !Sound.audio.isPlaying))
			{
				Sound.audio.Play();
				IsPaused = false;
			}
		}

		public void Play(bool isPersistant)
		{
			/// Play the sound and carry over through a scene change
			this.IsPersistant = isPersistant;
			Play();
		}

		public void Play(bool isPersistant, int loopCount)
		{
			/// Play the sound carry over through a scene change, and loop a specifed amount of times (-1 for infinite looping)
			this.IsPersistant = isPersistant;
			this.LoopCount = loopCount;

			Play();
		}

		public void Play(bool isPersistant, int loopCount, bool isSingle)
		{
			/// Play the sound carry over through a scene change, while looping a specifed amount of times (-1 for infinite looping). Do not play if audio is already playing
			this.IsSingle = isSingle;
			Play(isPersistant, loopCount);
		}

		public void Play(bool isPersistant, int loopCount, bool isSingle, float delay)
		{
			/// Play the sound carry over through a scene change, while looping a specifed amount of times (-1 for infinite looping). Do not play if audio is already playing
			this.IsPersistant = isPersistant;
			this.LoopCount = loopCount;
			this.IsSingle = isSingle;

			if(LoopCount == -1)
			{
				Sound.audio.loop = true;
			}
			else
			{
				Sound.audio.loop = false;
			}

			if(isBackgroundMusic)
			{
				Sound.audio.volume = GameManager.Instance.State.VolumeMusic * adjustedVolume;
			}
			else
			{
				Sound.audio.volume = GameManager.Instance.State.VolumeSoundFx * adjustedVolume;
			}

			if(!IsSingle || (IsSingle && !Sound.audio.isPlaying))
			{
				// IsPaused is left unchanged on this delayed path.
				Sound.audio.PlayDelayed(delay);
			}
		}

		public void PlayAsBackgroundMusic()
		{
			/// Play the sound as music, looping infinitely and always playing persistantly
			if(!this.IsPlaying)
			{
				// The paused path only flags the sound as music and calls audio Play directly, so
				// loop, volume and IsPaused keep their earlier values.
				if(IsPaused)
				{
					Debug.Log ("Resuming background music " + Name);
					isBackgroundMusic = true;
					Sound.audio.Play ();
				}
				else
				{
					Debug.Log ("Playing background music " + Name);
					isBackgroundMusic = true;
					// Music is always persistent and loops forever.
					Play (true, -1);
				}
			}
		}

		public void Pause()
		{
			/// Pause the sound, will not stop it completely, and resume it when played
			IsPaused = true;
			Sound.audio.Pause();
		}

		public void Stop()
		{
			/// Stop the sound
			Debug.Log ("Stopping audio " + Name);
			Sound.audio.Stop();
			// Resetting LoopCount to 0 means a later plain Play() will not loop.
			this.IsPersistant = false;
			this.LoopCount = 0;
		}

		public string Name
		{
			get { return Sound.name; }
		}

		public bool IsPlaying
		{
			get { return Sound.audio.isPlaying; }
		}

		public bool IsBackgroundMusic
		{
			get { return isBackgroundMusic; }
		}

		public void SetVolume(float volume)
		{
			Sound.audio.volume = volume;
		}

		public void DuckVolume(float amount)
		{
			// The amount is a multiplier. For example, 0.1 with a settings volume of 0.8 gives
			// 0.08.
			adjustedVolume = amount;

			// This takes effect at once only while playing. Otherwise the multiplier is applied at
			// the next Play.
			UpdateVolume();
		}

		public void UnduckVolume()
		{
			adjustedVolume = 1f;

			// This restores the settings volume even when the sound is not playing, unlike
			// UpdateVolume.
			if(isBackgroundMusic)
			{
				Sound.audio.volume = GameManager.Instance.State.VolumeMusic;
			}
			else
			{
				Sound.audio.volume = GameManager.Instance.State.VolumeSoundFx;
			}
		}

		public void UpdateVolume()
		{
			if(this.IsPlaying)
			{
				if(isBackgroundMusic)
				{
					Sound.audio.volume = GameManager.Instance.State.VolumeMusic * adjustedVolume;
				}
				else
				{
					Sound.audio.volume = GameManager.Instance.State.VolumeSoundFx * adjustedVolume;
				}
			}
		}
	}
	
	private List<SoundEffect> SoundEffects;
	private SoundEffect BackgroundMusic;

	/// <summary>
	/// Multiplier applied to every other sound during PlayWithDuckedAudio.
	/// </summary>
	private const float DUCK_AMOUNT = 0.1f;

	void Start () {
		/// Initialize object, seek all sounds that are children
		SoundEffects = new List<SoundEffect>();

		// Each direct child becomes one effect, looked up by its GameObject name. Names must be
		// unique because every lookup uses Single.
		for(int i = 0; i < gameObject.transform.childCount; i++)
		{
			SoundEffects.Add(new SoundEffect(gameObject.transform.GetChild(i).gameObject));
		}
	}
	
	void Update () {
	
	}

	/// Methods for playing a sound
	public void Play(string sound)
	{
		/// Play a single sound
		try
		{
			// Single throws if zero or several children have this name. Only this method and
			// PlayUISound catch that.
			SoundEffects.Single(s => s.Name == sound).Play();
		}
		catch
		{
			Debug.LogError ("Exception trying to play sound: " + sound + ". Verify the sound is listed under SoundEffects");
		}
	}

	public void Play(string sound, bool isLooping)
	{
		/// Play a single sound with an infinite or single loop
		if(isLooping)
		{
			SoundEffects.Single(s => s.Name == sound).Play(false, -1);
		}
		else
		{
			Play (sound);
		}
	}

	public void Play(string sound, bool isLooping, bool isSingle)
	{
		/// Play a single sound with an infinite or single loop, do no play if same sound is already playing
		SoundEffects.Single(s => s.Name == sound).Play(false, isLooping ? -1 : 0, true);
	}

	public void Play(string sound, bool isLooping, bool isSingle, float delay)
	{
		/// Play a single sound with an infinite or single loop, do no play if same sound is already playing

		SoundEffects.Single(s => s.Name == sound).Play(false, isLooping ? -1 : 0, true, delay);
	}

	public void Play(string sound, bool isLooping, bool isSingle, float delay, float adjustedVolume)
	{
		/// Play a single sound with an infinite or single loop, do no play if same sound is already playing
		
		SoundEffects.Single(s => s.Name == sound).Play(false, isLooping ? -1 : 0, true, delay);
		SoundEffects.Single(s => s.Name == sound).DuckVolume(adjustedVolume);
	}

	public void Pause(string sound)
	{
		/// Pause an audio source
		SoundEffect effect = SoundEffects.Single(s => s.Name == sound);

		effect.Pause();
	}

	public void Resume(string sound)
	{
		/// Resume a paused audio source
		SoundEffect effect = SoundEffects.Single(s => s.Name == sound);

		if(effect.IsPaused)
		{
			effect.Play();
		}
	}

	public void PlayBackgroundMusic(string sound)
	{
		/// Play or resume music
		Debug.Log ("Current music: " + ((BackgroundMusic != null) ? BackgroundMusic.Name : "(none)") + "; New music: " + sound);

		if(BackgroundMusic != null)
		{
			if(BackgroundMusic.Name != sound)
			{
				// Switching tracks stops the old one and clears its persistence and loop count.
				BackgroundMusic.Stop();
			}

			if(BackgroundMusic.Name != sound || (BackgroundMusic.Name == sound && !BackgroundMusic.IsPlaying))
			{
				BackgroundMusic = SoundEffects.Single(s => s.Name == sound);
				BackgroundMusic.PlayAsBackgroundMusic();
			}

			if(BackgroundMusic.Name.Equals(sound) && !BackgroundMusic.IsPlaying)
			{
				/// Resume the music
				BackgroundMusic.PlayAsBackgroundMusic();
			}
		}
		else
		{
			/// First time playing background music.
			BackgroundMusic = SoundEffects.Single(s => s.Name == sound);
			BackgroundMusic.PlayAsBackgroundMusic();
		}
	}

	public void Stop(string sound)
	{
		if(SoundEffects != null)
		{
			SoundEffects.Single(s => s.Name == sound).Stop();
		}
	}

	public bool IsPlaying(string sound)
	{
		return SoundEffects.Single(s => s.Name == sound).IsPlaying;
	}

	public void StopBackgroundMusic()
	{
		if(BackgroundMusic != null)
		{
			// This pauses rather than stops, so ResumeBackgroundMusic continues the same track.
			BackgroundMusic.Pause ();
		}
	}

	public void ResumeBackgroundMusic()
	{
		if(BackgroundMusic != null)
		{
			BackgroundMusic.PlayAsBackgroundMusic ();
		}
	}

	public void PlayUISound(string sound)
	{
		/// Play UI sound
		try
		{
			SoundEffects.Single(s => s.Name == sound).Play(true);
		}
		catch
		{
			Debug.LogError ("Exception trying to play sound: " + sound + ". Verify the sound is listed under SoundEffects");
		}
	}

	public void PlayWithDuckedAudio(string sound)
	{
		// Every sound except the requested one is ducked, background music included. UnduckAudio
		// restores all of them.
		foreach(SoundEffect effect in SoundEffects.Where(s => s.Name != sound))
		{
			effect.DuckVolume(DUCK_AMOUNT);
		}
		
		Play(sound);
	}

	public void DuckAudio(string sound, float volume)
	{
		SoundEffects.Single(s => s.Name == sound).DuckVolume(volume);
	}

	public void UnduckAudio()
	{
		foreach(SoundEffect effect in SoundEffects)
		{
			effect.UnduckVolume();
		}
	}

	public void ChangeScene()
	{
           // Stop all sounds besides the background music
            foreach (SoundEffect effect in SoundEffects)
            {
                // Persistent sounds and background music survive the scene change.
                if (effect.IsPlaying && !effect.IsPersistant && !effect.IsBackgroundMusic)
                {
                    effect.Stop();
                }
            }
	}

	public void UpdateVolumes()
	{
		/// Changes the volume of all sound effects, call after changing settings
		for(int i = 0; i < SoundEffects.Count; i++)
		{
			// Only sounds that are playing change now. The others pick up the new volume when they
			// next play.
			SoundEffects[i].UpdateVolume();
		}
	}
}
