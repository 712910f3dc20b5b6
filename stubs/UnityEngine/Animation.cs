// Stand-in for the Unity engine: Animation (named clips played in time), AnimationClip, AnimationState, Animator.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		// Seconds; the host may set it for the clips it makes.
		public float length { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
	}

	// Time runs with Time.time while playing (by speed, which may be negative); past either end a
	// non-looping state stops and rewinds to 0, as in Unity.
	public class AnimationState
	{
		float baseTime, baseClock, spd = 1f;
		bool playing;

		internal AnimationState(string name, AnimationClip clip) { this.name = name; this.clip = clip; }
		public string name { get; }
		public AnimationClip clip { get; }
		public float length => clip.length;
		public WrapMode wrapMode { get; set; }
		bool Loops => wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || (wrapMode == WrapMode.Default && (clip.wrapMode == WrapMode.Loop || clip.wrapMode == WrapMode.PingPong));

		float Raw => playing ? baseTime + (Time.time - baseClock) * spd : baseTime;
		void Rebase() { baseTime = Raw; baseClock = Time.time; }

		internal bool Playing
		{
			get
			{
				if (playing && !Loops && wrapMode != WrapMode.ClampForever && (Raw > length || Raw < 0f))
				{
					playing = false;
					baseTime = 0f;
				}
				return playing;
			}
		}
		public bool enabled { get => Playing; set { if (value == playing) return; Rebase(); playing = value; baseClock = Time.time; } }
		public float time
		{
			get { bool p = Playing; float t = Raw; return Loops && length > 0 ? ((t % length) + length) % length : (p ? Mathf.Clamp(t, 0f, length) : t); }
			set { baseTime = value; baseClock = Time.time; }
		}
		public float normalizedTime { get => length > 0 ? time / length : 0f; set => time = value * length; }
		public float speed { get => spd; set { Rebase(); spd = value; } }
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public class Animation : Behaviour, IEnumerable<AnimationState>
	{
		Dictionary<string, AnimationState> own = new Dictionary<string, AnimationState>();
		int owner;
		// Instantiate copies fields by reference; a copy takes its own states on first use.
		Dictionary<string, AnimationState> states
		{
			get
			{
				if (owner == GetInstanceID()) return own;
				var copy = new Dictionary<string, AnimationState>();
				foreach (var kv in own) copy[kv.Key] = kv.Value.Copy();
				owner = GetInstanceID();
				return own = copy;
			}
		}
		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState(newName, clip); }
		public void RemoveClip(string clipName) { states.Remove(clipName); }
		public int GetClipCount() => states.Count;

		// A clip the scene would hold: made on first use with the default length when the host added none.
		AnimationState State(string name)
		{
			if (!states.TryGetValue(name, out AnimationState s))
				states[name] = s = new AnimationState(name, new AnimationClip { name = name });
			return s;
		}
		public AnimationState this[string name] => State(name);
		public AnimationClip GetClip(string name) => State(name).clip;

		public bool Play() => clip != null ? Play(clip.name) : states.Count > 0 && Play(new List<string>(states.Keys)[0]);
		public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
		{
			AnimationState s = State(animation);
			foreach (AnimationState o in states.Values) if (o != s) o.enabled = false;
			s.enabled = true;
			return true;
		}
		public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { if (states.TryGetValue(name, out AnimationState s)) { s.enabled = false; s.time = 0f; } }
		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.Playing) return true; return false; } }
		public bool IsPlaying(string name) => states.TryGetValue(name, out AnimationState s) && s.Playing;
		public IEnumerator<AnimationState> GetEnumerator() => states.Values.GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	// Keeps its parameters; GetBool/GetInteger/GetFloat/GetTrigger let the host read them.
	public class Animator : Behaviour
	{
		Dictionary<string, object> own = new Dictionary<string, object>();
		int owner;
		// Instantiate copies fields by reference; a copy takes its own parameters on first use.
		Dictionary<string, object> values
		{
			get
			{
				if (owner != GetInstanceID()) { own = new Dictionary<string, object>(own); owner = GetInstanceID(); }
				return own;
			}
		}
		// Triggers are kept under their own key so a parameter name can't mix kinds.
		static string T(string name) => "\u0001" + name;

		public float speed { get; set; } = 1f;
		public void SetBool(string name, bool value) { values[name] = value; }
		public bool GetBool(string name) => values.TryGetValue(name, out object v) && v is bool b && b;
		public void SetInteger(string name, int value) { values[name] = value; }
		public int GetInteger(string name) => values.TryGetValue(name, out object v) && v is int i ? i : 0;
		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) => values.TryGetValue(name, out object v) && v is float f ? f : 0f;
		public void SetTrigger(string name) { values[T(name)] = true; }
		public void ResetTrigger(string name) { values.Remove(T(name)); }
		public bool GetTrigger(string name) => values.ContainsKey(T(name));
	}
}
