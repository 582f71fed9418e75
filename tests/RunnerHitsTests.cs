// The runner level's hits, pickups, dive, tutorial, goal and back buttons (jobs J7-J12): RStatus on the
// player container, RCollision on the hero's "Bip01 Pelvis" collider, wired as the level's scene.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the runner level through simulated touches, spawned colliders and elapsed time, and checks
/// what each kind of hit does to the shared static RStatus flags, Time.timeScale, the saved kill
/// and completion counts, the hero's clips and which scene objects are active. Level builds the
/// player container with RStatus, the hero's pelvis collider with RCollision and a tutorial
/// collider 5 units ahead. Wire then fills every empty public slot from a per-test dictionary keyed
/// by field name, so same-named fields on different behaviours point at one object. Hit drops a box
/// on the pelvis and steps one frame before the asserts run; Target adds the goal and its buttons
/// the same way.
/// </summary>
public class RunnerHitsTests : GameTest
{
	/// <summary>
	/// Holds the objects made by O, keyed by name; xUnit creates a new test-class instance for each
	/// test, so no objects carry over between tests.
	/// </summary>
	readonly Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();
	RStatus rs; RCollision rc; tutorialon tut; Animation hero;

	/// <summary>
	/// Returns the object with this name, creating it on first use, so repeated lookups and Wire
	/// all share one object.
	/// </summary>
	GameObject O(string name)
	{
		GameObject g;
		if (!scene.TryGetValue(name, out g)) scene[name] = g = Obj(name);
		return g;
	}

	// Fills each empty Inspector slot with the scene object named after the field (shared by name).
	void Wire(Component s)
	{
		// Only public instance fields are visited, and a slot already holding a Unity object is
		// skipped, so values set before Wire are kept.
		foreach (FieldInfo f in s.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			if (f.GetValue(s) as UnityEngine.Object != null) continue;
			// GameObject and Transform slots get the named object, clips and materials are made
			// new, and Text, TextMesh and Animation slots reuse the named object's component or
			// add one; any other type gives null and the field is left alone.
			object v = t == typeof(GameObject) ? O(f.Name) : t == typeof(Transform) ? O(f.Name).transform
				: t == typeof(AudioClip) ? Sound(f.Name) : t == typeof(Material) ? new Material { name = f.Name }
				: t == typeof(Text) || t == typeof(TextMesh) || t == typeof(Animation) ? O(f.Name).GetComponent(t) ?? O(f.Name).AddComponent(t) : null;
			if (v != null) f.SetValue(s, v);
		}
	}

	void Level(bool tutorial = false)
	{
		// Unless a tutorial run is asked for, "tutorial" is saved as 2 before the behaviours
		// start.
		if (!tutorial) PlayerPrefs.SetInt("tutorial", 2);
		GameObject p = O("player"), a = O("Bip01 Pelvis"), tc = O("tutorialcollider");
		rs = p.AddComponent<RStatus>();
		a.transform.parent = p.transform; Box(a); a.AddComponent<AudioSource>();
		rc = a.AddComponent<RCollision>();
		// The tutorial collider rides 5 units ahead of the player, so objects placed there reach
		// it first.
		tc.transform.parent = p.transform; tc.transform.localPosition = new Vector3(0, 0, 5); Box(tc);
		tut = tc.AddComponent<tutorialon>();
		// Every clip the hero may play; run, walk, fly and swim loop.
		hero = Clips(O("hero"), "run:loop", "idle B", "walk:loop", "dead B", "runattack1", "runattack2", "dive", "fly:loop", "swimdive", "swim:loop", "edge jump up");
		Clips(O("cam"), "Rcamdivestart", "Rcamswimstart").gameObject.AddComponent<Camera>();
		Clips(O("gamecam")).gameObject.AddComponent<Camera>();
		Clips(O("outer"), "Routerdive");
		O("josh").AddComponent<Renderer>();
		// Set before Wire, so Wire keeps it and does not replace it with an object named
		// "herocollider".
		rs.herocollider = a.transform;
		Wire(rs); Wire(rc); Wire(tut);
		// These start inactive so the tests can see the level turn them on.
		foreach (string n in ("tutorialcollider gamehit cam1 cam2 wind splash waterfall leaves divecam background blood countertut attacktut "
			+ "jumptut movetut tilttut swimtut chest gchest fa1 fa2 gfa goscreen victory").Split(' ')) O(n).SetActive(false);
	}

