// The start: does the engine's part for the endless-runner level. It builds the level's objects
// from the real scripts, wires their fields as the level's scene does, taps to start a run, swipes,
// runs frames and prints what the scripts do. Everything printed is read back from the scripts.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// The parent is set before the position, so x, y and z are offsets from the parent; with no
	/// parent they are world coordinates. For example, "CT", made under P at (0, 3, -6), sits 3 up
	/// and 6 behind P.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Each name becomes a blank clip. Only "run" loops, with length 0.8; the rest last 1 s with
	/// the default wrap, so they stop on their own a second after starting, and that is how the
	/// frame loop sees a one-shot clip such as "jump" end.
	/// </summary>
	static Animation Clips(GameObject go, params string[] names)
	{
		Animation a = go.AddComponent<Animation>();
		foreach (string n in names) a.AddClip(new AnimationClip { name = n, length = n == "run" ? 0.8f : 1f, wrapMode = n == "run" ? WrapMode.Loop : WrapMode.Default }, n);
		return a;
	}

	static BoxCollider Box(GameObject go, float sx, float sy, float sz, bool trigger)
	{
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.size = new Vector3(sx, sy, sz);
		b.isTrigger = trigger;
		return b;
	}

	/// <summary>The props the scene holds for every field left unwired here (armour pieces, tutorial
	/// prompts, effects, texts): blank objects named after the field, hidden as the scene has them.</summary>
	static void Props(MonoBehaviour script)
	{
		// Static fields are skipped, and a field already holding an object keeps it, so Props must
		// run after that script's manual wiring, never before it.
		foreach (FieldInfo f in script.GetType().GetFields())
		{
			if (f.IsStatic || f.GetValue(script) != null) continue;
			Type t = f.FieldType;
			// Only Unity object fields get a prop; numbers, strings and arrays stay as they are.
			if (t != typeof(Transform) && t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) continue;
			GameObject go = Obj(f.Name);
			go.SetActive(false);
			// A GameObject field takes the blank object itself, a Transform field takes its
			// transform, and any other type takes a new component of exactly that type; the object
			// is inactive, so a script placed this way gets no Start or Update until something
			// activates it.
			Component c = t == typeof(GameObject) ? null : t == typeof(Transform) ? go.transform : go.AddComponent(t);
			f.SetValue(script, t == typeof(GameObject) ? (object)go : c);
		}
	}

	/// <summary>
	/// Builds one holder template: a "passed" trigger 1.5 ahead whose g1colliderkiller points back
	/// at the holder, the script T, and five lane points at x -1.5, 0, 1.5, -4 and 4.
	/// </summary>
	static GameObject Holder<T>(string name, out T script) where T : MonoBehaviour
	{
		GameObject h = Obj(name);
		GameObject killer = Obj("passed", h.transform, 0, 0, 1.5f);
		Box(killer, 8, 4, 0.5f, true);
		killer.AddComponent<g1colliderkiller>().myparent = h;
		script = h.AddComponent<T>();
		Transform[] pos = new Transform[5];
		float[] xs = { -1.5f, 0, 1.5f, -4, 4 };
		for (int i = 0; i < 5; i++) pos[i] = Obj("pos" + i, h.transform, xs[i]).transform;
		// T is known only by name, so pos is set by reflection; if T has no public field named
		// pos, GetField returns null and this line throws.
		typeof(T).GetField("pos").SetValue(script, pos);
		h.SetActive(false);
		return h;
	}

	/// <summary>
	/// A solid 1×2×1 box carrying killchildonhero, inactive like the holders; an Animation is added
	/// only when clips are named, so the rock has none.
	/// </summary>
	static Transform Prefab(string name, params string[] clips)
	{
		GameObject go = Obj(name);
		Box(go, 1, 2, 1, false);
		if (clips.Length > 0) Clips(go, clips);
		go.AddComponent<killchildonhero>();
		go.SetActive(false);
		return go.transform;
	}

	static void Main()
	{
		UnityEngine.Random.InitState(72);   // a run that shows armour pickups, kills and a death
		PlayerPrefs.SetInt("tutorial", 2);   // a returning player: the tutorial is done

		// The runner: the player container moves forward and sideways; the hero rides in it.
		GameObject p = Obj("P");
		p.AddComponent<AudioSource>();
		GameObject startpos = Obj("startpos");
		GameObject outer = Obj("outer", p.transform);
		Clips(outer, "Routerdive", "diveleft", "diveright");
		GameObject hero = Obj("Achilles", outer.transform);
		Clips(hero, "run", "jump", "runattack1", "runattack2", "idle B", "dead B", "dive", "fly", "swimdive", "swim");
		GameObject pelvis = Obj("Bip01 Pelvis", hero.transform, 0, 0, 0);
		// Disabled colliders take no part in trigger checks, so nothing touches the hero until a
		// script turns this one on; the death line reports its state.
		Box(pelvis, 0.5f, 0.5f, 0.5f, true).enabled = false;
		pelvis.AddComponent<AudioSource>();
		GameObject cam = Obj("CT", p.transform, 0, 3, -6);
		cam.AddComponent<Camera>(); Clips(cam, "Rcamswimstart");
		GameObject gamecam = Obj("gamecam", p.transform, 0, 3, -6);
		gamecam.AddComponent<Camera>(); Clips(gamecam, "shake");
		GameObject josh = Obj("josh", hero.transform);
		josh.AddComponent<Renderer>();
		GameObject killer = Obj("KILLER");
		Text killsgame = Obj("killsgame").AddComponent<Text>();
		Text kills = Obj("kills").AddComponent<Text>();
		GameObject gamehit = Obj("gamehit"); gamehit.SetActive(false);
		GameObject menu = Obj("menu"), game = Obj("game");
		GameObject makeob = Obj("makeob", null, 0, 0, 4);
		Box(makeob, 8, 4, 1, true);
		makeob.SetActive(false);

		// The obstacle maker rides ahead of the runner with its holder prefabs.
		Rmakeobstacles maker = Obj("obstaclemaker", p.transform).AddComponent<Rmakeobstacles>();
		Transform rock = Prefab("obRock"), lion = Prefab("enemyLion", "rDie"), soldier = Prefab("enemySoldier", "rDie");
		holder1 h1; holder2_runner h2;
		GameObject holderA = Holder("holder1", out h1), holderB = Holder("holder2_runner", out h2);
		h1.ne = new[] { rock, rock, rock, rock, rock };
		h2.e = new[] { lion, soldier, lion, soldier, lion, null, null, null };
		Transform[] armours = new Transform[8];
		for (int i = 0; i < 8; i++)
		{
			// A trophy: its piece, named as RCollision takes it, holds the collider.
			string piece = new[] { "armourShoes", "armourThigh", "armourHips", "armourAbs", "armourChest", "armourShoulder", "armourArm", "armourForearm" }[i];
			GameObject trophy = Obj(piece);
			Box(Obj(piece, trophy.transform), 1, 2, 1, false);
			trophy.AddComponent<destroyArmour>();
			trophy.SetActive(false);
			armours[i] = trophy.transform;
		}
		h1.armours = armours; h2.armours = armours;
		// Five slots but only two objects: every even slot is the same holder1 template and every
		// odd slot is the same holder2_runner template.
		maker.holders = new[] { holderA.transform, holderB.transform, holderA.transform, holderB.transform, holderA.transform };

		RStatus status = p.AddComponent<RStatus>();
		status.startpos = startpos.transform; status.hero = hero.transform; status.herocollider = pelvis.transform;
		status.outer = outer.transform; status.killer = killer.transform; status.gamecam = gamecam.transform;
		status.josh = josh.transform; status.killsgame = killsgame; status.gamehit = gamehit;
		status.menu = menu; status.game = game; status.startermakeob = makeob;
		// This runs after the wiring above, so it fills only the fields still empty.
		Props(status);
		Rgesturedetection gestures = p.AddComponent<Rgesturedetection>();
		gestures.achilles = hero.transform; gestures.camback = gamecam.transform; gestures.outer = outer.transform;
		Props(gestures);
		RCollision collision = pelvis.AddComponent<RCollision>();
		collision.hero = hero.transform; collision.outer = outer.transform; collision.player = p.transform;
		collision.cam = cam.transform; collision.josh = josh.transform; collision.kills = kills;
		// This reads whatever Props(status) put in armourtemplate, so the two scripts share one
		// object; moving this line above Props(status) would hand over what was there before.
		collision.killsgame = killsgame; collision.gamehit = gamehit; collision.armourtemplate = status.armourtemplate;
		collision.blood = Prefab("blood");
		Props(collision);

		// Frames: a tap at home, then a swipe each second (mostly down to attack, now and then sideways), until the hero dies or 40 s pass.
		const float frame = 1f / 30;
		// Props(collision) has given armourstatus an object if nothing else did; its text here is
		// the baseline that later pickups are compared with.
		string lastAnim = "", lastArmour = collision.armourstatus.text;
		// -1 forces the first frame to log speed and obstacle count, unless either value really is
		// -1.
		float lastSpeed = -1, lastX = 0;
		int lastOb = -1, lastKills = 0, tick = 0;
		// One frame before any touch lets every script's Start run, so the home line shows the
		// state before the tap.
		Engine.Step(frame);
		Console.WriteLine("home: playing=" + RStatus.playing + ", home=" + RStatus.home);
		// 1200 frames of 1/30 s make the 40 s cap.
		for (; tick < 1200; tick++)
		{
			// For example, tick 67 is second 2, frame 7 of that second.
			int second = tick / 30, inSecond = tick % 30;
			Vector2 from = new Vector2(500, 500);
			// Second 10: 10 % 8 is 2, so the swipe goes right to x 800. Second 14: 14 % 8 is 6, so
			// it goes left to x 200. Any other second swipes down to y 200. Each swipe covers 300
			// px from (500, 500).
			Vector2 to = second % 8 == 2 ? new Vector2(800, 500) : second % 8 == 6 ? new Vector2(200, 500) : new Vector2(500, 200);
			// At tick 15 (0.5 s), a lone Began touch is the tap. From second 2 on, frames 0, 1 and
			// 2 of each second give Began, Moved and Ended; this loop sets no touch on the other
			// frames.
			if (tick == 15) Input.SetTouches(new Touch(from, TouchPhase.Began));
			else if (second >= 2 && inSecond == 0) Input.SetTouches(new Touch(from, TouchPhase.Began));
			else if (second >= 2 && inSecond == 1) Input.SetTouches(new Touch(to, TouchPhase.Moved));
			else if (second >= 2 && inSecond == 2) Input.SetTouches(new Touch(to, TouchPhase.Ended));
			Engine.Step(frame);
			string t = "t=" + Time.time.ToString("F2") + "s: ";
			if (tick == 15) Console.WriteLine(t + "tap -> run started: playing=" + RStatus.playing + ", running=" + RStatus.running + ", menu shown=" + menu.activeSelf + ", game shown=" + game.activeSelf);
			// The checks run in this order, so if two of these clips play at once only the first
			// is named, and any other clip reads as none.
			string anim = hero.GetComponent<Animation>().IsPlaying("runattack1") ? "runattack1" : hero.GetComponent<Animation>().IsPlaying("jump") ? "jump" : hero.GetComponent<Animation>().IsPlaying("dead B") ? "dead B" : "";
			// Only a change to a named clip prints. lastAnim drops back to "" while none plays, so
			// a clip played again later prints again.
			if (anim != "" && anim != lastAnim) Console.WriteLine(t + "hero plays '" + anim + "'");
			lastAnim = anim;
			if (RStatus.speed != lastSpeed) { Console.WriteLine(t + "speed " + RStatus.speed.ToString("F2")); lastSpeed = RStatus.speed; }
			if (RStatus.obstacleno != lastOb) { Console.WriteLine(t + "obstacles ahead (obstacleno) " + RStatus.obstacleno + ", runner at z " + p.transform.position.z.ToString("F1")); lastOb = RStatus.obstacleno; }
			// Lanes are 1.5 apart, and the small margin lets float error still count as a full
			// lane. lastX moves only when a line prints, so drift smaller than a lane adds up
			// until it reaches one.
			if (Math.Abs(p.transform.position.x - lastX) >= 1.5f - 1e-3f) { Console.WriteLine(t + "lane change to x " + p.transform.position.x.ToString("F1")); lastX = p.transform.position.x; }
			if (collision.armourstatus.text != lastArmour) { lastArmour = collision.armourstatus.text; Console.WriteLine(t + "armour picked up: " + lastArmour); }
			if (PlayerPrefs.GetInt("kills", 0) != lastKills) { lastKills = PlayerPrefs.GetInt("kills", 0); Console.WriteLine(t + "kill! " + killsgame.text); }
			// tick > 15 keeps the pre-tap home state from reading as a death; once the run has
			// started, playing turning false ends the loop.
			if (tick > 15 && !RStatus.playing) { Console.WriteLine(t + "the hero died: game-over icon shown=" + gamehit.activeSelf + ", collider on=" + pelvis.GetComponent<Collider>().enabled); break; }
		}
		// Engine.errors counts the exceptions scripts threw during frames; each was logged and its
		// frame went on.
		Console.WriteLine("end: time " + Time.time.ToString("F1") + "s, runner at z " + p.transform.position.z.ToString("F1") + ", speed " + RStatus.speed.ToString("F2") + ", kills " + PlayerPrefs.GetInt("kills", 0) + ", playing=" + RStatus.playing + ", script errors " + Engine.errors.Count);
	}
}
