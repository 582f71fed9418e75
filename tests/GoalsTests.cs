// Section E: level goals, the level 5-10 finishes and cut-scenes, the boss, the dragon, the doors.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a script by hand with the helpers below, switches off the objects the script
/// should turn on, steps frames or seconds, and then asserts the state the script has changed. The
/// seconds in these tests are cumulative, so each timing check sits between two Seconds calls.
/// </summary>
public class GoalsTests : GameTest
{
	/// <summary>Wires each unset public object field as a scene would: an object named after the field, with an Animation.</summary>
	static T W<T>(T s) where T : Component
	{
		// GetFields with no flags returns only public fields, static ones included, which is why
		// static fields are skipped below.
		foreach (var f in typeof(T).GetFields())
		{
			Type t = f.FieldType;
			// Unity's bool conversion on the cast makes a null or destroyed value count as unset.
			// A field a test has already filled is therefore left alone, so tests set special
			// fields before calling W.
			if (f.IsStatic || !typeof(UnityEngine.Object).IsAssignableFrom(t) || (f.GetValue(s) as UnityEngine.Object)) continue;
			// Clips and materials are assets, not components, so they get their own named instance
			// instead of a scene object.
			if (t == typeof(AudioClip)) { f.SetValue(s, Sound(f.Name)); continue; }
			if (t == typeof(Material)) { f.SetValue(s, new Material { name = f.Name }); continue; }
			// Every other field gets a fresh object named after the field, and it always carries
			// an Animation, so any wired object can be given clips later with C or Clips.
			GameObject g = Obj(f.Name);
			Animation a = g.AddComponent<Animation>();
			// A GameObject field takes the object, a Transform field its transform, an Animation
			// field the Animation just added, and any other type is added as a component. For
			// example, a Renderer field gets a new Renderer.
			f.SetValue(s, t == typeof(GameObject) ? g : t == typeof(Transform) ? g.transform : t == typeof(Animation) ? a : g.AddComponent(t));
		}
		return s;
	}

	/// <summary>A script on an object with a trigger box.</summary>
	static T Mk<T>(string name, float size = 1, float x = 0, float z = 0) where T : Component
	{
		// The object is made at height 0, so x and z place it on the ground plane.
		T c = Make<T>(name, null, x, 0, z);
		Box(c.gameObject, size);
		return c;
	}

	/// <summary>
	/// The hero's box is made with the flag off, unlike the boxes from Mk, and the optional clips
	/// go on the hero's own object.
	/// </summary>
	static GameObject Hero(float x = 0, float z = 0, params string[] clips)
	{
		GameObject h = Obj("Achilles", null, x, 0, z);
		Box(h, 1, false);
		Clips(h, clips);
		return h;
	}

	/// <summary>
	/// Takes either a GameObject or any Component, so the helpers below accept fields of either
	/// kind.
	/// </summary>
	static GameObject G(UnityEngine.Object x) { return x as GameObject ?? ((Component)x).gameObject; }
	static void Off(params UnityEngine.Object[] xs) { foreach (var x in xs) G(x).SetActive(false); }
	/// <summary>
	/// activeInHierarchy is used, so an object under an inactive parent counts as off.
	/// </summary>
	static bool On(UnityEngine.Object x) { return G(x).activeInHierarchy; }
	static void C(Component c, params string[] clips) { Clips(c.gameObject, clips); }
	static bool Plays(Component c, string clip) { return c.GetComponent<Animation>().IsPlaying(clip); }
	/// <summary>
	/// The sword's box is live for one frame so whatever overlaps it gets a contact. It then stays
	/// off for a frame so the next Hit begins a new contact.
	/// </summary>
	static void Hit(GameObject sword) { sword.SetActive(true); Frames(1); sword.SetActive(false); Frames(1); }
	/// <summary>
	/// Steps at most 3000 times and then asserts, so a condition that never comes true fails the
	/// test instead of hanging it.
	/// </summary>
	static void Until(Func<bool> c) { for (int i = 0; i < 3000 && !c(); i++) Engine.Step(); Assert.True(c()); }