	/// <summary>
	/// A touch that begins is used to start the run.
	/// </summary>
	static void Run() { Touch(100, 100, TouchPhase.Began); }

	static GameObject Thing(string name, Vector3 at, params string[] clips)
	{
		GameObject g = Obj(name, null, at.x, at.y, at.z);
		Box(g);
		if (clips.Length > 0) Clips(g, clips);
		return g;
	}

	GameObject Hit(string name, params string[] clips)
	{
		// Placed on the pelvis and given one frame, so the collision has been handled when the
		// caller asserts.
		GameObject g = Thing(name, rc.transform.position, clips);
		Frames(1);
		return g;
	}

	bool On(string name) { return O(name).activeSelf; }
	List<AudioClip> Shots { get { return rc.caudio.shots; } }

	/// <summary>
	/// The death state: the dead clip plays, playing is cleared, the pelvis collider is off and the
	/// hit screen shows.
	/// </summary>
	void Dead()
	{
		Assert.True(hero.IsPlaying("dead B"));
		Assert.False(RStatus.playing);
		Assert.False(rc.GetComponent<Collider>().enabled);
		Assert.True(On("gamehit"));
	}

	[Fact]
	public void RunningIntoAnObstacleKillsTheHero()
	{
		PlayerPrefs.SetInt("kills", 3);
		Level(); Run();
		GameObject trap = Hit("obanimated_trap3", "Up Down");
		Dead();
		// An obstacle death adds no kills, so the text still reads 3.
		Assert.Equal("KILLS:3", rc.kills.text);
		Assert.True(trap.GetComponent<Animation>().IsPlaying("Up Down"));
		Assert.Equal(rc.achillescry, Shots[0]);
		// The player container stays still for the 10 frames after the death.
		float z = rs.transform.position.z;
		Frames(10);
		Assert.Equal(z, rs.transform.position.z);
		NoErrors();
	}

