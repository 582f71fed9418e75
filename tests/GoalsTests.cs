// Section E: level goals, the level 5-10 finishes and cut-scenes, the boss, the dragon, the doors.
using System;
using UnityEngine;
using Xunit;

public class GoalsTests : GameTest
{
	/// <summary>Wires every unset public object field as a scene would: an object named after the field (with an Animation).</summary>
	static T W<T>(T s) where T : Component
	{
		foreach (var f in typeof(T).GetFields())
		{
			Type t = f.FieldType;
			if (f.IsStatic || !typeof(UnityEngine.Object).IsAssignableFrom(t) || (f.GetValue(s) as UnityEngine.Object)) continue;
			if (t == typeof(AudioClip)) { f.SetValue(s, Sound(f.Name)); continue; }
			if (t == typeof(Material)) { f.SetValue(s, new Material { name = f.Name }); continue; }
			GameObject g = Obj(f.Name);
			Animation a = g.AddComponent<Animation>();
			f.SetValue(s, t == typeof(GameObject) ? g : t == typeof(Transform) ? g.transform : t == typeof(Animation) ? a : g.AddComponent(t));
		}
		return s;
	}

	static GameObject Hero(float x = 0, float z = 0, params string[] clips)
	{
		GameObject h = Obj("Achilles", null, x, 0, z);
		Box(h, 1, false);
		Clips(h, clips);
		return h;
	}

	static void Off(params UnityEngine.Object[] xs) { foreach (var x in xs) (x as GameObject ?? ((Component)x).gameObject).SetActive(false); }
	static void Hit(GameObject sword) { sword.SetActive(true); Frames(1); sword.SetActive(false); Frames(1); }
	static void Until(Func<bool> c) { for (int i = 0; i < 3000 && !c(); i++) Engine.Step(); Assert.True(c()); }
	static bool On(Component c) { return c.gameObject.activeInHierarchy; }
	static bool Plays(Component c, string clip) { return c.GetComponent<Animation>().IsPlaying(clip); }