	[Fact]
	public void Level1GoalRaisesCompletedWalksInThenVictory()
	{
		var t = Mk<game1target>("target", 2);
		t.achilles = Hero(0, 0, "walk").transform;
		C(W(t).door, "game1door");
		Off(t.goscreen, t.victory, t.killer);
		Frames(1);
		// One frame in the hero's box is enough: the level counter is 1, completed is raised to 1,
		// and the real hero is hidden.
		Assert.True(mapclicks.ltl == 1 && PlayerPrefs.GetInt("completed") == 1 && !On(t.achilles));
		Assert.True(t.myachilles.parent == t.inner && Plays(t.myachilles, "walk") && Plays(t.door, "game1door"));
		// The go-screen must still be off at 2.4 s and on by 2.6 s.
		Seconds(2.4f);
		Assert.False(On(t.goscreen));
		Seconds(0.2f);
		Assert.True(On(t.goscreen) && On(t.victory) && On(t.killer) && t.status.text == "VICTORY");
		Assert.False(On(t.fallen) || On(t.gamestuffs) || On(t.joystick) || On(t.gamebuttons));
		// The killer object is back off by about 3.7 s.
		Seconds(1.1f);
		Assert.False(On(t.killer));
		// restart leaves the level at 1, while next raises it to 2 and loads "0loading".
		t.restart();
		Assert.Equal(1, mapclicks.ltl);
		t.next();
		Assert.True(mapclicks.ltl == 2 && Application.loadedLevelName == "0loading");
		t.home();
		Assert.Equal("0map", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void Level2GoalNeverLowersCompletedAndShowsVictoryAfterFiveSeconds()
	{
		// completed is preset above this level, so the later check proves a level-2 finish never
		// lowers it.
		PlayerPrefs.SetInt("completed", 5);
		var t = Mk<game2target>("target", 2);
		t.achilles = Hero(0, 0, "walk", "idle B").transform;
		C(W(t).targetentity, "interact0", "interact1");
		Off(t.goscreen, t.victory);
		Frames(1);
		Assert.True(mapclicks.ltl == 2 && PlayerPrefs.GetInt("completed") == 5 && !PlayerPrefs.HasKey("prophecy"));
		Assert.True(Plays(t.myachilles, "walk") && Plays(t.targetentity, "interact0"));
		Assert.False(On(t.achilles) || On(t.joystick) || On(t.map));
		Seconds(3.1f);
		Assert.True(Plays(t.myachilles, "idle B") && !On(t.goscreen));
		Seconds(2);
		Assert.True(On(t.goscreen) && On(t.victory));
		t.rateus();
		// rateus opens exactly one URL.
		Assert.Single(Engine.openedUrls);
		// next moves the counter to 3 and restart sets it back to 2, so restart does not just keep
		// the current value.
		t.next();
		Assert.Equal(3, mapclicks.ltl);
		t.restart();
		Assert.Equal(2, mapclicks.ltl);
		t.prophasy();
		Assert.True(mapclicks.prophasy && Application.loadedLevelName == "0map");
		NoErrors();
	}

	[Fact]
	public void Level5DummiesKeepCompanyAndRevive()
	{
		var g = Mk<g5gameover>("g5", 2);
		g.gameObject.AddComponent<AudioSource>();
		g.glow = Prefab("glow").transform;
		W(g).camanim = null; // the scene wires the cameras; Start caches the Animation as mycamanim
		C(g.hero, "standblinktouch");
		C(g.heroine, "sit");
		C(g.mycam, "g5cam");
		g.speaker.gameObject.AddComponent<AudioSource>();
		Off(g.victory);
		// The hero is moved to x = 3 before the first frame, away from the script's box.
		g.hero.position = new Vector3(3, 0, 0);
		Frames(1);
		// Start sets the counter to 5 and doubles the speed of the hero's "standblinktouch" clip.
		Assert.True(mapclicks.ltl == 5 && g.heroanim["standblinktouch"].speed == 2);
		// A box named "heroedummy" entering the script's box starts the romance clip on the
		// speaker and shows victory.
		Box(Obj("heroedummy"));
		Frames(1);
		Assert.True(g.aspeaker.isPlaying && g.aspeaker.clip == g.sromance && On(g.victory));
		Assert.True(Plays(g.heroine, "sit") && Plays(g.mycam, "g5cam"));
		// A "targeteddummy" contact places the glow at the hero's position and leaves game over
		// off.
		Box(Obj("targeteddummy"));
		Frames(1);
		Assert.True(On(g.myglow) && g.myglow.position == g.hero.position && !On(g.gameover));
		// switchsword toggles between the hand sword and the back sword, and each call flips
		// swordinhand.
		g.switchsword();
		Assert.True(g.swordinhand && On(g.handsword) && !On(g.backsword));
		g.switchsword();
		Assert.True(!g.swordinhand && !On(g.handsword) && On(g.backsword));
		g4life.life = 100;
		g.updatelife();
		// A life of 100 fills a quarter of the bar.
		Assert.Equal(0.25f, g.lifebar.fillAmount);
		NoErrors();
	}

	[Fact]
	public void Level6PrincessFollowsStopsAtTheHeroAndShowsOff()
	{
		var hero = Hero(0, 10);
		var p = Mk<g6princess>("Princess");
		p.achilles = p.hero = hero.transform;
		p.princess = p.transform;
		W(p);
		C(p, "stand", "run:loop", "attack 4");
		Off(p.mycamaxis, p.trail, p.princesskiller);
		// Starting 10 units behind the hero, after 4 s the princess has stopped about one unit
		// short (z 8.9 to 9.2), stopped following, and is standing.
		Seconds(4);
		Assert.True(mapclicks.ltl == 6 && !p.follow && Plays(p, "stand"));
		Assert.InRange(p.transform.position.z, 8.9f, 9.2f);
		// After the hero jumps to z = 20, following resumes between 0.4 s and 0.6 s later, with
		// the "run" clip.
		hero.transform.position = new Vector3(0, 0, 20);
		Seconds(0.4f);
		Assert.False(p.follow);
		Seconds(0.2f);
		Assert.True(p.follow && Plays(p, "run"));
		// The dummy is put at the princess's own z so her box meets it on the next frame.
		Box(Obj("dymmyforprincess", null, 0, 0, p.transform.position.z));
		Frames(1);
		// The show-off scene halves time and puts the princess at z 218 and the hero at z 210,
		// whatever their positions were before.
		Assert.True(Time.timeScale == 0.5f && p.transform.position.z == 218 && hero.transform.position.z == 210);
		Assert.True(Plays(p, "attack 4") && On(p.mycamaxis) && !On(p.cam) && !On(p.joystick) && !hero.GetComponent<Collider>().enabled);
		// The trail and killer appear by 3.7 s, control returns by 10.1 s, and the trail is off a
		// second later.
		Seconds(3.7f);
		Assert.True(On(p.trail) && On(p.princesskiller));
		Seconds(6.4f);
		Assert.True(Time.timeScale == 1 && On(p.cam) && On(p.joystick) && hero.GetComponent<Collider>().enabled);
		Seconds(1);
		Assert.False(On(p.trail));
		NoErrors();
	}

	[Fact]
	public void Level6HeroAloneGetsThePromptBothAboardSailToVictory()
	{
		var ship = Obj("ship");
		var t = Mk<g6target>("target", 4);
		// The target sits under the ship, and the same transform is what riders are parented to.
		t.transform.parent = t.ship = ship.transform;
		C(W(t).message, "targetmessage");
		Off(t.goscreen, t.victory, t.mycam, t.splash);
		Frames(1);
		Assert.Equal("Come back with Princess !", t.message.text);
		// The hero lands inside the target's size-4 box at the origin. The prompt animation and
		// the parenting to the ship both come between 1.9 s and 2.1 s later.
		var hero = Hero();
		Seconds(1.9f);
		Assert.False(Plays(t.message, "targetmessage"));
		Seconds(0.2f);
		Assert.True(Plays(t.message, "targetmessage") && hero.transform.parent == ship.transform);
		// A princess contact while the hero is aboard marks level 6 completed, starts the ship,
		// swaps cameras and parents her to the ship too.
		var princess = Obj("Princess");
		Box(princess, 1, false);
		Frames(1);
		Assert.True(PlayerPrefs.GetInt("completed") == 6 && t.shipmove && On(t.mycam) && !On(t.cam));
		Assert.True(princess.transform.parent == ship.transform);
		// After 9.8 s of sailing, the ship has carried the hero to z 9.7 to 10, and victory shows
		// within 0.3 s more.
		Seconds(9.8f);
		Assert.False(On(t.goscreen));
		Assert.InRange(hero.transform.position.z, 9.7f, 10f);
		Seconds(0.3f);
		Assert.True(On(t.goscreen) && On(t.victory));
		NoErrors();
	}

	[Fact]
	public void Level7CutSceneRunsItsCamerasAndALateTouchSkipsIt()
	{
		var c = W(Make<g7cutscene>("cut"));
		Clips(c.cam1, "g7cam1");
		Clips(c.villan, "attack3");
		C(c.screenanim, "screenon");
		Off(c.cam1, c.cam2, c.cam3, c.princepos);
		// A touch at the start only restores time to 1. The scene stays on, so an early touch does
		// not skip it.
		Time.timeScale = 0.3f;
		Touch(0, 0, TouchPhase.Ended);
		Assert.True(Time.timeScale == 1 && mapclicks.ltl == 7 && On(c));
		// The cameras follow in order: cam1 by 3.6 s, then cam2 with the villain's attack at half
		// time by 6.6 s, then cam3 by 10.6 s.
		Seconds(3.6f);
		Assert.True(On(c.cam1) && Plays(c.cam1anim, "g7cam1"));
		Seconds(3);
		Assert.True(On(c.cam2) && !On(c.cam1) && Plays(c.villananim, "attack3") && Time.timeScale == 0.5f);
		Seconds(4);
		Assert.True(On(c.cam3) && !On(c.cam2));
		// A touch during cam3 now skips the scene: time returns to 1, the scene turns off, the
		// prince position turns on, and the screen animation plays.
		Touch(0, 0, TouchPhase.Ended);
		Assert.True(Time.timeScale == 1 && !On(c) && On(c.princepos) && Plays(c.screenanim, "screenon"));
		Frames(1);
		Assert.True(c.passengers == null);
		NoErrors();
	}

	[Fact]
	public void Level7ArrowHitsThePrincessThenTheCrySceneFollows()
	{
		var princess = Obj("Princess");
		Box(princess, 1, false);
		Clips(princess, "hit 1", "death");
		// The arrow's box overlaps the princess at the origin, so the hit comes on the first
		// frame.
		var a = Mk<g7cutscene2>("arrow");
		a.gameObject.AddComponent<AudioSource>();
		a.princess = princess;
		// The chest sits one unit above the princess and is her child; the arrow and the blood
		// both end up parented to it.
		a.princesschest = Obj("chest", princess.transform, 0, 1, 0);
		a.blood = Prefab("blood").transform;
		Off(W(a).cam, a.princepos);
		Frames(1);
		// The first frame slows time to 0.1, turns off the princess's collider and plays "hit 1".
		Assert.True(Time.timeScale == 0.1f && !princess.GetComponent<Collider>().enabled && Plays(princess.transform, "hit 1"));
		// The trail stays on until between 8.2 s and 8.4 s, then gives way to the camera and the
		// arrow sticking in the chest.
		Seconds(8.2f);
		Assert.True(On(a.trail));
		Seconds(0.2f);
		Assert.True(!On(a.trail) && On(a.cam) && a.transform.parent == a.princesschest.transform);
		Assert.True(On(a.myblood) && a.myblood.parent == a.princesschest.transform);
		// The blood is turned to 90 degrees about z, checked to two decimals.
		Assert.Equal(90, a.myblood.eulerAngles.z, 2);
		Seconds(7.6f);
		Assert.True(On(a.princepos) && a.passengers == null);
		C(a.screenanim, "screenon");
		Touch(0, 0, TouchPhase.Ended);                 // a touch then skips: the screen fades and the arrow's work ends
		Assert.True(Plays(a.screenanim, "screenon") && !On(a));
		NoErrors();
	}

	[Fact]
	public void Level7ShipFireSceneGivesControlBack()
	{
		var c = Make<g7cutscene3>("cut3");
		c.ship = Obj("ship");
		// A Renderer is added to the ship so its material swaps to tex1 and then tex2 can be read
		// back.
		var r = c.ship.AddComponent<Renderer>();
		C(W(c).heroanim, "cry", "mourn");
		Off(c.achilles, c.joystick, c.fire1, c.fire2, c.fire3);
		Frames(1);
		Assert.True(Time.timeScale == 0.6f && c.heroanim.IsPlaying("cry"));
		Seconds(1.9f);
		// "mourn" takes over by 1.9 s at half speed.
		Assert.True(c.heroanim.IsPlaying("mourn") && c.heroanim["mourn"].speed == 0.5f);
		Seconds(8);
		// At 9.9 s the third fire is on and the ship uses tex1, while the hero is still hidden.
		Assert.True(On(c.fire3) && r.material == c.tex1 && !On(c.achilles));
		Seconds(3);
		// By 12.9 s control is back with tex2 and normal time, and c compares equal to null, which
		// Unity does for a destroyed component.
		Assert.True(On(c.achilles) && On(c.joystick) && r.material == c.tex2 && c == null && Time.timeScale == 1);
		NoErrors();
	}

	[Fact]
	public void Level7RamWalksBackwardsThenStands()
	{
		var a = Clips(Make<g7ramend>("ram").gameObject, "walk:3", "ready:loop");
		Seconds(1);
		Assert.True(a.IsPlaying("walk"));
		// The walk clip's time after one second is checked, not just that it plays, so its start
		// point and direction are pinned.
		Assert.InRange(a["walk"].time, 1.5f, 1.7f);
		Seconds(1.1f);
		// "ready" has taken over by 2.1 s.
		Assert.True(a.IsPlaying("ready") && !a.IsPlaying("walk"));
		NoErrors();
	}

	[Fact]
	public void Level8And9FinishesRaiseCompleted()
	{
		var g = Mk<groundvillan>("groundvillan");
		g.soul = Prefab("soul").transform;
		C(W(g).villananim, "rDie");
		Off(g.goscreen, g.victory);
		var sword = Obj("sword");
		// The sword is made active at the origin, inside the villain's box, so the first frame
		// already counts as the killing contact.
		Box(sword);
		Frames(1);
		// The soul spawned on the kill is kept so later checks can see it is reused and then
		// destroyed.
		var soul = g.mylife;
		Assert.True(PlayerPrefs.GetInt("completed") == 8 && Time.timeScale == 0.5f);
		Assert.True(Plays(g.villananim, "rDie") && On(soul) && !On(g.joystick));
		// A second contact does not spawn a second soul.
		Hit(sword);
		Assert.True(g.mylife == soul);
		// Victory shows between 5.8 s and 6.1 s, with time back to 1, and the soul is gone within
		// a second after.
		Seconds(5.8f);
		Assert.False(On(g.victory));
		Seconds(0.3f);
		Assert.True(On(g.goscreen) && On(g.victory) && Time.timeScale == 1);
		Seconds(1);
		Assert.True(soul == null);
		// The level-9 target is put at x = 20, with the hero, away from the level-8 objects at the
		// origin.
		var t = Mk<g9target>("g9target", 1, 20);
		C(W(t).heroanim, "stand:loop");
		Off(t.goscreen, t.victory, t.bliss);
		Hero(20);
		Frames(1);
		// One frame of contact sets level 9, turns on the arrow shield state and records completed
		// as 9.
		Assert.True(mapclicks.ltl == 9 && StatesCS.arrowshieldedon && PlayerPrefs.GetInt("completed") == 9);
		Assert.True(On(t.bliss) && !On(t.joystick) && t.heroanim.IsPlaying("stand"));
		Seconds(2.1f);
		Assert.True(On(t.goscreen) && On(t.victory));
		NoErrors();
	}

	static readonly string[] bossclips = { "run00:loop", "idle03:loop", "shield1", "shield2", "shield3", "shield4", "attack1", "attack2", "attack3", "attack4", "attacksa1", "kneel", "walk01" };

	/// <summary>
	/// The sword starts off, so only Hit decides when it touches anything.
	/// </summary>
	static GameObject Sword() { var s = Obj("sword"); Box(s); s.SetActive(false); return s; }

	[Fact]
	public void BossBlocksUntilKneelingTakes10Or30AndFleesBelow750()
	{
		// The boss tests set the shared alive flag first, since state from another test can carry
		// over.
		StatesCS.alive = true;
		var hero = Hero(0, 4);
		var v = Mk<villan>("villan");
		v.gameObject.AddComponent<AudioSource>();
		Clips(v.gameObject, "fleing");
		v.achilles = hero.transform;
		v.samplehf = Prefab("hf");
		// The second target has its own box ten units behind the boss.
		v.secondtarget = Obj("secondtarget1", null, 0, 0, -10).transform;
		Box(v.secondtarget.gameObject);
		C(W(v).inneranimation, bossclips);
		Off(v.nextvillan);
		var sword = Sword();
		Seconds(3.5f);
		Assert.True(v.heroin && !v.go && On(v.gamebuttons));
		// A hit before the boss is vulnerable is blocked: life stays 1000, it shields, and a spark
		// is parented to it.
		sword.transform.position = v.transform.position;
		Hit(sword);
		Assert.True(villan.life == 1000 && v.shielding && v.spark1.parent == v.transform);
		Until(() => v.vulnerable);
		Assert.True(v.hellfire.name == "hf(Clone)" && On(v.hellfire) && v.aim.transform.position == hero.transform.position);
		// Attack type 1 takes 10: 1000 becomes 990, a bar fill of 0.99.
		attack.attacktype = 1;
		Hit(sword);
		Assert.Equal(990, villan.life);
		Assert.Equal(0.99f, v.lifebar.fillAmount, 4);
		// Attack type 11 takes 30: 990 becomes 960.
		attack.attacktype = 11;
		Hit(sword);
		Assert.Equal(960, villan.life);
		// Seven more hits of 30 bring life to exactly 750, which does not start the flight; the
		// eighth, to 720, does.
		for (int i = 0; i < 7; i++) Hit(sword);
		Assert.False(v.fleing);
		Hit(sword);
		Assert.True(v.fleing && v.second && v.go && !v.fighting && !On(v.gamebuttons));
		// Within 20 s the boss is gone, the next boss is on, and control and normal time are back.
		Seconds(20);
		Assert.True(!On(v) && On(v.nextvillan) && On(v.cam) && On(v.gamebuttons) && Time.timeScale == 1);
		NoErrors();
	}

	[Fact]
	public void SecondBossPhaseDiesToSalvationAndVictory()
	{
		StatesCS.alive = true;
		// A fixed seed makes the boss's random attack choices repeat from run to run.
		UnityEngine.Random.InitState(3);
		var hero = Hero(0, 6);
		// A second, larger box on the hero gives it a wider reach.
		Box(hero, 5, false);
		// The knight collider sits under "Bip001" under the hero and must be switched off when the
		// boss dies.
		var knight = Obj("RoyalKnight", Obj("Bip001", hero.transform).transform).AddComponent<Collider>();
		var sal = Make<salvation>("salvation");
		sal.gameObject.SetActive(false);
		C(W(sal).achilles, "attack 3", "ready");
		C(sal.ares, "hit", "kneel");
		Off(sal.gameover, sal.victory);
		var s = Mk<secondvillan>("boss");
		s.gameObject.AddComponent<AudioSource>();
		s.achilles = hero.transform;
		s.salvation = sal.gameObject;
		C(W(s).inneranimation, bossclips);
		var sword = Sword();
		Frames(1);
		// The second phase starts at 750 life with a 0.75 fill, in slowed time with the intro
		// camera.
		Assert.True(Time.timeScale == 0.3f && villan.life == 750 && On(s.introcam) && !On(s.cam));
		Assert.Equal(0.75f, s.lifebar.fillAmount, 4);
		Seconds(10.1f);
		Assert.True(On(s.cam) && !On(s.introcam) && Time.timeScale == 1);
		Seconds(4.5f);
		Assert.True(s.inrange && s.heroin && !s.go);
		sword.transform.position = s.transform.position;
		Until(() => s.vulnerable);
		attack.attacktype = 1;
		Hit(sword);
		Assert.Equal(740, villan.life);
		Until(() => !s.vulnerable);
		Assert.True(Plays(s.inneranimation, "attack" + s.attacktype));
		Until(() => s.vulnerable);
		attack.attacktype = 11;
		// From 740, 24 hits of 30 leave 20, so the boss lives. The 25th takes it below zero, and
		// it dies.
		for (int i = 0; i < 24; i++) Hit(sword);
		Assert.False(s.dead);
		Hit(sword);
		Assert.True(s.dead && Time.timeScale == 0.5f && !knight.enabled && PlayerPrefs.GetInt("completed") == 10);
		// At 2.1 s the hero is hidden and the salvation scene replaces the boss, and victory
		// follows at 14.6 s.
		Seconds(2.1f);
		Assert.True(!On(hero) && On(sal) && !On(s) && !On(sal.gamebuttons));
		Seconds(12.5f);
		Assert.True(On(sal.gameover) && On(sal.victory) && Time.timeScale == 1);
		NoErrors();
	}

	/// <summary>The flying dragon, its clips, and the hero it circles; its clips' events are called as the clips would.</summary>
	static dragon Flyer(GameObject hero)
	{
		var d = Mk<dragon>("dragon", 1, 0, 50);
		d.achilles = hero;
		C(W(d).inneranim, "fly breath fire", "fly:loop", "rise");
		C(d.outeranim, "dragonrises", "dragonturn", "dragonpass1", "dragonpass2", "dragondescends:2", "dragontostart");
		Frames(1);
		return d;
	}

	[Fact]
	public void DragonCirclesPassesWithFireAndLandsOnPelvisContact()
	{
		var hero = Obj("Achilles", null, 10, 0, 0);
		var d = Flyer(hero);
		// The flags a real chase would set are set by hand, so the attack path runs without one.
		d.heroin = d.dragonboundary = d.dragonalert = true;
		d.inner.transform.position = new Vector3(20, 5, 0);
		Assert.True(On(d.normaljy) && !On(d.dragonjy) && d.speakersource.clip == d.normalmusic);
		// Unity runs a coroutine up to its first yield inside StartCoroutine, so the flying flags
		// are already set on the next line without a step.
		d.StartCoroutine("riseup");
		Assert.True(StatesCS.dragonflying && !DragonFight.grounded);
		// These three calls stand in for the clip events that would drive the attack.
		d.followachilles();
		d.dragonhuntway();
		d.startattack();
		Frames(1);
		Assert.Equal(359.7f, d.rotator.transform.eulerAngles.y, 2);
		Assert.True(d.outer.transform.localPosition.z == -30 && d.rotator.transform.position == hero.transform.position);
		Assert.Equal(new Vector3(0, 90, 0), hero.transform.eulerAngles);
		Seconds(6);
		Assert.True(Plays(d.inneranim, "fly breath fire") && Plays(d.outeranim, "dragonpass1"));
		Seconds(6);
		Assert.True(Plays(d.outeranim, "dragonpass2"));
		// The pelvis box is placed at the dragon's z = 50, so it meets the dragon's box there.
		Box(Obj("Bip01 Pelvis", null, 0, 0, 50), 1, false);
		Seconds(3.1f);
		// Pelvis contact ends the following and starts the descent with the rotator back at the
		// origin.
		Assert.True(!d.follow && Plays(d.outeranim, "dragondescends") && d.rotator.transform.position == Vector3.zero);
		Seconds(2.5f);
		// By 5.6 s after the contact the dragon has landed: grounded is set and the dragon
		// joystick is on.
		Assert.False(StatesCS.dragonflying || d.dragonretreating);
		Assert.True(DragonFight.grounded && On(d.dragonjy));
		Seconds(0.5f);
		Assert.False(Plays(d.outeranim, "dragonpass1"));
		NoErrors();
	}

	/// <summary>The landed dragon's script, with its compass, fire and aim prefabs and clips.</summary>
	static grounddragon Ground(GameObject hero)
	{
		var g = Mk<grounddragon>("grounddragon");
		// The script's dragon is its own object, so its moves and turns are read from g.transform.
		g.dragon = g.gameObject;
		g.achilles = hero.transform;
		g.compass = Obj("compass", g.transform).transform;
		g.samplehf = Prefab("hf");
		g.aimsample = Prefab("aim");
		C(W(g).dragonanim, "walk:loop", "idle:loop", "breath fire", "rise");
		C(g.infernoanim, "inferno20s:20");
		return g;
	}

	[Fact]
	public void GroundDragonApproachesTurnsBreathesFireAndCastsEvery20s()
	{
		var hero = Hero(0, 10);
		var d = Flyer(hero);
		// Rising and then sitting lands the dragon within 2.6 s.
		d.StartCoroutine("riseup");
		d.StartCoroutine("sitdown");
		Seconds(2.6f);
		Assert.True(DragonFight.grounded && !StatesCS.dragonflying);
		var g = Ground(hero);
		Off(g.inferno);
		Frames(1);
		Assert.True(On(g.inferno) && Plays(g.infernoanim, "inferno20s"));
		// From the origin, the dragon walks to about one unit short of the hero at z = 10, stops
		// and breathes fire with the hot material.
		Seconds(5);
		Assert.True(g.go == 0 && Plays(g.dragonanim, "breath fire") && g.deadzonerenderer.material == g.hotmat);
		Assert.InRange(g.transform.position.z, 8.9f, 9.1f);
		// Shifting the hero 0.9 sideways makes the dragon turn. After 1.6 s its yaw is 20 to 23
		// degrees, walking with the normal material.
		hero.transform.position = new Vector3(0.9f, 0, 10);
		Seconds(1.6f);
		Assert.InRange(g.transform.eulerAngles.y, 20, 23);
		Assert.True(Plays(g.dragonanim, "walk") && g.deadzonerenderer.material == g.nmat);
		// By 2.5 s more it faces the compass heading within a degree and breathes fire again.
		Seconds(2.5f);
		Assert.InRange(g.transform.eulerAngles.y - g.compass.eulerAngles.y, -1, 1);
		Assert.True(Plays(g.dragonanim, "breath fire"));
		Until(() => g.hellfire.name == "hf(Clone)");
		var h1 = g.hellfire;
		// The cast puts hellfire at height 4, plays "rise" and aims at the hero's position.
		Assert.True(On(h1) && h1.transform.position.y == 4 && Plays(g.dragonanim, "rise"));
		Assert.True(g.aim.name == "aim(Clone)" && g.aim.transform.position == hero.transform.position);
		// The next cast comes between 19.9 s and 20.1 s later with a new hellfire, and the earlier
		// one still exists.
		Seconds(19.9f);
		Assert.True(g.hellfire == h1);
		Seconds(0.2f);
		Assert.True(g.hellfire != h1 && h1 && On(g.hellfire));
		NoErrors();
	}

	[Fact]
	public void GroundDragonCountsContactsFromItsLandingAndTurnsTheShortWay()
	{
		var hero = Hero(0.1f, 0.6f);
		var d = Flyer(hero);
		var g = Ground(hero);
		d.StartCoroutine("riseup");
		d.StartCoroutine("sitdown");
		Frames(1);                                     // the hero meets the dragon while it still flies
		Seconds(2.6f);
		Assert.True(DragonFight.grounded);
		hero.transform.position = new Vector3(0.1f, 0, 3);
		Frames(1);                                     // and steps away once it has landed
		// The contact made while the dragon still flew is not counted, so the count starts at zero
		// after landing.
		Assert.Equal(0, g.collidercount);
		Until(() => g.go == 0);                        // the next contact stops it
		// The hero stands slightly to the dragon's left, so the heading to it lies just below 360
		// degrees.
		hero.transform.position = g.transform.position + new Vector3(-0.1f, 0, 0.6f);
		Seconds(1.5f);                                 // the hero's heading now lies across 0/360 from the dragon's
		// DeltaAngle measures the shortest difference, so headings on either side of 0/360 compare
		// as close.
		Assert.InRange(Mathf.Abs(Mathf.DeltaAngle(g.transform.eulerAngles.y, g.compass.eulerAngles.y)), 0, 1);
		NoErrors();
	}

	[Fact]
	public void Level10IntroRunsItsCamerasAndStartsTheFight()
	{
		var c = Make<g10cut>("g10cut");
		c.samplehf = Prefab("hf");
		c.cracksample = Prefab("crack");
		c.aimsample = Prefab("aim");
		// The hero is put at (1, 1, 1) so the aim's later position can be told from the origin.
		W(c).achilles.transform.position = Vector3.one;
		C(c.cam, "g10cut1");
		C(c.walkingdudeanim, "drawskyte", "idle", "attacksa1", "idle03");
		Off(c.cam1, c.cam11, c.cam2, c.cut2, c.villan);
		Frames(1);
		Assert.True(Time.timeScale == 0.5f && Plays(c.cam, "g10cut1"));
		// Cameras follow at 4.5 s, 8.9 s and 12.4 s, the hellfire, crack and aim by 25.4 s, cam2
		// by 27.4 s, and the villain by 33.9 s.
		Seconds(4.5f);
		Assert.True(On(c.cam1) && !On(c.cam));
		Seconds(4.4f);
		Assert.True(On(c.cam11) && !On(c.cam1));
		Seconds(3.5f);
		Assert.True(On(c.cut2) && !On(c.sittingdude));
		Seconds(13);
		Assert.True(On(c.hellfire) && c.crack.name == "crack(Clone)" && On(c.aim) && c.aim.transform.position == Vector3.one);
		Seconds(2);
		Assert.True(On(c.cam2) && !On(c.cam3));
		Seconds(6.5f);
		Assert.True(On(c.villan) && !On(c) && !On(c.cut2));
		NoErrors();
	}

	[Fact]
	public void TrapdoorHoldsTheDoorUpForItsDelay()
	{
		var d = Mk<trapdoor>("door20");
		d.hero = Hero(0, 0, "push", "idle B").transform;
		C(W(d).doorobject, "doorslideup", "doorslidedown");
		C(d.bar, "door20s:20");
		Off(d.cam3, d.bigbar);
		Frames(1);
		// First contact sets delay 20, holds the shared action flag, disables the door collider,
		// slides the door up, and turns the hero to 90 degrees to push.
		Assert.True(d.delay == 20 && d.on && StatesCS.action && !d.doorcollider.enabled && Plays(d.doorobject, "doorslideup"));
		Assert.True(Plays(d.hero, "push") && On(d.cam3) && !On(d.joystick));
		Assert.Equal(90, d.hero.eulerAngles.y, 2);
		// Moving the hero away ends the push: by 2.1 s the normal camera and the big bar are back
		// with the 20-second bar clip.
		d.hero.position = new Vector3(5, 0, 0);
		Seconds(2.1f);
		Assert.True(!StatesCS.action && On(d.cam) && On(d.bigbar) && Plays(d.bar, "door20s"));
		// The door stays up until between 21.9 s and 22.1 s, that is, 20 s after the push ends,
		// and then slides down.
		Seconds(19.8f);
		Assert.True(d.on && On(d.bigbar));
		Seconds(0.2f);
		Assert.True(!d.on && d.doorcollider.enabled && !On(d.bigbar) && Plays(d.doorobject, "doorslidedown"));
		NoErrors();
	}

	[Fact]
	public void HingeSwingsOverOneOverSpeedSeconds()
	{
		var h = Make<HingeScript>("hinge");
		var r = Make<HingeScript>("hinge right");
		// A speed of 2 gives a swing of 1/2 = 0.5 s for the full 90 degrees.
		h.m_DoorSpeed = r.m_DoorSpeed = 2;
		r.m_TurnRight = true;
		Frames(3);
		Assert.Equal(0, h.transform.localEulerAngles.z, 2);
		h.closed = r.closed = false;
		// Fixed steps of 0.05 s for 0.25 s reach half of 90, which is 45.
		Engine.Run(0.25f, 0.05f);
		Assert.Equal(45, h.transform.localEulerAngles.z, 2);
		// 0.3 s more passes the 0.5 s mark. The left hinge stops at 90, and the right one, turning
		// the other way, stops at 270, which is -90.
		Seconds(0.3f);
		Assert.Equal(90, h.transform.localEulerAngles.z, 2);
		Assert.Equal(270, r.transform.localEulerAngles.z, 2);
		// Closing takes the same 0.5 s back to 0, and the test allows 0.55 s.
		h.closed = true;
		Seconds(0.55f);
		Assert.Equal(0, h.transform.localEulerAngles.z, 2);
		NoErrors();
	}
}
