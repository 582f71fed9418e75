// Stand-in for the Unity engine (UnityEngine): the host's frame loop. Engine is the only type here
// that is not the engine's own API: a host (the example, the tests) steps frames with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<long, Collider[]> contacts = new Dictionary<long, Collider[]>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static int frameCount;
		internal static bool unloadPending;
		/// <summary>Exceptions thrown by scripts: logged, and the frame goes on, as in the engine.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		/// <summary>Addresses passed to Application.OpenURL.</summary>
		public static readonly List<string> openedUrls = new List<string>();

		/// <summary>Clears the scene, time, input and the prefs store: a fresh process.</summary>
		public static void Reset()
		{
			objects.Clear(); pendingDestroys.Clear(); routines.Clear(); contacts.Clear(); loads.Clear();
			errors.Clear(); openedUrls.Clear(); frameCount = 0; unloadPending = false;
			Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Application.loadedLevelName = "";
			RenderSettings.fog = false; Screen.width = 1920; Screen.height = 1080;
			Screen.orientation = ScreenOrientation.Unknown; Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		/// <summary>Runs frames of the given length until the game time (unscaled) has passed.</summary>
		public static void Run(float seconds, float frame = 1f / 30)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frame) Step(frame);
		}

		/// <summary>One frame: Start, Update, animation, triggers, coroutines, OnGUI, destroys.</summary>
		public static void Step(float frame = 1f / 30)
		{
			frameCount++;
			Time.Advance(frame);
			Input.BeginFrame();
			foreach (AsyncOperation op in loads.ToArray()) op.Tick();
			foreach (MonoBehaviour b in Behaviours()) if (b.on && !b.started && !b.destroyed) { b.started = true; Send(b, "Start"); }
			// Unity runs the physics step, and with it the trigger messages, before Update, and it
			// also sends FixedUpdate and LateUpdate. Here triggers come after Update and animation
			// in the same frame, and those two messages are never sent.
			foreach (MonoBehaviour b in Behaviours()) if (b.on && b.started && !b.destroyed) Send(b, "Update");
			foreach (Animation a in Live<Animation>()) if (a.enabled) a.Advance(Time.deltaTime);
			Triggers();
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && c.Ready()) c.Advance();
			foreach (MonoBehaviour b in Behaviours()) if (b.on && b.started && !b.destroyed) Send(b, "OnGUI");
			foreach (KeyValuePair<Object, float> d in pendingDestroys.ToArray())
				if (d.Value <= Time.time + 1e-5f) { pendingDestroys.Remove(d); Kill(d.Key); }
			if (unloadPending) UnloadScene();
		}

		static List<T> Live<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) if (c is T && !c.destroyed) list.Add((T)c);
			return list;
		}
		static List<MonoBehaviour> Behaviours() { return Live<MonoBehaviour>(); }

		// ---- messages -------------------------------------------------------------------------
		static MethodInfo Find(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && (mi.GetParameters().Length == args || (m == null && mi.GetParameters().Length == 0))) { m = mi; if (mi.GetParameters().Length == args) break; }
			methods[key] = m;
			return m;
		}

		internal static object Invoke(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m = Find(b.GetType(), name, args.Length);
			if (m == null) return null;
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Fail(e.InnerException); return null; }
		}

		/// <summary>Sends a message by name; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Send(MonoBehaviour b, string name, params object[] args)
		{
			object r = Invoke(b, name, args);
			if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
		}

		internal static void Fail(Exception e)
		{
			errors.Add(e);
			Debug.Log("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- activation -----------------------------------------------------------------------
		internal static void UpdateState(Component c)
		{
			GameObject go = c.gameObject;
			if (c.destroyed || go == null) return;
			MonoBehaviour b = c as MonoBehaviour;
			bool live = go.activeInHierarchy;
			if (live && !c.awoken) { c.awoken = true; if (b != null) Send(b, "Awake"); }
			if (c.destroyed) return;
			bool want = live && (!(c is Behaviour) || ((Behaviour)c).enabled);
			if (want == c.on) return;
			c.on = want;
			if (b == null) return;
			if (want) Send(b, "OnEnable");
			else
			{
				Send(b, "OnDisable");
				if (!live) StopCoroutines(b);
			}
		}

		internal static void Refresh(GameObject go)
		{
			if (go == null || go.destroyed) return;
			foreach (Component c in go.components.ToArray()) UpdateState(c);
			foreach (Transform t in go.transform.children.ToArray()) Refresh(t.gameObject);
		}

		// ---- coroutines -----------------------------------------------------------------------
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(owner, routine);
			owner.coroutines.Add(c);
			routines.Add(c);
			c.Advance();
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in b.coroutines) { c.done = true; routines.Remove(c); }
			b.coroutines.Clear();
		}

		internal static void Finished(Coroutine c) { routines.Remove(c); c.owner.coroutines.Remove(c); }

		// ---- destroy --------------------------------------------------------------------------
		internal static void ScheduleDestroy(Object o, float when) { pendingDestroys.Add(new KeyValuePair<Object, float>(o, when)); }

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
				foreach (Component c in go.components.ToArray()) KillComponent(c);
				go.destroyed = true;
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (o is Transform) Kill(((Component)o).gameObject);
			else if (o is Component) { KillComponent((Component)o); ((Component)o).gameObject.components.Remove((Component)o); }
			else o.destroyed = true;
		}

		static void KillComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (b.on) Send(b, "OnDisable");
				if (b.awoken) Send(b, "OnDestroy");
				StopCoroutines(b);
			}
			c.on = false;
			c.destroyed = true;
		}

		/// <summary>Removes every object of the current scene, as a scene load does.</summary>
		internal static void UnloadScene()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Kill(go);
			pendingDestroys.Clear();
			contacts.Clear();
			unloadPending = false;
		}

		// ---- cloning --------------------------------------------------------------------------
		internal static Object Clone(Object original, Action<Transform> place)
		{
			GameObject src = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(src, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			copy.name = src.name + "(Clone)";
			if (place != null) place(copy.transform);
			Refresh(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.activeSelfFlag = src.activeSelfFlag;
			go.tag = src.tag;
			map[src] = go;
			Transform t = go.transform, s = src.transform;
			map[s] = t;
			t.SetParentLocal(parent);
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			if (s is RectTransform) ((RectTransform)t).rect = ((RectTransform)s).rect;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in s.children) if (!child.destroyed) CopyTree(child.gameObject, t, map);
			return go;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized) continue;
					// Unity copies public and [SerializeField] fields only of types it can
					// serialize. Here a field of any type is copied, and so are the private fields
					// of these engine classes.
					if (!f.IsPublic && f.DeclaringType.Assembly != typeof(Engine).Assembly && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			if (from is Animation) ((Animation)to).CopyFrom((Animation)from);
		}

		/// <summary>
		/// Only Unity objects and arrays of them are remapped. Any other reference, such as a List
		/// or a plain class, is copied as the same instance, so clone and original share it;
		/// Unity's Instantiate gives the clone its own copy of serialized lists and classes.
		/// </summary>
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : v; }
			Array a = v as Array;
			if (a != null && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return v;
		}

		// ---- triggers -------------------------------------------------------------------------
		static void Triggers()
		{
			List<Collider> live = new List<Collider>();
			foreach (Collider c in Live<Collider>()) if (c.enabled) live.Add(c);
			HashSet<long> seen = new HashSet<long>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					// Any pair with at least one trigger gets messages, with no Rigidbody needed;
					// Unity sends trigger messages only when one of the two has a Rigidbody.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					long key = Key(a, b);
					seen.Add(key);
					bool stay = contacts.ContainsKey(key);
					contacts[key] = new[] { a, b };
					Message(a, b, stay ? "OnTriggerStay" : "OnTriggerEnter");
				}
			foreach (KeyValuePair<long, Collider[]> pair in new List<KeyValuePair<long, Collider[]>>(contacts))
				if (!seen.Contains(pair.Key))
				{
					contacts.Remove(pair.Key);
					Collider a = pair.Value[0], b = pair.Value[1];
					if (!a.destroyed && !b.destroyed) Message(a, b, "OnTriggerExit");
				}
		}

		static long Key(Collider a, Collider b)
		{
			long x = a.id, y = b.id;
			return x < y ? (x << 32) | y : (y << 32) | x;
		}

		static void Message(Collider a, Collider b, string name)
		{
			// Messages go only to scripts on each collider's own object; Unity also sends them to
			// the object holding the attached Rigidbody, often a parent.
			foreach (Component c in a.gameObject.components.ToArray()) if (c is MonoBehaviour && !c.destroyed && a.gameObject.activeInHierarchy) Send((MonoBehaviour)c, name, b);
			foreach (Component c in b.gameObject.components.ToArray()) if (c is MonoBehaviour && !c.destroyed && b.gameObject.activeInHierarchy) Send((MonoBehaviour)c, name, a);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		object wait;
		float resumeAt;
		int yieldFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal bool Ready()
		{
			if (owner.destroyed || !owner.gameObject.activeInHierarchy) { done = true; Engine.Finished(this); return false; }
			if (yieldFrame >= Engine.frameCount) return false;
			if (wait is WaitForSeconds) return Time.time + 1e-5f >= resumeAt;
			if (wait is Coroutine) return ((Coroutine)wait).done;
			if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
			return true;
		}

		internal void Advance()
		{
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Engine.Fail(e); moved = false; stack.Clear(); }
				if (!moved)
				{
					if (stack.Count > 0) stack.Pop();
					if (stack.Count == 0) { done = true; Engine.Finished(this); }
					continue;
				}
				wait = top.Current;
				if (wait is IEnumerator) { stack.Push((IEnumerator)wait); continue; }
				if (wait is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)wait).seconds;
				yieldFrame = Engine.frameCount;
				return;
			}
		}
	}
}
