// The endless runner's own jobs (J1-J6): start and return home, forward motion, swipes, obstacle
// groups and holders, water and dive sections, track streaming and clean-up.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RunnerTests : GameTest
{
	/// <summary>RStatus as the level wires it: each Transform/GameObject field its own object.</summary>
	static RStatus Level(int tutorial = 0)
	{
		if (tutorial > 0) PlayerPrefs.SetInt("tutorial", tutorial);
		RStatus r = Make<RStatus>("Runner");
		foreach (FieldInfo f in typeof(RStatus).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(Transform)) f.SetValue(r, Obj(f.Name).transform);
			else if (f.FieldType == typeof(GameObject)) f.SetValue(r, Obj(f.Name));
		r.startpos.position = new Vector3(0, 0, 5);
		Clips(r.hero.gameObject, "run:loop", "idle B:loop", "jump", "runattack1", "runattack2");
		r.gamecam.gameObject.AddComponent<Camera>();
		Clips(r.gamecam.gameObject); Clips(r.outer.gameObject);
		r.josh.gameObject.AddComponent<Renderer>();
		r.herocollider.gameObject.AddComponent<BoxCollider>();
		r.killsgame = Make<UnityEngine.UI.Text>("kills");
		r.gstatus = Make<TextMesh>("status");
		r.skin = new Material();
		return r;
	}

	/// <summary>The swipe script on the player container, sharing the level's hero and prompts.</summary>
	static Rgesturedetection Gestures(RStatus r)
	{
		Rgesturedetection g = Make<Rgesturedetection>("P");
		g.gameObject.AddComponent<AudioSource>();
		g.achilles = r.hero; g.outer = r.outer; g.camback = Obj("camback").transform;
		Clips(g.camback.gameObject);
		g.countertut = r.countertut; g.attacktut = r.attacktut; g.jumptut = r.jumptut; g.movetut = r.movetut;
		return g;
	}

	/// <summary>A holder prefab: slots pos0..pos4, its prefab arrays filled ("a0", "armours3", ...).</summary>
	static T Holder<T>(string name) where T : MonoBehaviour
	{
		GameObject h = Prefab(name);
		T s = h.AddComponent<T>();
		typeof(T).GetField("pos").SetValue(s, Enumerable.Range(0, 5).Select(i => Obj("pos" + i, h.transform, i * 1.5f - 1.5f).transform).ToArray());
		foreach (string f in new[] { "e", "ne", "a", "armours" })
		{
			Transform[] arr = (Transform[])typeof(T).GetField(f)?.GetValue(s);
			for (int i = 0; arr != null && i < arr.Length; i++)
			{
				arr[i] = Prefab(f + i).transform;
				if (f == "armours") arr[i].gameObject.AddComponent<destroyArmour>();
			}
		}
		return s;
	}

	/// <summary>A clone of a prefab, activated, after the frame that starts it.</summary>
	static T Spawn<T>(T prefab, float z = 0) where T : Component
	{
		T c = Object.Instantiate(prefab, new Vector3(0, 0, z), Quaternion.identity);
		c.gameObject.SetActive(true);
		Frames(1);
		return c;
	}

	/// <summary>The groups the maker spawns over some frames, one a frame at most.</summary>
	static List<Transform> Groups(Rmakeobstacles m, int frames)
	{
		List<Transform> l = new List<Transform>();
		m.myholder = null;
		for (int i = 0; i < frames; i++) { Frames(1); if (m.myholder != null && !l.Contains(m.myholder)) l.Add(m.myholder); }
		return l;
	}

	static IEnumerable<Transform> All(Transform t)
	{
		foreach (Transform c in t) { yield return c; foreach (Transform d in All(c)) yield return d; }
	}

	static int[] Filled(Component holder) { return ((Transform[])holder.GetType().GetField("pos").GetValue(holder)).Select(p => p.childCount).ToArray(); }

	static void Near(Vector3 want, Vector3 got) { Assert.True((want - got).magnitude < 1e-3f, "want " + want + ", got " + got); }

	static GameObject Pelvis(float z) { GameObject p = Obj("Bip01 Pelvis", null, 0, 0, z); Box(p, 1, false); return p; }

	/// <summary>
	/// Home start-up: with no tutorial pref stored, the first frame sets it to 1 and turns
	/// showtutorial on, and the kills label reads the stored count of 3.
	/// </summary>
	[Fact]
	public void TouchAtHomeStartsARunAndEscapeBringsItHome()
	{
		PlayerPrefs.SetInt("kills", 3);
		RStatus r = Level();
		Make<g1backbutton>("back");
		Animation hero = r.hero.GetComponent<Animation>();
		Frames(1);
		Assert.True(RStatus.home && RStatus.showtutorial);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		Assert.Equal("KILLS:3", r.killsgame.text);
		// A single Began touch at home starts the run at once: the game objects, camera and
		// tutorial pieces switch on, the menu, starter and killer switch off, and the hero plays
		// "run".
		Touch(100, 100, TouchPhase.Began);
		Assert.True(RStatus.playing && RStatus.running && !RStatus.home);
		Assert.True(r.game.activeSelf && r.gameSpeaker.gameObject.activeSelf && r.gamecam.gameObject.activeSelf);
		Assert.True(r.tutorialob.activeSelf && r.tutorialcollider.activeSelf && tutorialon.jumpt);
		Assert.False(r.menu.activeSelf || r.startermakeob.activeSelf || r.killer.gameObject.activeSelf);
		Assert.True(hero.IsPlaying("run"));

		// Dirty the run state (speed, trophies, armour count, makeob, slowed time, open prompts)
		// so the Escape return can be checked to reset each of them.
		RStatus.speed = 12; RStatus.trophies = 2; RStatus.armourcount = 3; RStatus.makeob = true;
		Time.timeScale = 0.3f; r.swimtut.SetActive(true); r.tilttut.SetActive(true); r.shoulder1.gameObject.SetActive(true);
		Input.PressKey(KeyCode.Escape);
		// The return home takes two frames to finish, after which the runner is back at startpos
		// (0, 0, 5), time runs at 1 and the hero idles.
		Frames(2);
		Assert.True(RStatus.home && r.menu.activeSelf && r.killer.gameObject.activeSelf && r.startcam.gameObject.activeSelf);
		Assert.False(RStatus.playing || RStatus.running || RStatus.makeob || RStatus.backhomeswitch);
		Assert.False(r.game.activeSelf || r.swimtut.activeSelf || r.tilttut.activeSelf || r.shoulder1.gameObject.activeSelf);
		Assert.Equal(0, RStatus.armourcount);
		Assert.Equal(1, Time.timeScale);
		Assert.True(hero.IsPlaying("idle B"));
		Near(new Vector3(0, 0, 5), r.transform.position);

		// A second run begins from base values again: speed 7 and no trophies, not the 12 and 2
		// set before Escape.
		Touch(100, 100, TouchPhase.Began);
		Assert.True(RStatus.playing);
		Assert.Equal(7, RStatus.speed);
		Assert.Equal(0, RStatus.trophies);
		NoErrors();
	}

	[Fact]
	public void OnlyANewSingleTouchStartsARunAndADoneTutorialUsesTheStarter()
	{
		// Tutorial value 2 marks the tutorial as done, so the run should use the starter obstacles
		// instead of the tutorial objects.
		RStatus r = Level(2);
		Frames(1);
		// Two Began touches at once must not start a run, and neither must a single Moved touch;
		// only a lone new touch does.
		Input.SetTouches(new Touch(new Vector2(1, 1), TouchPhase.Began), new Touch(new Vector2(9, 9), TouchPhase.Began));
		Frames(1);
		Touch(1, 1, TouchPhase.Moved);
		Assert.False(RStatus.playing);
		Touch(1, 1, TouchPhase.Began);
		Assert.True(RStatus.playing);
		Assert.True(r.startermakeob.activeSelf);
		Assert.False(r.tutorialob.activeSelf || r.tutorialcollider.activeSelf || RStatus.showtutorial);
		NoErrors();
	}

	[Fact]
	public void RunnerMovesBySpeedDiveSpeedOrSwimSpeedPerSecond()
	{
		// Trace from z 5 at speed 7: 1 s running gives z 12; 0.5 s diving drops y by 14 (28 per
		// second); 1 s swimming adds 9 to z; running with diving still set moves only forward by
		// 7, so z 28 and y stays -14.
		RStatus r = Level(2);
		Frames(1);
		// Before the start touch, a second of play must not move the runner off startpos.
		Seconds(1);
		Near(new Vector3(0, 0, 5), r.transform.position);
		Touch(0, 0, TouchPhase.Began);
		Seconds(1);
		Near(new Vector3(0, 0, 12), r.transform.position);
		RStatus.running = false; RStatus.diving = true;
		Seconds(0.5f);
		Near(new Vector3(0, -14, 12), r.transform.position);
		RStatus.diving = false; RStatus.swimming = true;
		Seconds(1);
		Near(new Vector3(0, -14, 21), r.transform.position);
		RStatus.running = true; RStatus.diving = true;
		Seconds(1);
		Near(new Vector3(0, -14, 28), r.transform.position);
		RStatus.running = RStatus.diving = RStatus.swimming = false;
		Seconds(1);
		Near(new Vector3(0, -14, 28), r.transform.position);
		NoErrors();
	}

	[Fact]
	public void SwipesJumpAttackAndChangeLane()
	{
		RStatus r = Level(2);
		Rgesturedetection g = Gestures(r);
		Animation hero = r.hero.GetComponent<Animation>();
		Frames(1);
		Touch(0, 0, TouchPhase.Began);
		// A 30-pixel upward drag is below the swipe threshold and must not jump, while the
		// 300-pixel one does.
		Swipe(500, 500, 500, 530);
		Assert.False(hero.IsPlaying("jump"));
		Swipe(500, 500, 500, 800);
		Assert.True(hero.IsPlaying("jump"));
		// After 1.2 s the jump clip has ended and the hero is back on "run".
		Seconds(1.2f);
		Assert.True(hero.IsPlaying("run"));
		Swipe(500, 800, 500, 500);
		Assert.True(hero.IsPlaying("runattack1"));
		// Lanes are 1.5 apart and clamped: two right swipes from 0 stop at 1.5, and four left
		// swipes from there stop at -1.5, not -4.5; each swipe gets two frames to settle.
		for (int i = 0; i < 2; i++) { Swipe(500, 500, 800, 500); Frames(2); }
		Assert.Equal(1.5f, g.transform.position.x, 4);
		for (int i = 0; i < 4; i++) { Swipe(800, 500, 500, 500); Frames(2); }
		Assert.Equal(-1.5f, g.transform.position.x, 4);
		NoErrors();
	}

	[Fact]
	public void TutorialPromptsWaitForTheirSwipeAndTheLastEndsTheTutorial()
	{
		RStatus r = Level();
		Rgesturedetection g = Gestures(r);
		Animation hero = r.hero.GetComponent<Animation>();
		Frames(1);
		Touch(0, 0, TouchPhase.Began);
		// With swipeupstandby set and time slowed, only an upward swipe is accepted: the down and
		// right swipes below must neither attack nor move the lane.
		RStatus.swipeupstandby = true; r.jumptut.SetActive(true); Time.timeScale = 0.02f;
		Swipe(500, 800, 500, 500);
		Swipe(500, 500, 800, 500);
		Frames(2);
		Assert.False(hero.IsPlaying("runattack1"));
		Assert.Equal(0, g.transform.position.x, 4);
		// The awaited up swipe jumps, hides the jump prompt, clears the standby flag and restores
		// time scale 1.
		Swipe(500, 500, 500, 800);
		Assert.True(hero.IsPlaying("jump"));
		Assert.False(r.jumptut.activeSelf || RStatus.swipeupstandby);
		Assert.Equal(1, Time.timeScale);

		// Side standby ignores a down swipe but accepts the left one, which moves one lane to -1.5
		// and then clears the prompt and flag.
		RStatus.swipesidestandby = true; r.movetut.SetActive(true);
		Swipe(500, 800, 500, 500);
		Assert.False(hero.IsPlaying("runattack1"));
		Swipe(800, 500, 500, 500);
		Frames(2);
		Assert.Equal(-1.5f, g.transform.position.x, 4);
		Assert.False(r.movetut.activeSelf || RStatus.swipesidestandby);

		// Down standby is the last prompt: the attack it accepts ends the tutorial, hiding both
		// attack and counter prompts and storing tutorial value 2.
		RStatus.swipedownstandby = true; RStatus.archerer = true; r.attacktut.SetActive(true); r.countertut.SetActive(true);
		Swipe(500, 800, 500, 500);
		Assert.True(hero.IsPlaying("runattack1"));
		Assert.False(r.attacktut.activeSelf || r.countertut.activeSelf || RStatus.swipedownstandby);
		Assert.Equal(2, PlayerPrefs.GetInt("tutorial"));

		// While diving, a side swipe must leave the lane at -1.5.
		RStatus.diving = true;
		Swipe(500, 500, 800, 500);
		Frames(2);
		Assert.Equal(-1.5f, g.transform.position.x, 4);
		NoErrors();
	}

	[Fact]
	public void ObstacleGroupsSpawnGapApartAheadAndSpeedUp()
	{
		Level(2);
		// The maker sits at (0, 1, 20) and picks among four holder kinds; each group it makes
		// should be a clone with one of its first three slots filled.
		Rmakeobstacles m = Make<Rmakeobstacles>("maker", null, 0, 1, 20);
		m.holders = new[] { Holder<holder1>("h1").transform, Holder<holder2_runner>("h2r").transform, Holder<holder2_enemy>("h2e").transform, Holder<holder3>("h3").transform };
		Frames(1);
		Touch(0, 0, TouchPhase.Began);
		RStatus.makeob = true;
		// Six frames yield four groups, matching obstacleno 4, so at most four groups are made
		// here.
		List<Transform> groups = Groups(m, 6);
		Assert.Equal(4, groups.Count);
		Assert.Equal(4, RStatus.obstacleno);
		// Each group adds 0.08 to speed: 7 + 4 × 0.08 = 7.32; groups land 15 apart ahead of the
		// maker, at z 35, 50, 65 and 80.
		Assert.Equal(7.32f, RStatus.speed, 4);
		for (int i = 0; i < 4; i++)
		{
			Near(new Vector3(0, 1, 20 + 15 * (i + 1)), groups[i].position);
			Assert.True(groups[i].gameObject.activeSelf && groups[i].name.EndsWith("(Clone)"));
			Assert.Equal(1, Filled(groups[i].GetComponent<MonoBehaviour>()).Take(3).Sum());
		}
		// Starting at 14.98, the two frames with obstacleno reset to 3 end at 15.06, a single 0.08
		// step.
		RStatus.obstacleno = 3; RStatus.speed = 14.98f;
		Frames(1);
		RStatus.obstacleno = 3;
		Frames(1);
		Assert.Equal(15.06f, RStatus.speed, 4);
		NoErrors();
	}

	[Fact]
	public void HoldersPutOneTrophyAtATimeAndOneArcherInASideSlot()
	{
		// armourcount 2 should make the trophy prefab "armours2"; the seeded random keeps the
		// spawn loop repeatable.
		RStatus.makesides = true; RStatus.armourcount = 2;
		Random.InitState(3);
		foreach (MonoBehaviour h in new MonoBehaviour[] { Holder<holder1>("h1"), Holder<holder2_runner>("h2r"), Holder<holder2_enemy>("h2e"), Holder<holder3>("h3") })
		{
			RStatus.archerer = RStatus.trophyon = false;
			List<Transform> made = new List<Transform>();
			// Each holder kind is spawned up to 80 times until both an archer and a trophy have
			// appeared, and the assertions require exactly one of each across all the clones.
			for (int i = 0; i < 80 && !(RStatus.archerer && RStatus.trophyon); i++) made.Add(Spawn(h).transform);
			Assert.True(RStatus.archerer && RStatus.trophyon, h.name);
			List<Transform> kids = made.SelectMany(All).ToList();
			Transform archer = kids.Single(k => k.name == "a0(Clone)");
			// The archer is placed in side slot pos3 or pos4, one unit forward of the slot.
			Assert.Contains(archer.parent.name, new[] { "pos3", "pos4" });
			Near(new Vector3(0, 0, 1), archer.localPosition);
			Transform trophy = kids.Single(k => k.name.StartsWith("armours"));
			Assert.Equal("armours2(Clone)", trophy.name);
			// Destroying the trophy must clear trophyon within a frame, through the destroyArmour
			// script the Holder helper adds to armour prefabs.
			Object.Destroy(trophy.gameObject);
			Frames(1);
			Assert.False(RStatus.trophyon);
		}
		// With armourcount 4, thirty holder1 spawns must leave trophyon false.
		RStatus.armourcount = 4;
		for (int i = 0; i < 30; i++) Spawn(Holder<holder1>("h1"));
		Assert.False(RStatus.trophyon);
		NoErrors();
	}

	[Fact]
	public void CompleteHolderFillsItsLaneAndCreatesideAddsTheOnlyArcher()
	{
		holder2_complete c = Holder<holder2_complete>("h2c");
		c.t0 = Prefab("three").transform;
		Random.InitState(5);
		int archers = 0;
		// Slot 0 of the complete holder always gets one child, and slots 1 and 2 together get at
		// most one archer per spawn.
		for (int i = 0; i < 12; i++)
		{
			int[] f = Filled(Spawn(c));
			Assert.Equal(1, f[0]);
			Assert.InRange(f[1] + f[2], 0, 1);
			archers += f[1] + f[2];
		}
		// Over twelve seeded spawns some but not all carry an archer, and none of them sets
		// archerer.
		Assert.InRange(archers, 1, 11);
		Assert.False(RStatus.archerer);
		createside s = Holder<createside>("side");
		// createside adds nothing while makesides and groundrunning are off; once both are on, the
		// first spawn adds one archer in slot 1 or 2 and sets archerer, and the next spawn adds
		// none.
		int[] none = Filled(Spawn(s));
		RStatus.makesides = RStatus.groundrunning = true;
		int[] one = Filled(Spawn(s)), two = Filled(Spawn(s));
		Assert.Equal(0, none.Sum() + two.Sum());
		Assert.Equal(1, one[1] + one[2]);
		Assert.True(RStatus.archerer);
		NoErrors();
	}

	[Fact]
	public void WaterAndDiveHoldersFillTheirSlots()
	{
		waterbig big = Holder<waterbig>("big"); waterholdertwin twin = Holder<waterholdertwin>("twin");
		watersingle single = Holder<watersingle>("single"); watertree tree = Holder<watertree>("tree");
		diveholder one = Holder<diveholder>("diveSingle"), two = Holder<diveholder>("diveDouble");
		diveholderhole hole = Holder<diveholderhole>("hole");
		Random.InitState(7);
		// Ten seeded rounds check each water and dive holder's slot pattern against the random
		// choices it makes.
		for (int n = 0; n < 10; n++)
		{
			// waterbig fills exactly one of pos0 or pos1 and nothing else.
			int[] f = Filled(Spawn(big));
			Assert.Equal(1, f[0] + f[1]); Assert.Equal(1, f.Sum());
			waterholdertwin t = Spawn(twin); f = Filled(t);
			// The twin holder fills two different slots among the first three, both with the same
			// prefab.
			Assert.Equal(2, f.Take(3).Sum()); Assert.Equal(2, f.Sum()); Assert.True(f.Max() == 1);
			Assert.Single(All(t.transform).Where(k => k.name.EndsWith("(Clone)")).Select(k => k.name).Distinct());
			Assert.Equal(new[] { 1, 0, 0, 0, 0 }, Filled(Spawn(single)));
			watertree w = Spawn(tree); f = Filled(w);
			Assert.Equal(1, f[0] + f[1]); Assert.Equal(1, f.Sum());
			// The tree's x scale is mirrored to -1 when it sits in pos1 and stays 1 in pos0.
			Assert.Equal(f[1] == 1 ? -1 : 1, w.pos[f[1]].GetChild(0).localScale.x);
			f = Filled(Spawn(one));
			Assert.Equal(1, f.Take(3).Sum()); Assert.Equal(1, f.Sum());
			f = Filled(Spawn(two));
			Assert.Equal(2, f.Take(3).Sum()); Assert.Equal(2, f.Sum()); Assert.True(f.Max() == 1);
			diveholderhole d = Spawn(hole);
			// The hole holder always fills pos0 and pos1, and one of those two children is the
			// archer "a0".
			Assert.Equal(new[] { 1, 1, 0, 0, 0 }, Filled(d));
			Assert.Contains("a0(Clone)", new[] { d.pos[0].GetChild(0).name, d.pos[1].GetChild(0).name });
		}
		NoErrors();
	}

	[Fact]
	public void DiveAndWaterStagesSpawnBelowAndAheadPlanesAndTheDiveCamFollow()
	{
		Level(2);
		// The maker sits at z 20 on the ground; each stage is tested by switching its flag and
		// resetting obstacleno so a fresh set of groups is made.
		Rmakeobstacles m = Make<Rmakeobstacles>("maker", null, 0, 0, 20);
		Transform g = Prefab("ground").transform, d = Prefab("dive").transform, w = Prefab("water").transform;
		m.groundholders = new[] { g, g, g, g }; m.diveholders = new[] { d, d, d }; m.waterholders = new[] { w, w, w, w };
		Frames(1);
		Touch(0, 0, TouchPhase.Began);
		RStatus.groundmakeob = true;
		List<Transform> l = Groups(m, 5);
		Assert.Equal(4, l.Count);
		// The fourth ground group lands at z 84.
		Near(new Vector3(0, 0, 84), l[3].position);
		RStatus.groundmakeob = false; RStatus.divemakeob = true; RStatus.obstacleno = 0;
		l = Groups(m, 5);
		Assert.Equal(3, l.Count);
		// The third dive group sits 180 below at z 502 and is turned so its forward axis points
		// straight down.
		Near(new Vector3(0, -180, 502), l[2].position);
		Near(Vector3.down, l[2].forward);
		RStatus.divemakeob = false; RStatus.watermakeob = true; RStatus.obstacleno = 0;
		l = Groups(m, 5);
		Assert.Equal(4, l.Count);
		// The water stage sets swimspeed to 10.6 and places its groups at y -547.9, 10 apart from
		// z 40 to 70.
		Assert.Equal(10.6f, RStatus.swimspeed, 4);
		Near(new Vector3(0, -547.9f, 40), l[0].position);
		Near(new Vector3(0, -547.9f, 70), l[3].position);

		Rmakeplanes p = Make<Rmakeplanes>("planes", null, 0, 0, 300);
		Box(p.gameObject, 2);
		p.plane1 = Prefab("plane1").transform; p.plane2 = Prefab("plane2").transform;
		// A rock overlaps the plane maker at z 300, yet no plane is made until the pelvis arrives
		// there.
		Box(Obj("rock", null, 0, 0, 300), 1, false);
		Frames(1);
		Assert.Null(p.plane);
		Pelvis(300);
		Frames(1);
		GameObject plane = GameObject.Find(p.plane.name + "(Clone)");
		// The plane clone then appears at (0, -547, 500).
		Near(new Vector3(0, -547, 500), plane.transform.position);

		divecam cam = Make<divecam>("divecam", null, 0, 10, 0);
		cam.target = Obj("target", null, 0, 0, 10).transform;
		Frames(1);
		// The dive cam at (0, 10, 0) looks at its target at (0, 0, 10): the direction (0, -10, 10)
		// normalises to (0, -1, 1) over root 2.
		Near(new Vector3(0, -1, 1).normalized, cam.transform.forward);
		NoErrors();
	}

	[Fact]
	public void TerrainStreamsAheadOnceASegmentAndClonesFarBehindGo()
	{
		Make<g1ponmenu>("menu");
		GameObject pelvis = Pelvis(0);
		g1infiniteterrain seg = Make<g1infiniteterrain>("terrain"), a = Make<g1infiniteterrain>("A");
		a.gameObject.SetActive(false);
		// Both terrain objects get a collider and a kill script that watches the pelvis; the
		// inactive "A" serves as the prefab both terrains clone.
		foreach (g1infiniteterrain t in new[] { seg, a }) { Box(t.gameObject, 2); t.gameObject.AddComponent<g1killterrain>().player = pelvis.transform; }
		seg.terrain1 = seg.terrain2 = a.terrain1 = a.terrain2 = a.transform;
		// The start touch makes the first clone; each clone is cloned from the last, so names grow
		// "A(Clone)", "A(Clone)(Clone)" and so on.
		Touch(0, 0, TouchPhase.Began);
		string name = "A(Clone)";
		GameObject first = GameObject.Find(name);
		// Each segment sits 129 ahead of the last; moving the pelvis onto it disables its
		// collider, so it spawns only one segment, and after four steps the next is at 5 × 129 =
		// 645.
		for (int k = 1; k <= 4; k++, name += "(Clone)")
		{
			GameObject made = GameObject.Find(name);
			Near(new Vector3(0, 0, 129 * k), made.transform.position);
			pelvis.transform.position = new Vector3(0, 0, 129 * k);
			Frames(1);
			Assert.False(made.GetComponent<Collider>().enabled);
		}
		Near(new Vector3(0, 0, 645), GameObject.Find(name).transform.position);
		// The first clone, far behind, is gone while the scene's own segment and the pelvis
		// collider remain.
		Assert.True(first == null && seg != null && pelvis.GetComponent<Collider>().enabled && seg.GetComponent<Collider>().enabled);
		// A touch with playing off clears the streamed clones, keeps the original segment and sets
		// playing again.
		g1ponmenu.playing = false;
		Touch(0, 0, TouchPhase.Began);
		Assert.True(GameObject.Find(name) == null && seg != null && g1ponmenu.playing);
		// With the pelvis back at 0, two frames rebuild "A(Clone)" and the clearing flag is off
		// again.
		pelvis.transform.position = Vector3.zero;
		Frames(2);
		Assert.True(GameObject.Find("A(Clone)") != null && !g1ponmenu.clearing);
		NoErrors();
	}

	[Fact]
	public void ObstaclesAreMadeAheadAndRemovedByTheHeroTheKillerOrClearing()
	{
		// Messages are cleared so the pelvis name logged during the first frames can be found.
		Debug.messages.Clear();
		Make<g1ponmenu>("menu");
		GameObject pelvis = Pelvis(10);
		Box(Make<Rkiller>("rkiller", null, 0, 0, 10).gameObject, 2);
		GameObject h1 = Obj("Holder1", Obj("PlaceHolders").transform);
		h1.SetActive(false);
		h1.AddComponent<g1killob>().player = pelvis.transform;
		Box(Make<g1makemoreobstacles>("more", null, 0, 0, 10).gameObject, 2);
		RStatus.obstacleno = 4;
		GameObject[] groups = { Obj("g1", null, 0, 0, 100), Obj("g2", null, 0, 0, 200), Obj("g3", null, 0, 0, 300) };
		// Three groups at z 100, 200 and 300, each with a child collider script that points back
		// to its group.
		foreach (GameObject grp in groups) { g1colliderkiller k = Make<g1colliderkiller>("ob", grp.transform); Box(k.gameObject, 2); k.myparent = grp; }
		Box(Obj("KILLER", null, 0, 0, 200), 1, false);
		Box(Obj("rock", null, 0, 0, 300), 1, false);
		GameObject slot = Obj("slot", null, 0, 0, 400);
		Box(slot, 2); slot.AddComponent<killchildonhero>(); Obj("e0", slot.transform); Obj("e1", slot.transform);
		GameObject ship = Obj("ship", null, 0, 0, 500), shipclone = Obj("ship(Clone)", null, 0, 0, 500);
		Box(ship, 1, false); Box(shipclone, 1, false); Box(Make<killer>("killer", null, 0, 0, 500).gameObject, 2);
		// After two frames the holder clone is made at z 70, and the killer at z 500 has destroyed
		// "ship" but kept "ship(Clone)".
		Frames(2);
		GameObject made = GameObject.Find("Holder1(Clone)");
		Near(new Vector3(0, 0, 70), made.transform.position);
		Assert.Contains("Bip01 Pelvis", Debug.messages);
		Assert.True(ship == null && shipclone != null);
		// At z 100 the pelvis removes the first group; the KILLER box removes the second, and the
		// rock leaves the third, dropping obstacleno from 4 to 2.
		pelvis.transform.position = new Vector3(0, 0, 100);
		Frames(1);
		// The made holder clone goes as well, while the inactive Holder1 template survives.
		Assert.True(groups[0] == null && groups[1] == null && groups[2] != null && made == null && h1 != null);
		Assert.Equal(2, RStatus.obstacleno);
		// Reaching the slot at z 400 removes one of its two children.
		pelvis.transform.position = new Vector3(0, 0, 400);
		Frames(1);
		Assert.Equal(1, slot.transform.childCount);
		// A fresh clone ahead at z 500 survives a frame, and the next touch clears it while the
		// template stays.
		GameObject ahead = Spawn(h1.transform, 500).gameObject;
		Frames(1);
		Assert.True(ahead != null);
		Touch(0, 0, TouchPhase.Began);
		Assert.True(ahead == null && h1 != null);
		NoErrors();
	}
}