	[Fact]
	public void Level1GoalRaisesCompletedWalksInThenVictory()
	{
		var t = Make<game1target>("target");
		Box(t.gameObject, 2);
		t.achilles = Hero(0, 0, "walk").transform;
		W(t);
		Clips(t.door.gameObject, "game1door");
		Off(t.goscreen, t.victory, t.killer);
		Frames(1);
		Assert.Equal(1, mapclicks.ltl);
		Assert.Equal(1, PlayerPrefs.GetInt("completed"));
		Assert.False(On(t.achilles));
		Assert.Equal(t.inner, t.myachilles.parent);
		Assert.True(Plays(t.myachilles, "walk") && Plays(t.door, "game1door"));
		Seconds(2.4f);
		Assert.False(On(t.goscreen));
		Seconds(0.2f);
		Assert.True(On(t.goscreen) && On(t.victory) && t.killer.activeSelf);
		Assert.False(On(t.fallen) || On(t.gamestuffs) || On(t.joystick) || t.gamebuttons.activeSelf);
		Assert.Equal("VICTORY", t.status.text);
		Seconds(1.1f);
		Assert.False(t.killer.activeSelf);
		t.restart();
		Assert.Equal(1, mapclicks.ltl);
		t.next();
		Assert.Equal(2, mapclicks.ltl);
		Assert.Equal("0loading", Application.loadedLevelName);
		t.home();
		Assert.Equal("0map", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void Level2GoalNeverLowersCompletedAndShowsVictoryAfterFiveSeconds()
	{
		PlayerPrefs.SetInt("completed", 5);
		var t = Make<game2target>("target");
		Box(t.gameObject, 2);
		t.achilles = Hero(0, 0, "walk", "idle B").transform;
		W(t);
		Clips(t.targetentity.gameObject, "interact0", "interact1");
		Off(t.goscreen, t.victory);
		Frames(1);
		Assert.Equal(2, mapclicks.ltl);
		Assert.Equal(5, PlayerPrefs.GetInt("completed"));
		Assert.False(PlayerPrefs.HasKey("prophecy"));
		Assert.True(Plays(t.myachilles, "walk") && Plays(t.targetentity, "interact0"));
		Assert.False(On(t.achilles) || On(t.joystick) || On(t.map));
		Seconds(3.1f);
		Assert.True(Plays(t.myachilles, "idle B"));
		Assert.False(On(t.goscreen));
		Seconds(2);
		Assert.True(On(t.goscreen) && On(t.victory));
		t.rateus();
		Assert.Single(Engine.openedUrls);
		t.next();
		Assert.Equal(3, mapclicks.ltl);
		t.restart();
		Assert.Equal(2, mapclicks.ltl);
		t.prophasy();
		Assert.True(mapclicks.prophasy);
		Assert.Equal("0map", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void Level5DummiesKeepCompanyAndRevive()
	{
		var g = Make<g5gameover>("g5");
		Box(g.gameObject, 2);
		g.gameObject.AddComponent<AudioSource>();
		g.glow = Prefab("glow").transform;
		W(g).camanim = null; // the scene wires the camera; Start caches its Animation as mycamanim
		Clips(g.hero.gameObject, "standblinktouch");
		Clips(g.heroine.gameObject, "sit");
		Clips(g.mycam.gameObject, "g5cam");
		g.speaker.gameObject.AddComponent<AudioSource>();
		Off(g.victory);
		g.hero.position = new Vector3(3, 0, 0);
		Frames(1);
		Assert.Equal(5, mapclicks.ltl);
		Assert.Equal(2f, g.heroanim["standblinktouch"].speed);
		Box(Obj("heroedummy"));
		Frames(1);
		Assert.True(g.aspeaker.isPlaying && g.aspeaker.clip == g.sromance);
		Assert.True(Plays(g.heroine, "sit") && Plays(g.mycam, "g5cam") && g.victory.activeSelf);
		Box(Obj("targeteddummy"));
		Frames(1);
		Assert.True(On(g.myglow) && g.myglow.position == g.hero.position);
		Assert.False(g.gameover.activeSelf);
		g.switchsword();
		Assert.True(g.swordinhand && g.handsword.activeSelf && !g.backsword.activeSelf);
		g.switchsword();
		Assert.True(!g.swordinhand && !g.handsword.activeSelf && g.backsword.activeSelf);
		g4life.life = 100;
		g.updatelife();
		Assert.Equal(0.25f, g.lifebar.fillAmount);
		NoErrors();
	}

	[Fact]
	public void Level6PrincessFollowsStopsAtTheHeroAndShowsOff()
	{
		var hero = Hero(0, 10);
		var p = Make<g6princess>("Princess");
		Box(p.gameObject);
		p.achilles = p.hero = hero.transform;
		p.princess = p.transform;
		W(p);
		Clips(p.gameObject, "stand", "run:loop", "attack 4");
		Off(p.mycamaxis, p.trail, p.princesskiller);
		Seconds(4);
		Assert.Equal(6, mapclicks.ltl);
		Assert.False(p.follow);
		Assert.InRange(p.transform.position.z, 8.9f, 9.2f);
		Assert.True(Plays(p, "stand"));
		hero.transform.position = new Vector3(0, 0, 20);
		Seconds(0.4f);
		Assert.False(p.follow);
		Seconds(0.2f);
		Assert.True(p.follow && Plays(p, "run"));
		Box(Obj("dymmyforprincess", null, 0, 0, p.transform.position.z));
		Frames(1);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(218, p.transform.position.z);
		Assert.Equal(210, hero.transform.position.z);
		Assert.True(Plays(p, "attack 4") && p.mycamaxis.activeSelf && !p.cam.activeSelf && !p.joystick.activeSelf);
		Assert.False(hero.GetComponent<Collider>().enabled);
		Seconds(3.7f);
		Assert.True(p.trail.activeSelf && p.princesskiller.activeSelf);
		Seconds(6.4f);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(p.cam.activeSelf && hero.GetComponent<Collider>().enabled && p.joystick.activeSelf);
		Seconds(1);
		Assert.False(p.trail.activeSelf);
		NoErrors();
	}

	[Fact]
	public void Level6HeroAloneGetsThePromptBothAboardSailToVictory()
	{
		var ship = Obj("ship");
		var t = Make<g6target>("target", ship.transform);
		Box(t.gameObject, 4);
		t.ship = ship.transform;
		W(t);
		Clips(t.message.gameObject, "targetmessage");
		Off(t.goscreen, t.victory, t.mycam, t.splash);
		Frames(1);
		Assert.Equal("Come back with Princess !", t.message.text);
		var hero = Hero();
		Seconds(1.9f);
		Assert.False(Plays(t.message, "targetmessage"));
		Seconds(0.2f);
		Assert.True(Plays(t.message, "targetmessage") && hero.transform.parent == ship.transform);
		var princess = Obj("Princess");
		Box(princess, 1, false);
		Frames(1);
		Assert.Equal(6, PlayerPrefs.GetInt("completed"));
		Assert.True(t.shipmove && t.mycam.activeSelf && !t.cam.activeSelf && princess.transform.parent == ship.transform);
		Seconds(9.8f);
		Assert.False(t.goscreen.activeSelf);
		Assert.InRange(hero.transform.position.z, 9.7f, 10f);
		Seconds(0.3f);
		Assert.True(t.goscreen.activeSelf && t.victory.activeSelf);
		NoErrors();
	}

	[Fact]
	public void Level7CutSceneRunsItsCamerasAndALateTouchSkipsIt()
	{
		var c = W(Make<g7cutscene>("cut"));
		Clips(c.cam1, "g7cam1");
		Clips(c.villan, "attack3");
		Clips(c.screenanim.gameObject, "screenon");
		Off(c.cam1, c.cam2, c.cam3, c.princepos);
		Time.timeScale = 0.3f;
		Touch(0, 0, TouchPhase.Ended);
		Assert.True(Time.timeScale == 1 && mapclicks.ltl == 7 && c.gameObject.activeSelf);
		Seconds(3.6f);
		Assert.True(c.cam1.activeSelf && Plays(c.cam1anim, "g7cam1"));
		Seconds(3);
		Assert.True(c.cam2.activeSelf && !c.cam1.activeSelf && Plays(c.villananim, "attack3"));
		Assert.Equal(0.5f, Time.timeScale);
		Seconds(4);
		Assert.True(c.cam3.activeSelf && !c.cam2.activeSelf);
		Touch(0, 0, TouchPhase.Ended);
		Assert.True(Time.timeScale == 1 && !c.gameObject.activeSelf && c.princepos.activeSelf);
		Assert.True(Plays(c.screenanim, "screenon"));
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
		var a = Make<g7cutscene2>("arrow");
		Box(a.gameObject);
		a.gameObject.AddComponent<AudioSource>();
		a.princess = princess;
		a.princesschest = Obj("chest", princess.transform, 0, 1, 0);
		a.blood = Prefab("blood").transform;
		W(a);
		Off(a.cam, a.princepos);
		Frames(1);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.False(princess.GetComponent<Collider>().enabled);
		Assert.True(Plays(princess.transform, "hit 1"));
		Seconds(8.2f);
		Assert.True(a.trail.activeSelf);
		Seconds(0.2f);
		Assert.False(a.trail.activeSelf);
		Assert.True(a.transform.parent == a.princesschest.transform && a.cam.activeSelf);
		Assert.True(On(a.myblood) && a.myblood.parent == a.princesschest.transform);
		Assert.Equal(90, a.myblood.eulerAngles.z, 2);
		Seconds(7.6f);
		Assert.True(a.princepos.activeSelf && a.passengers == null);
		NoErrors();
	}

	[Fact]
	public void Level7ShipFireSceneGivesControlBack()
	{
		var c = Make<g7cutscene3>("cut3");
		c.ship = Obj("ship");
		var r = c.ship.AddComponent<Renderer>();
		W(c);
		Clips(c.heroanim.gameObject, "cry", "mourn");
		Off(c.achilles, c.joystick, c.fire1, c.fire2, c.fire3);
		Frames(1);
		Assert.Equal(0.6f, Time.timeScale);
		Assert.True(c.heroanim.IsPlaying("cry"));
		Seconds(1.9f);
		Assert.True(c.heroanim.IsPlaying("mourn"));
		Assert.Equal(0.5f, c.heroanim["mourn"].speed);
		Seconds(8);
		Assert.True(c.fire3.activeSelf && r.material == c.tex1 && !c.achilles.activeSelf);
		Seconds(3);
		Assert.True(c.achilles.activeSelf && c.joystick.activeSelf && r.material == c.tex2 && c == null);
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}

	[Fact]
	public void Level7RamWalksBackwardsThenStands()
	{
		var r = Make<g7ramend>("ram");
		var a = Clips(r.gameObject, "walk:3", "ready:loop");
		Seconds(1);
		Assert.True(a.IsPlaying("walk"));
		Assert.InRange(a["walk"].time, 1.5f, 1.7f);
		Seconds(1.1f);
		Assert.True(a.IsPlaying("ready") && !a.IsPlaying("walk"));
		NoErrors();
	}

	[Fact]
	public void Level8And9FinishesRaiseCompleted()
	{
		var g = Make<groundvillan>("groundvillan");
		Box(g.gameObject);
		g.soul = Prefab("soul").transform;
		W(g);
		Off(g.goscreen, g.victory);
		Clips(g.villananim.gameObject, "rDie");
		var sword = Obj("sword");
		Box(sword);
		Frames(1);
		var soul = g.mylife;
		Assert.Equal(8, PlayerPrefs.GetInt("completed"));
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Plays(g.villananim, "rDie") && On(soul) && !g.joystick.activeSelf);
		Hit(sword);
		Assert.True(g.mylife == soul);
		Seconds(5.8f);
		Assert.False(g.victory.activeSelf);
		Seconds(0.3f);
		Assert.True(g.goscreen.activeSelf && g.victory.activeSelf && Time.timeScale == 1);
		Seconds(1);
		Assert.True(soul == null);
		var t = Make<g9target>("g9target", null, 20);
		Box(t.gameObject);
		W(t);
		Off(t.goscreen, t.victory, t.bliss);
		Clips(t.heroanim.gameObject, "stand:loop");
		Hero(20);
		Frames(1);
		Assert.True(mapclicks.ltl == 9 && StatesCS.arrowshieldedon);
		Assert.Equal(9, PlayerPrefs.GetInt("completed"));
		Assert.True(t.bliss.activeSelf && !t.joystick.activeSelf && t.heroanim.IsPlaying("stand"));
		Seconds(2.1f);
		Assert.True(t.goscreen.activeSelf && t.victory.activeSelf);
		NoErrors();
	}

	static readonly string[] bossclips = { "run00:loop", "idle03:loop", "shield1", "shield2", "shield3", "shield4", "attack1", "attack2", "attack3", "attack4", "attacksa1", "kneel", "walk01" };

	[Fact]
	public void BossBlocksUntilKneelingTakes10Or30AndFleesBelow750()
	{
		StatesCS.alive = true;
		var hero = Hero(0, 4);
		var v = Make<villan>("villan");
		Box(v.gameObject);
		v.gameObject.AddComponent<AudioSource>();
		Clips(v.gameObject, "fleing");
		v.achilles = hero.transform;
		v.samplehf = Prefab("hf");
		v.secondtarget = Obj("secondtarget1", null, 0, 0, -10).transform;
		Box(v.secondtarget.gameObject);
		W(v);
		Clips(v.inneranimation.gameObject, bossclips);
		Off(v.nextvillan);
		var sword = Obj("sword");
		Box(sword);
		sword.SetActive(false);
		Seconds(3.5f);
		Assert.True(v.heroin && !v.go && v.gamebuttons.activeSelf);
		sword.transform.position = v.transform.position;
		Hit(sword);
		Assert.Equal(1000, villan.life);
		Assert.True(v.shielding && v.spark1.parent == v.transform);
		Until(() => v.vulnerable);
		Assert.True(v.hellfire.name == "hf(Clone)" && v.hellfire.activeSelf && v.aim.transform.position == hero.transform.position);
		attack.attacktype = 1;
		Hit(sword);
		Assert.Equal(990, villan.life);
		Assert.Equal(0.99f, v.lifebar.fillAmount, 4);
		attack.attacktype = 11;
		Hit(sword);
		Assert.Equal(960, villan.life);
		for (int i = 0; i < 7; i++) Hit(sword);
		Assert.False(v.fleing);
		Hit(sword);
		Assert.True(v.fleing && v.second && v.go && !v.fighting && !v.gamebuttons.activeSelf);
		Seconds(20);
		Assert.True(!v.gameObject.activeSelf && v.nextvillan.activeSelf && v.cam.gameObject.activeSelf && v.gamebuttons.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}

	[Fact]
	public void SecondBossPhaseDiesToSalvationAndVictory()
	{
		StatesCS.alive = true;
		UnityEngine.Random.InitState(3);
		var hero = Hero(0, 6);
		Box(hero, 5, false);
		var knight = Obj("RoyalKnight", Obj("Bip001", hero.transform).transform);
		knight.AddComponent<Collider>();
		var sal = Make<salvation>("salvation");
		sal.gameObject.SetActive(false);
		W(sal);
		Clips(sal.achilles.gameObject, "attack 3", "ready");
		Clips(sal.ares.gameObject, "hit", "kneel");
		Off(sal.gameover, sal.victory);
		var s = Make<secondvillan>("boss");
		Box(s.gameObject);
		s.gameObject.AddComponent<AudioSource>();
		s.achilles = hero.transform;
		s.salvation = sal.gameObject;
		W(s);
		Clips(s.inneranimation.gameObject, bossclips);
		var sword = Obj("sword");
		Box(sword);
		sword.SetActive(false);
		Frames(1);
		Assert.True(Time.timeScale == 0.3f && villan.life == 750);
		Assert.Equal(0.75f, s.lifebar.fillAmount, 4);
		Assert.True(s.introcam.activeSelf && !s.cam.activeSelf);
		Seconds(10.1f);
		Assert.True(s.cam.activeSelf && !s.introcam.activeSelf && Time.timeScale == 1);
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
		for (int i = 0; i < 24; i++) Hit(sword);
		Assert.False(s.dead);
		Hit(sword);
		Assert.True(s.dead && Time.timeScale == 0.5f && !knight.GetComponent<Collider>().enabled);
		Assert.Equal(10, PlayerPrefs.GetInt("completed"));
		Seconds(2.1f);
		Assert.True(!hero.activeSelf && sal.gameObject.activeSelf && !s.gameObject.activeSelf && !sal.gamebuttons.activeSelf);
		Seconds(12.5f);
		Assert.True(sal.gameover.activeSelf && sal.victory.activeSelf && Time.timeScale == 1);
		NoErrors();
	}

	[Fact]
	public void DragonCirclesPassesWithFireAndLandsOnPelvisContact()
	{
		var d = Make<dragon>("dragon", null, 0, 0, 50);
		Box(d.gameObject);
		var hero = Obj("Achilles", null, 10, 0, 0);
		d.achilles = hero;
		W(d);
		Clips(d.inneranim.gameObject, "fly breath fire", "fly:loop", "rise");
		Clips(d.outeranim.gameObject, "dragonpass1", "dragonpass2", "dragondescends:2", "dragontostart");
		d.inner.transform.position = new Vector3(20, 5, 0);
		Frames(1);
		Assert.True(d.normaljy.activeSelf && !d.dragonjy.activeSelf && d.speakersource.clip == d.normalmusic);
		StatesCS.dragonflying = d.heroin = d.dragonboundary = d.dragonalert = true;
		d.followachilles();
		d.startattack();
		Frames(1);
		Assert.Equal(359.7f, d.rotator.transform.eulerAngles.y, 2);
		Assert.Equal(-30, d.outer.transform.localPosition.z);
		Assert.Equal(hero.transform.position, d.rotator.transform.position);
		Assert.Equal(new Vector3(0, 90, 0), hero.transform.eulerAngles);
		Seconds(6);
		Assert.True(Plays(d.inneranim, "fly breath fire") && Plays(d.outeranim, "dragonpass1"));
		Seconds(6);
		Assert.True(Plays(d.outeranim, "dragonpass2"));
		Box(Obj("Bip01 Pelvis", null, 0, 0, 50), 1, false);
		Seconds(3.1f);
		Assert.True(!d.follow && Plays(d.outeranim, "dragondescends") && d.rotator.transform.position == Vector3.zero);
		Seconds(2.5f);
		Assert.False(StatesCS.dragonflying || d.dragonretreating);
		Seconds(0.5f);
		Assert.False(Plays(d.outeranim, "dragonpass1"));
		NoErrors();
	}

	[Fact]
	public void GroundDragonApproachesTurnsBreathesFireAndCastsEvery20s()
	{
		DragonFight.grounded = true;
		var hero = Hero(0, 10);
		var g = Make<grounddragon>("grounddragon");
		Box(g.gameObject);
		g.dragon = g.gameObject;
		g.achilles = hero.transform;
		g.compass = Obj("compass", g.transform).transform;
		g.samplehf = Prefab("hf");
		g.aimsample = Prefab("aim");
		W(g);
		Clips(g.dragonanim.gameObject, "walk:loop", "idle:loop", "breath fire", "rise");
		Clips(g.infernoanim.gameObject, "inferno20s:20");
		Off(g.inferno);
		Frames(1);
		Assert.True(g.inferno.activeSelf && Plays(g.infernoanim, "inferno20s"));
		Seconds(5);
		Assert.Equal(0, g.go);
		Assert.InRange(g.transform.position.z, 8.9f, 9.1f);
		Assert.True(Plays(g.dragonanim, "breath fire") && g.deadzonerenderer.material == g.hotmat);
		hero.transform.position = new Vector3(0.9f, 0, 10);
		Seconds(1.6f);
		Assert.InRange(g.transform.eulerAngles.y, 20, 23);
		Assert.True(Plays(g.dragonanim, "walk") && g.deadzonerenderer.material == g.nmat);
		Seconds(2.5f);
		Assert.InRange(g.transform.eulerAngles.y - g.compass.eulerAngles.y, -1, 1);
		Assert.True(Plays(g.dragonanim, "breath fire"));
		Until(() => g.hellfire.name == "hf(Clone)");
		var h1 = g.hellfire;
		Assert.True(h1.activeSelf && g.aim.name == "aim(Clone)" && h1.transform.position.y == 4 && g.aim.transform.position == hero.transform.position);
		Assert.True(Plays(g.dragonanim, "rise"));
		Seconds(19.9f);
		Assert.True(g.hellfire == h1);
		Seconds(0.2f);
		Assert.True(g.hellfire != h1 && h1 && g.hellfire.activeSelf);
		NoErrors();
	}

	[Fact]
	public void Level10IntroRunsItsCamerasAndStartsTheFight()
	{
		var c = Make<g10cut>("g10cut");
		c.samplehf = Prefab("hf");
		c.cracksample = Prefab("crack");
		c.aimsample = Prefab("aim");
		W(c).achilles.transform.position = Vector3.one;
		Clips(c.cam.gameObject, "g10cut1");
		Clips(c.walkingdudeanim.gameObject, "drawskyte", "idle", "attacksa1", "idle03");
		Off(c.cam1, c.cam11, c.cam2, c.cut2, c.villan);
		Frames(1);
		Assert.True(Time.timeScale == 0.5f && Plays(c.cam, "g10cut1"));
		Seconds(4.5f);
		Assert.True(c.cam1.gameObject.activeSelf && !c.cam.gameObject.activeSelf);
		Seconds(4.4f);
		Assert.True(c.cam11.gameObject.activeSelf && !c.cam1.gameObject.activeSelf);
		Seconds(3.5f);
		Assert.True(c.cut2.activeSelf && !c.sittingdude.activeSelf);
		Seconds(13);
		Assert.True(c.hellfire.activeSelf && c.crack.name == "crack(Clone)" && c.aim.activeSelf && c.aim.transform.position == c.achilles.transform.position);
		Seconds(2);
		Assert.True(c.cam2.activeSelf && !c.cam3.activeSelf);
		Seconds(6.5f);
		Assert.True(c.villan.activeSelf && !c.gameObject.activeSelf && !c.cut2.activeSelf);
		NoErrors();
	}

	[Fact]
	public void TrapdoorHoldsTheDoorUpForItsDelay()
	{
		var d = Make<trapdoor>("door20");
		Box(d.gameObject);
		d.hero = Hero(0, 0, "push", "idle B").transform;
		W(d);
		Clips(d.doorobject.gameObject, "doorslideup", "doorslidedown");
		Clips(d.bar.gameObject, "door20s:20");
		Off(d.cam3, d.bigbar);
		Frames(1);
		Assert.Equal(20, d.delay);
		Assert.Equal(90, d.hero.eulerAngles.y, 2);
		Assert.True(d.on && StatesCS.action && !d.doorcollider.enabled && Plays(d.doorobject, "doorslideup"));
		Assert.True(d.hero.GetComponent<Animation>().IsPlaying("push") && d.cam3.activeSelf && !d.joystick.gameObject.activeSelf);
		d.hero.position = new Vector3(5, 0, 0);
		Seconds(2.1f);
		Assert.True(!StatesCS.action && d.cam.activeSelf && d.bigbar.activeSelf && Plays(d.bar, "door20s"));
		Seconds(19.8f);
		Assert.True(d.on && d.bigbar.activeSelf);
		Seconds(0.2f);
		Assert.True(!d.on && d.doorcollider.enabled && !d.bigbar.activeSelf && Plays(d.doorobject, "doorslidedown"));
		NoErrors();
	}

	[Fact]
	public void HingeSwingsOverOneOverSpeedSeconds()
	{
		var h = Make<HingeScript>("hinge");
		var r = Make<HingeScript>("hinge right");
		h.m_DoorSpeed = r.m_DoorSpeed = 2;
		r.m_TurnRight = true;
		Frames(3);
		Assert.Equal(0, h.transform.localEulerAngles.z, 2);
		h.closed = r.closed = false;
		Engine.Run(0.25f, 0.05f);
		Assert.Equal(45, h.transform.localEulerAngles.z, 2);
		Seconds(0.3f);
		Assert.Equal(90, h.transform.localEulerAngles.z, 2);
		Assert.Equal(270, r.transform.localEulerAngles.z, 2);
		h.closed = false;
		h.closed = true;
		Seconds(0.55f);
		Assert.Equal(0, h.transform.localEulerAngles.z, 2);
		NoErrors();
	}
}
