// Stand-in for the Unity engine (UnityEngine): animation, sound, colliders and the things drawn.
// Nothing is drawn or heard: each holds what is set on it, and clips and sounds run for their length.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	/// <summary>Missing art is a blank clip: a name, a length and a wrap mode.</summary>
	public class AnimationClip : Object
	{
		public float length = 1;
		public WrapMode wrapMode = WrapMode.Default;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1, time;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip.length; } }
		internal AnimationState Copy() { return new AnimationState { name = name, clip = clip, speed = speed, wrapMode = wrapMode }; }
	}

	public class Animation : Behaviour
	{
		[NonSerialized] List<AnimationState> states = new List<AnimationState>();
		[NonSerialized] List<AnimationState> queue = new List<AnimationState>();
		public AnimationClip clip;

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode });
			if (this.clip == null) this.clip = clip;
		}
		internal void CopyFrom(Animation src) { foreach (AnimationState s in src.states) states.Add(s.Copy()); }

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public bool isPlaying { get { return states.Exists(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		AnimationState Get(string name)
		{
			AnimationState s = this[name];
			if (s == null) Debug.Log("The animation state " + name + " could not be played because it couldn't be found!");
			return s;
		}

		public bool Play() { return clip != null && Play(states.Find(s => s.clip == clip).name); }
		public bool Play(string name)
		{
			AnimationState s = Get(name);
			if (s == null) return false;
			foreach (AnimationState o in states) if (o != s) { o.enabled = false; o.time = 0; }
			queue.Clear();
			s.enabled = true;	// a stopped state is at 0 unless the script set its time (e.g. the end, to play backwards)
			return true;
		}
		public void CrossFade(string name) { Play(name); }
		/// <summary>
		/// Both CrossFade forms switch to the clip at once and drop the fade time; Unity blends
		/// over the fade length, 0.3 s when none is given.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }

		public AnimationState PlayQueued(string name)
		{
			AnimationState s = Get(name);
			if (s == null) return null;
			if (!isPlaying) Play(name); else queue.Add(s);
			return s;
		}
		public AnimationState CrossFadeQueued(string name) { return PlayQueued(name); }
		public AnimationState CrossFadeQueued(string name, float fadeLength) { return PlayQueued(name); }

		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } queue.Clear(); }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }

		/// <summary>Plays the clips on for the frame's (scaled) time; an ended clip lets the queue go on.</summary>
		internal void Advance(float dt)
		{
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode == WrapMode.Default ? s.clip.wrapMode : s.wrapMode;
				if (w == WrapMode.Loop) continue;
				if (s.time >= s.length || s.time < 0) { s.enabled = false; s.time = 0; }
			}
			if (!isPlaying && queue.Count > 0)
			{
				AnimationState next = queue[0];
				queue.RemoveAt(0);
				next.enabled = true; next.time = 0;
			}
		}
	}

	public class Animator : Behaviour
	{
		[NonSerialized] Dictionary<string, int> ints = new Dictionary<string, int>();
		[NonSerialized] HashSet<string> triggers = new HashSet<string>();
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
		public void SetTrigger(string name) { triggers.Add(name); }
		/// <summary>
		/// Here GetBool only tells whether SetTrigger was ever called for the name, and the trigger
		/// is never cleared. In Unity, a trigger resets once a transition consumes it, and GetBool
		/// reads bool parameters, not triggers.
		/// </summary>
		public bool GetBool(string name) { return triggers.Contains(name); }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public int timeSamples;
		bool playing;
		float startedAt;
		public bool isPlaying { get { return playing && (loop || clip == null || clip.length <= 0 || Time.time - startedAt < clip.length); } }
		public void Play() { playing = true; startedAt = Time.time; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { shots.Add(clip); }
		/// <summary>Host: the clips given to PlayOneShot, oldest first (nothing is heard).</summary>
		[NonSerialized] public readonly List<AudioClip> shots = new List<AudioClip>();
	}

	/// <summary>A plain collider: a unit box, or the BoxCollider's, scaled by its object.</summary>
	public class Collider : Component
	{
		static int ids;
		[NonSerialized] internal readonly int id = ++ids;
		bool isEnabled = true;
		public bool isTrigger;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }

		void WorldBox(out Vector3 c, out Vector3 e)
		{
			Transform t = transform;
			Quaternion r = t.rotation;
			Vector3 s = t.lossyScale;
			c = t.position + r * Vector3.Scale(Center, s);
			Vector3 h = Vector3.Scale(Size, s) / 2;
			Vector3 ax = r * new Vector3(h.x, 0, 0), ay = r * new Vector3(0, h.y, 0), az = r * new Vector3(0, 0, h.z);
			e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
		}

		internal bool Overlaps(Collider o)
		{
			Vector3 c1, e1, c2, e2;
			WorldBox(out c1, out e1);
			o.WorldBox(out c2, out e2);
			// Rotated boxes are tested through the axis-aligned boxes that enclose them, so they
			// can overlap here where Unity's exact test would find a gap.
			return Math.Abs(c1.x - c2.x) <= e1.x + e2.x && Math.Abs(c1.y - c2.y) <= e1.y + e2.y && Math.Abs(c1.z - c2.z) <= e1.z + e2.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
		public Rect pixelRect;
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public static class GUI
	{
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : MonoBehaviour
	{
		float fill = 1;
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}
}
