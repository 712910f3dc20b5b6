// Stand-in for the Unity engine: AudioClip, AudioSource (plays for its clip's length) and AudioListener.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		// Seconds; the host may set it for the clips it makes.
		public float length { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		float startTime, pausedAt = -1f;
		bool playing;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;

		float Duration => clip == null ? 0f : clip.length / Math.Max(Math.Abs(pitch), 1e-3f);
		public float time => playing ? (loop && Duration > 0 ? (Time.time - startTime) % Duration : Math.Min(Time.time - startTime, Duration)) : Math.Max(pausedAt, 0f);

		public bool isPlaying
		{
			get
			{
				if (playing && !loop && Time.time - startTime >= Duration) playing = false;
				return playing;
			}
		}

		public void Play() { if (clip == null) return; startTime = Time.time; pausedAt = -1f; playing = true; }
		/// <summary>
		/// Ignores the delay; Unity first waits that many samples.
		/// </summary>
		public void Play(ulong delay) => Play();
		/// <summary>
		/// Both PlayOneShot overloads do nothing here; Unity plays the given clip once on this
		/// source.
		/// </summary>
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volumeScale) { }
		public void Pause() { if (!isPlaying) return; pausedAt = Time.time - startTime; playing = false; }
		public void UnPause() { if (playing || pausedAt < 0f) return; startTime = Time.time - pausedAt; pausedAt = -1f; playing = true; }
		public void Stop() { playing = false; pausedAt = -1f; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
