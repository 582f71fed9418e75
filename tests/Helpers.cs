// The tests' one shared helper: builds objects and clips as a scene would hold them, feeds touches,
// and puts the engine stand-in and the scripts' static state back as a fresh start has them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	static readonly List<KeyValuePair<FieldInfo, object>> statics = Snapshot();

	static List<KeyValuePair<FieldInfo, object>> Snapshot()
	{
		var list = new List<KeyValuePair<FieldInfo, object>>();
		foreach (Type t in typeof(RStatus).Assembly.GetTypes().Concat(new[] { typeof(EasyJoystick) }))
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) list.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
		return list;
	}

	protected GameTest()
	{
		foreach (var s in statics) s.Key.SetValue(null, s.Value);
		Engine.Reset();
		AndroidJavaObject.calls.Clear();
		SA_Singleton<AndroidGoogleAnalytics>.instance.sent.Clear();
	}

	/// <summary>An object in the scene, under a parent, at a local position.</summary>
	protected static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>An object holding a script (or component) of type T.</summary>
	protected static T Make<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component
	{
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	/// <summary>An inactive object, as a prefab that is only cloned.</summary>
	protected static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>Blank clips on the object's Animation: "name" is 1 s long, "name:2.5" 2.5 s, "name:loop" loops.</summary>
	protected static Animation Clips(GameObject go, params string[] clips)
	{
		Animation a = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		foreach (string c in clips)
		{
			string[] p = c.Split(':');
			AnimationClip clip = new AnimationClip { name = p[0] };
			if (p.Length > 1 && p[1] == "loop") clip.wrapMode = WrapMode.Loop;
			else if (p.Length > 1) clip.length = float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture);
			a.AddClip(clip, p[0]);
		}
		return a;
	}

	/// <summary>A box collider of the given size (a trigger unless said otherwise).</summary>
	protected static BoxCollider Box(GameObject go, float size = 1, bool trigger = true)
	{
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.size = new Vector3(size, size, size);
		b.isTrigger = trigger;
		return b;
	}

	protected static AudioClip Sound(string name) { return new AudioClip { name = name }; }

	/// <summary>One frame with one touch in the given phase.</summary>
	protected static void Touch(float x, float y, TouchPhase phase)
	{
		Input.SetTouches(new Touch(new Vector2(x, y), phase));
		Engine.Step();
	}

	/// <summary>A swipe: a touch begins at one point, moves to another, and ends.</summary>
	protected static void Swipe(float x0, float y0, float x1, float y1)
	{
		Touch(x0, y0, TouchPhase.Began);
		Touch(x1, y1, TouchPhase.Moved);
		Touch(x1, y1, TouchPhase.Ended);
	}

	protected static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Step(); }
	protected static void Seconds(float s) { Engine.Run(s); }

	/// <summary>Fails when a script threw during the frames run so far.</summary>
	protected static void NoErrors() { Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors)); }
}