	[Fact]
	public void EnemyKilledInAttackCountsAndGivesSlowMotionThatShields()
	{
		Level(); Run();
		hero.Play("runattack1");
		GameObject lion = Thing("enemyLion", rc.transform.position, "rDie");
		// The neck sits 2 units above the lion, and the blood spawns at the neck's height.
		Obj("neck", lion.transform, 0, 2, 0);
		Frames(1);
		Assert.True(lion.GetComponent<Animation>().IsPlaying("rDie"));
		Assert.Equal(1, PlayerPrefs.GetInt("kills"));
		Assert.Equal("KILLS:1", rc.killsgame.text);
		Assert.Equal(lion.transform.position.y + 2, GameObject.Find("blood(Clone)").transform.position.y, 3);
		Assert.Equal(new[] { rc.sflesh, rc.sliongrowl }, Shots);
		// A kill during the attack keeps the run going and sets slow motion at 0.1 with a shield.
		Assert.True(RStatus.playing && RStatus.slowshield && RStatus.slowmotionattack);
		Assert.Equal(0.1f, Time.timeScale);
		Hit("obRock");                                  // shielded: nothing happens
		Assert.True(RStatus.playing && rc.GetComponent<Collider>().enabled);
		// The kill cameras follow at 1.5, 2.5 and 3.5 s: cam1, then cam2, then back to cam at
		// normal speed; the shield lasts one more second and is gone by 4.5 s.
		Seconds(1.5f);
		Assert.True(!On("cam") && On("cam1"));
		Seconds(1);
		Assert.True(!On("cam1") && On("cam2"));
		Seconds(1);
		Assert.True(!On("cam2") && On("cam"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(RStatus.slowshield && !RStatus.slowmotionattack);
		Seconds(1);
		Assert.False(RStatus.slowshield);
		NoErrors();
	}

	[Fact]
	public void EnemyTouchedOutsideAttackKillsAndEachBeastHasItsSound()
	{
		Level(); Run();
		hero.Play("runattack2");
		Hit("enemySpartanKing", "rDie");                // killed: the soldier growls
		Assert.Contains(rc.ssoldiergrowl, Shots);
		Assert.DoesNotContain(rc.sliongrowl, Shots);
		Seconds(5);                                     // slow motion and its shield are over
		Hit("enemyLion", "rDie");
		// Outside the attack, the lion kills the hero with its attack sound, the blood is placed
		// under the player at height 0.4, and kills stays at 1.
		Dead();
		Assert.Equal(rc.slionattack, Shots[Shots.Count - 1]);
		Transform blood = rc.player.Find("blood(Clone)");
		Assert.Equal(0.4f, blood.position.y, 3);
		Assert.Equal(1, PlayerPrefs.GetInt("kills"));
		NoErrors();
	}

	[Fact]
	public void TrapsDieInAttackElseEatTheHero()
	{
		Level(); Run();
		hero.Play("runattack2");
		GameObject wolf = Hit("still_wolf", "Die", "Attack", "Eat");
		// A trap met during the attack plays Die, counts a kill and slows time to 0.2 for 1 s; the
		// shield lasts another second.
		Assert.True(wolf.GetComponent<Animation>().IsPlaying("Die"));
		Assert.Equal("KILLS:1", rc.killsgame.text);
		Assert.True(RStatus.slowshield);
		Assert.Equal(0.2f, Time.timeScale);
		Seconds(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(RStatus.slowshield);
		Seconds(1);
		Assert.False(RStatus.slowshield);
		// With no shield, the bear kills the hero, plays Attack, and switches to Eat after about
		// 1.1 s.
		GameObject bear = Hit("still_bear", "Die", "Attack", "Eat");
		Dead();
		Assert.True(bear.GetComponent<Animation>().IsPlaying("Attack"));
		Seconds(1.1f);
		Assert.True(bear.GetComponent<Animation>().IsPlaying("Eat"));
		NoErrors();
	}

	[Fact]
	public void ArrowsAreBlockedInAttackElseKill()
	{
		Level(); Run();
		hero.Play("runattack1");
		GameObject blocked = Hit("flyarrow");
		// During the attack the arrow is blocked: it stays in the scene, counts a kill and plays
		// the shield sound.
		Assert.True(blocked != null && RStatus.playing);
		Assert.Equal(1, PlayerPrefs.GetInt("kills"));
		Assert.Equal(rc.sarrowshield, Shots[0]);
		Seconds(1.1f);                                  // the attack is over
		// Once the attack is over, the arrow is destroyed, kills the hero and plays the hit sound.
		GameObject arrow = Hit("flyarrow");
		Dead();
		Assert.True(arrow == null);
		Assert.Equal(rc.sarrowhit, Shots[1]);
		NoErrors();
	}

	[Fact]
	public void ArmourPiecesSetTheCountAndShowThePiece()
	{
		Level(); Run();
		// Set so the test can see the chest clear it.
		RStatus.trophyon = true;
		GameObject chest = Hit("armourChest");
		// The chest sets the count to 5, shows its pieces, gives josh the chains material and
		// destroys the pickup.
		Assert.Equal(5, RStatus.armourcount);
		Assert.Equal("5/8", rc.armourstatus.text);
		Assert.True(On("chest") && On("gchest"));
		Assert.Same(rc.chains, rc.joshrenderer.material);
		Assert.True(chest == null);
		Assert.False(RStatus.trophyon);
		Hit("armourForearm");
		Assert.Equal("8/8", rc.armourstatus.text);
		Assert.True(On("fa1") && On("fa2") && On("gfa"));
		GameObject odd = Hit("armourCape");             // no such piece: gone, count kept
		Assert.True(odd == null);
		Assert.Equal(8, RStatus.armourcount);
		// Only the chest and the forearm played sounds.
		Assert.Equal(2, Shots.Count);
		NoErrors();
	}

	[Fact]
	public void ExitTurnsTheRunIntoADive()
	{
		// Fog is on so the test can see beforedive turn it off.
		RenderSettings.fog = true;
		Level(); Run();
		// These are hit before the exit; beforedive later clears makeob and makesides.
		Hit("makeob1"); Hit("sideON");
		Hit("exit");
		// The exit stops the run, switches to the dive camera at 0.1 speed and plays the outer
		// dive clip.
		Assert.False(RStatus.running);
		Assert.True(!On("cam") && On("divecam"));
		Assert.Equal(0.1f, Time.timeScale);
		Assert.True(rc.outer.GetComponent<Animation>().IsPlaying("Routerdive"));
		// Elapsed times: diving by 1.5 s; by 2.7 s the main camera is back with Rcamdivestart,
		// speed is normal and z is 502; the background shows by 3.9 s.
		Seconds(1.5f);
		Assert.True(RStatus.diving);
		Assert.Equal(0.1f, Time.timeScale);
		Seconds(1.2f);
		Assert.True(On("cam") && !On("divecam"));
		Assert.True(rc.camanimation.IsPlaying("Rcamdivestart"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(502, rs.transform.position.z, 2);
		Assert.False(On("background"));
		Seconds(1.2f);
		Assert.True(On("background"));
		float y = rs.transform.position.y;
		// exit0 starts the fall: the hero plays dive and the armour template and background hide;
		// a second later it flies.
		Hit("exit0");
		Assert.True(rs.transform.position.y < y);      // falling at divespeed
		Assert.True(!On("armourtemplate") && !On("background"));
		Assert.True(hero.IsPlaying("dive"));
		Seconds(1);
		Assert.True(hero.IsPlaying("fly"));
		Hit("beforedive");
		Assert.False(RenderSettings.fog);
		Assert.True(On("waterfall") && On("leaves"));
		Assert.False(RStatus.makeob || RStatus.makesides);
		NoErrors();
	}

	[Fact]
	public void ImpactStartsTheSwimAndWaterendRunsAgain()
	{
		Level(); Run();
		Hit("exit");
		Seconds(3);
		// Shifted 1.5 along x so the test can see Impact0 reset x to 0.
		rs.transform.position += new Vector3(1.5f, 0, 0);
		Hit("diveaccel1");
		// diveaccel shows the tilt prompt and the wind, with the wind attached to outer; the
		// prompt is gone 3.6 s later.
		Assert.True(RStatus.diveaccel && On("tilttut") && On("wind"));
		Assert.Same(rc.outer, rc.wind.parent);
		Seconds(3.6f);
		Assert.False(On("tilttut"));
		// Set so the test can see Impact0 clear it.
		accelerometer.first = true;
		Hit("Impact0");
		// Impact0 slows time to 0.3, plays swimdive at speed 5, ends the acceleration and the
		// wind, and turns fog back on.
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(hero.IsPlaying("swimdive"));
		Assert.Equal(5f, hero["swimdive"].speed);
		Assert.Equal(0f, rs.transform.position.x);
		Assert.False(RStatus.diveaccel || accelerometer.first || On("wind"));
		Assert.True(RenderSettings.fog);
		// Impact starts swimming at normal speed, resets outer's rotation, attaches the splash to
		// outer and shows the swim prompt.
		Hit("Impact");
		Assert.True(RStatus.swimming && !RStatus.diving && RStatus.watermakeob);
		Assert.True(hero.IsPlaying("swim") && rc.camanimation.IsPlaying("Rcamswimstart"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(Quaternion.identity, rc.outer.localRotation);
		Assert.True(On("splash") && On("armourtemplate") && On("swimtut") && !On("waterfall"));
		Assert.Same(rc.outer, rc.splash.parent);
		float z = rs.transform.position.z;
		Seconds(1.2f);
		// 1.2 s later y is -547.9; 2.5 s after that z has gained more than 15 and the prompt is
		// hidden.
		Assert.Equal(-547.9f, rs.transform.position.y, 2);
		Seconds(2.5f);
		Assert.True(rs.transform.position.z > z + 15);  // swimming forward at swimspeed
		Assert.False(On("swimtut"));
		// waterend lifts y to -546.6, brings back ground running, plays edge jump up and hides the
		// splash; run follows within 1.1 s.
		Hit("waterend");
		Assert.Equal(-546.6f, rs.transform.position.y, 2);
		Assert.True(RStatus.running && RStatus.groundrunning && !RStatus.swimming);
		Assert.True(hero.IsPlaying("edge jump up") && !On("splash"));
		Seconds(1.1f);
		Assert.True(hero.IsPlaying("run"));
		NoErrors();
	}

	[Fact]
	public void TutorialShowsEachPromptOnceThenEnds()
	{
		Level(true); Run();
		Assert.True(On("tutorialcollider"));
		// Places the object on the tutorial collider, 5 units ahead of the player, so only the
		// tutorial reacts to it.
		Func<string, GameObject> ahead = n => { GameObject g = Thing(n, tut.transform.position); Frames(1); return g; };
		ahead("flyarrow");
		Assert.True(On("countertut") && RStatus.tutorialstandby && RStatus.swipedownstandby);
		// A prompt slows time to 0.02; setting it back to 1 lets the second arrow show that no
		// second pause happens.
		Assert.Equal(0.02f, Time.timeScale);
		Time.timeScale = 1;
		ahead("flyarrow");
		Assert.Equal(1f, Time.timeScale);               // shown once only
		ahead("enemyWolf");
		Assert.True(On("attacktut"));
		ahead("objump");
		Assert.True(On("jumptut") && RStatus.swipeupstandby);
		ahead("obRock");
		Assert.True(On("movetut") && RStatus.swipesidestandby);
		// Four different prompts bring counter to 4; the next obstacle ends the tutorial, hides
		// its collider and resets counter to 0.
		Assert.Equal(4, tutorialon.counter);
		ahead("obRock");
		Assert.False(RStatus.showtutorial || On("tutorialcollider"));
		Assert.True(tutorialon.countert && tutorialon.movet && tutorialon.counter == 0);
		NoErrors();
	}

	[Fact]
	public void TutorialHoldersPutAnObstacleAheadOrInASideLane()
	{
		Transform[] samples = new Transform[4];
		for (int i = 0; i < 4; i++) samples[i] = Prefab("sample" + i).transform;
		// The player stands at x 1.5 with the pelvis 20 units ahead, so the pelvis begins
		// overlapping TutHolder at z 20.
		GameObject p = Obj("P", null, 1.5f), pelvis = Obj("Bip01 Pelvis", p.transform, 0, 0, 20), exit = Obj("exit");
		Box(pelvis, 1, false);
		tutobstaclemaker[] makers = { Make<tutobstaclemaker>("TutHolder", null, 0, 0, 20), Make<tutobstaclemaker>("CounterHolder", null, 0, 0, 40) };
		foreach (tutobstaclemaker m in makers) { Box(m.gameObject, 4); m.sample = samples; m.player = p.transform; m.exit = exit.transform; }
		Frames(1);
		// TutHolder puts one of the first three samples under exit, in the player's lane 10 units
		// past the pelvis and turned 180 degrees.
		Transform a = exit.transform.GetChild(0);
		Assert.Contains(a.name, new[] { "sample0(Clone)", "sample1(Clone)", "sample2(Clone)" });
		Assert.True(a.gameObject.activeSelf);
		Assert.Equal(new Vector3(1.5f, 0, 30), a.position);
		Assert.Equal(180, a.eulerAngles.y, 2);
		// Moving the player 20 units on puts the pelvis on CounterHolder at z 40, which places its
		// obstacle 4 units to one side at z 75.
		p.transform.position = new Vector3(1.5f, 0, 20);
		Frames(1);
		Transform b = exit.transform.GetChild(1);
		Assert.Equal(4, Math.Abs(b.position.x));
		Assert.Equal(75, b.position.z);
		pelvis.name = "Bip01 Spine";                    // only the pelvis makes obstacles
		p.transform.position = new Vector3(1.5f, 0, 0);
		Frames(2);
		// Back on TutHolder, two frames add nothing, so exit still has 2 children.
		Assert.Equal(2, exit.transform.childCount);
		NoErrors();
	}

	/// <summary>
	/// Builds a goal at the given z, linked to the hero and pelvis, with the door, shake and help
	/// objects; Wire fills the remaining slots.
	/// </summary>
	game3target Target(float z)
	{
		game3target g = Make<game3target>("target", null, 0, 0, z);
		Box(g.gameObject); g.gameObject.AddComponent<AudioSource>();
		g.myachilles = hero.transform; g.pelvis = rc.gameObject; g.aura = Prefab("aura").transform;
		g.door = Clips(O("door"), "game1door").transform;
		g.shake = Clips(O("shake"), "shake").gameObject;
		Clips(O("shakeanim1"), "shake"); Clips(O("helpbutton"), "buttonupdown", "buttondownup"); Clips(O("help"), "helpon", "helpoff");
		Wire(g);
		return g;
	}

	[Fact]
	public void ReachingTheGoalWinsTheLevel()
	{
		PlayerPrefs.SetInt("completed", 2);
		// The goal 3 units ahead is reached within 0.5 s: completed goes from 2 to 3, the hero
		// walks, the door opens and speed is 3; a second later speed is 0 and the victory screen
		// shows.
		Level(); game3target g = Target(3); Run();
		Seconds(0.5f);
		Assert.Equal(3, PlayerPrefs.GetInt("completed"));
		Assert.True(hero.IsPlaying("walk") && g.dooranimation.IsPlaying("game1door"));
		Assert.Equal(3f, RStatus.speed);
		Seconds(1);
		Assert.False(RStatus.playing);
		Assert.Equal(0f, RStatus.speed);
		Assert.True(hero.IsPlaying("idle B") && On("goscreen") && On("victory") && !On("gamestuffs"));
		Assert.Equal("VICTORY", g.status.text);
		NoErrors();
	}

	[Fact]
	public void ReviveCostsTenKillsAndTooFewShakes()
	{
		PlayerPrefs.SetInt("kills", 14);
		Level(); game3target g = Target(100); Run();
		Hit("obRock");
		// Reviving after an obstacle death takes 14 kills down to 4, restarts the run, shows the
		// killer, hides the hit screen, clears ob, plays the revive clip and sets the aura 1.3
		// above the hero.
		g.revive();
		Assert.Equal(4, PlayerPrefs.GetInt("kills"));
		Assert.Equal("KILLS:4", g.killsgame.text);
		Assert.True(RStatus.playing && hero.IsPlaying("run") && On("killer") && !On("gamehit") && !RStatus.ob);
		Assert.Same(g.srevive, g.caudio.clip);
		Assert.Equal(new Vector3(0, 1.3f, 0), hero.transform.Find("aura(Clone)").localPosition);
		Assert.False(rc.GetComponent<Collider>().enabled);
		// The collider stays off for a moment and is back by 0.6 s; by 2.6 s the killer is off and
		// ob is set again.
		Seconds(0.6f);
		Assert.True(rc.GetComponent<Collider>().enabled && RStatus.playing);
		Seconds(2);
		Assert.True(!On("killer") && RStatus.ob);
		// With only 4 kills, a revive changes nothing except the shake and the no-revive clip.
		g.revive();
		Assert.Equal(4, PlayerPrefs.GetInt("kills"));
		Assert.True(g.shakeanim.IsPlaying("shake"));
		Assert.Same(g.snorevive, g.caudio.clip);
		NoErrors();
	}

	[Theory, InlineData(0, 3), InlineData(5, 5)]     // a replay of level 3 keeps later progress
	public void SkipCostsFiftyKillsAndMovesOn(int completed, int after)
	{
		PlayerPrefs.SetInt("kills", 55);
		PlayerPrefs.SetInt("completed", completed);
		mapclicks.ltl = 3;
		Level(); game3target g = Target(100); Run();
		// 55 minus 50 leaves 5; completed rises from 0 to 3, but a saved 5 stays 5.
		g.skip();
		Assert.Equal(5, PlayerPrefs.GetInt("kills"));
		Assert.Equal(after, PlayerPrefs.GetInt("completed"));
		// With 5 kills the second skip only shakes; 2.1 s after the first skip the loading scene
		// starts with ltl 4, the level after 3.
		g.skip();
		Assert.True(g.shakeanim1.IsPlaying("shake"));
		Assert.Equal(5, PlayerPrefs.GetInt("kills"));
		Seconds(2.1f);
		Assert.Equal("0loading", Application.loadedLevelName);
		Assert.Equal(4, mapclicks.ltl);
		NoErrors();
	}

	[Fact]
	public void HelpPausesAfterHalfASecondAndResumes()
	{
		Level(); game3target g = Target(100); Run();
		// Opening help plays the button and help clips, and 0.6 s later time is paused.
		g.helpclick();
		Assert.True(g.helpbutton.IsPlaying("buttonupdown") && g.help.IsPlaying("helpon"));
		Seconds(0.6f);
		Assert.Equal(0f, Time.timeScale);
		// Closing help reverses both clips and restores normal speed.
		g.helpclick();
		Assert.True(g.helpbutton.IsPlaying("buttondownup") && g.help.IsPlaying("helpoff"));
		Assert.Equal(1f, Time.timeScale);
		g.helpclick(); Frames(3); g.helpclick();        // closed before the pause: none
		Seconds(1);
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}

	[Fact]
	public void BackButtonEndsARunThenLeavesForTheMap()
	{
		Level(); Make<g1backbutton>("back"); Run();
		// The chest is picked up so the test can see the back button reset the armour count to 0.
		Hit("armourChest");
		// The first Escape ends the run and shows the menu with the player at the origin, without
		// loading a level.
		Input.PressKey(KeyCode.Escape);
		Frames(2);
		Assert.True(RStatus.home && !RStatus.playing && !RStatus.running);
		Assert.Equal(0, RStatus.armourcount);
		Assert.True(On("menu") && !On("game") && !On("chest"));
		Assert.True(hero.IsPlaying("idle B"));
		Assert.Equal(Vector3.zero, rs.transform.position);
		Assert.Equal("", Application.loadedLevelName);
		// Half speed is set so the test can see the map load restore it to 1.
		Time.timeScale = 0.5f;
		Input.PressKey(KeyCode.Escape);
		Frames(1);
		Assert.Equal("0map", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}

	[Fact]
	public void FightLevelBackButtonGoesToTheMap()
	{
		Make<game1backbutton>("back");
		// Here the first Escape loads the map.
		Input.PressKey(KeyCode.Escape);
		Frames(1);
		Assert.Equal("0map", Application.loadedLevelName);
	}
}
