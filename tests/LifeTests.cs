// Hero life on each level, the super power recharge, melee enemies, encounter switches and healing.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact builds a hero with one of the life scripts through Hero&lt;T&gt;, touches it with
/// named trigger boxes through Zone and Hit, and then checks the static life values, the Inspector
/// objects and Time.timeScale. The GameTest constructor puts the scripts' static fields back before
/// each fact, so every life value starts fresh.
/// </summary>
public class LifeTests : GameTest
{
	/// <summary>
	/// Names are padded with spaces, and the check pads the field name the same way, so only whole
	/// names match: " glow1 " is found, but a field named "glow" would not be. Fields listed here
	/// are wired to objects that start inactive.
	/// </summary>
	const string hidden = " goscreen fallen bloodyscreen killer glow1 glow2 glow3 camover heroendsword handsword shield endcut enddragon wallrunbuttons secondvillan ";

	/// <summary>The hero "Achilles" with the life script T, each Inspector field wired to an object named after it.</summary>
	static T Hero<T>() where T : MonoBehaviour
	{
		GameObject h = Obj("Achilles");
		h.AddComponent<AudioSource>();
		Box(h, 1, false);
		Clips(h, "dead B", "hit B1", "ready", "ready B", "dodge", "death", "stand", "swim", "attack 3", "walk with sword", "picksword", "pickshield");
		T s = h.AddComponent<T>();
		// Every public instance field of T is wired by reflection, so a new Inspector field on a
		// life script gets an object without changes here.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			if (t == typeof(AudioClip)) f.SetValue(s, Sound(f.Name));
			// This runs after the AudioClip step, so clip fields keep their sound even though
			// AudioClip is not a Component. Fields named "ship", and Animation, AudioSource,
			// RectTransform and other non-object fields, are left unset.
			if (f.Name == "ship" || t == typeof(Animation) || t == typeof(AudioSource) || t == typeof(RectTransform) || (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))) continue;
			GameObject o = Obj(f.Name);
			o.AddComponent<AudioSource>();
			// Every wired object carries the same clips, so whichever field a script animates can
			// play "camdead", "shielded", "taunt" or "shieldup", and Beats can see "buttonbeat".
			Clips(o, "buttonbeat", "camdead", "shielded", "taunt", "shieldup");
			o.SetActive(!hidden.Contains(" " + f.Name + " "));
			// "achilles" points back at the hero itself. A field of any other component type gets
			// a new component of that type, for example an Image for lifebar.
			f.SetValue(s, f.Name == "achilles" ? h.transform : t == typeof(GameObject) ? o : t == typeof(Transform) ? o.transform : o.AddComponent(t));
		}
		return s;
	}

	/// <summary>
	/// Reads a public field by name. An unknown name makes GetField return null, which throws here.
	/// </summary>
	static X F<X>(object s, string n) { return (X)s.GetType().GetField(n).GetValue(s); }
	/// <summary>
	/// A field may hold a GameObject or a component, so activeSelf is read from whichever object it
	/// names.
	/// </summary>
	static bool On(object s, string n) { object v = F<object>(s, n); return v is GameObject ? ((GameObject)v).activeSelf : ((Component)v).gameObject.activeSelf; }
	static bool Beats(object s, string n) { return F<Transform>(s, n).GetComponent<Animation>().IsPlaying("buttonbeat"); }
	/// <summary>
	/// Counts only direct children with that name, such as sparks or splashes cloned under the
	/// hero.
	/// </summary>
	static int Count(Component h, string n) { return h.transform.Cast<Transform>().Count(t => t.name == n); }

	/// <summary>A trigger box at a point; the hero meets it on the next frame.</summary>
	static GameObject Zone(string name, float x = 0, float z = 0) { GameObject o = Obj(name, null, x, 0, z); Box(o); return o; }
	/// <summary>One frame of contact with a trigger named so, which is then put away.</summary>
	static GameObject Hit(string name, float x = 0, float z = 0) { GameObject o = Zone(name, x, z); Engine.Step(); o.SetActive(false); return o; }

	/// <summary>
	/// For each hit it sets the shield flag, runs one frame of contact, and checks that life fell
	/// by exactly d. It checks that the blood screen shows only when d is at least flashFrom, and
	/// that the screen is gone 0.3 s later.
	/// </summary>
	static void Table(Func<float> life, MonoBehaviour s, int flashFrom, params (string n, int d, bool shield)[] hits)
	{
		// This first frame lets the scripts start before the first hit is counted.
		Frames(1);
		foreach (var h in hits)
		{
			float before = life();
			StatesCS.shielded = h.shield;
			Hit(h.n);
			Assert.True(before - h.d == life(), h.n + ": " + life());
			Assert.Equal(h.d >= flashFrom, On(s, "bloodyscreen"));
			Seconds(0.3f);
			Assert.False(On(s, "bloodyscreen"));
		}
		// Clears the shield flag so later steps in the fact are not shielded.
		StatesCS.shielded = false;
	}

	[Fact]
	public void Game1LifeSwordTableShieldAndBloodOverThirty()
	{
		game1life g = Hero<game1life>();
		// 10+15+20+30+40+50+150+200 = 515 is taken from 600, leaving 85. The three shielded hits
		// cost 0. With flashFrom 31, the 30-point hit does not flash the screen but the 40-point
		// one does.
		Table(() => game1life.life, g, 31, ("assassinsword", 10, false), ("soldiersword", 15, false), ("trollsword", 20, false), ("assassinmastersword", 30, false),
			("soldiermastersword", 40, false), ("trollmastersword", 50, false), ("assassin1mastersword", 150, false), ("soldier1mastersword", 200, false), ("othersword", 0, false),
			("trollsword", 0, true), ("trollmastersword", 0, true), ("troll1mastersword", 0, true));
		Assert.Equal(85f / 600, g.lifebar.fillAmount, 4);
		Assert.Equal(2, Count(g, "spark(Clone)"));
		Assert.Equal(1, Count(g, "superspark(Clone)"));
		Assert.True(g.shieldedtextanim.IsPlaying("shielded"));
		// Neither this super-attack hit nor the master-area hit at 572 lowers life, as the check
		// that life is still 85 shows.
		StatesCS.superattacking = true;
		Hit("trollsword");
		StatesCS.superattacking = false;
		mapclicks.ltl = 2;
		game2masterenable master = Zone("master").AddComponent<game2masterenable>();
		master.message = Obj("message");
		Obj("child1on1", master.transform);
		Frames(1);
		// The hit inside the master area must bring the slowed time scale back to 1 and record the
		// shield tutorial.
		Time.timeScale = 0.3f;
		Hit("soldier1mastersword");
		Assert.Equal(85, game1life.life);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("shieldtutorial"));
		Assert.False(g.shieldhl.activeSelf);
		NoErrors();
	}

	[Fact]
	public void Game1LifeFallsToZeroShowsFallenAndKiller()
	{
		game1life g = Hero<game1life>();
		// Three hits of 200 take 600 to exactly 0, which counts as death.
		for (int i = 0; i < 3; i++) Hit("soldier1mastersword");
		Assert.Equal(0, game1life.life);
		Assert.False(StatesCS.alive);
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(g.canimation.IsPlaying("dead B"));
		Assert.False(g.stufffohideondeath.gameObject.activeSelf);
		// The fallen screen must still be hidden at 4.5 s and must show by 5.1 s, when the time
		// scale is back to 1.
		Seconds(4.5f);
		Assert.False(g.goscreen.gameObject.activeSelf);
		Seconds(0.6f);
		Assert.Equal(1, Time.timeScale);
		Assert.True(g.goscreen.gameObject.activeSelf && g.fallen.gameObject.activeSelf && g.killer.activeSelf);
		Assert.False(g.victory.gameObject.activeSelf || g.joystick.gameObject.activeSelf || g.gamebuttons.activeSelf || g.help.activeSelf);
		Assert.Equal("FALLEN", g.status.text);
		Seconds(1.1f);
		Assert.False(g.killer.activeSelf);
		NoErrors();
	}

	[Fact]
	public void G4LifeDamageByNamePotionAndDeathPanel()
	{
		g4life g = Hero<g4life>();
		// g4life starts at 400. 10+15+20+30+80+210 = 365 leaves 35. With flashFrom 20, the 10 and
		// 15 hits do not flash the screen.
		Table(() => g4life.life, g, 20, ("assassinsword", 10, false), ("soldiersword", 15, false), ("trollsword", 20, false), ("bar", 30, false),
			("objumpanimated_trap3", 80, false), ("flyDagger1", 210, false), ("trollsword", 0, true), ("soldiermastersword", 0, true));
		Assert.Equal(35f / 400, g.lifebar.fillAmount, 4);
		// The potion refills life to the full 400 and is put away.
		GameObject potion = Zone("potion");
		Frames(1);
		Assert.Equal(400, g4life.life);
		Assert.Equal(1, g.lifebar.fillAmount);
		Assert.False(potion.activeSelf);
		// While hanging, these two hits together take 1000 and leave -600. They also end the
		// hanging, move the hero to x -0.5 and show the joystick again.
		StatesCS.hanging = true;
		g.joystick.gameObject.SetActive(false);
		Hit("flame2");
		Hit("pitob");
		Assert.Equal(-600, g4life.life);
		Assert.Equal(-0.5f, g.transform.position.x, 4);
		Assert.False(StatesCS.hanging || StatesCS.alive);
		Assert.True(g.joystick.gameObject.activeSelf);
		Seconds(5.2f);
		Assert.True(g.goscreen.gameObject.activeSelf && g.fallen.gameObject.activeSelf);
		Assert.False(g.victory.gameObject.activeSelf || g.joystick.gameObject.activeSelf || g.stufftohideondeath.gameObject.activeSelf);
		// The level is loaded again and a new hero is built on it.
		Application.LoadLevel("4game");
		Frames(1);
		g = Hero<g4life>();                            // played again: twenty hits of 20 leave exactly 0, and that kills
		for (int i = 0; i < 20; i++) Hit("trollsword");
		Assert.Equal(0, g4life.life);
		Assert.False(StatesCS.alive);
		NoErrors();
	}

	[Fact]
	public void G4LifeZonesAndTargetFinish()
	{
		g4life g = Hero<g4life>();
		GameObject end = Zone("endl");
		Frames(1);
		// Inside "endl", a moveleft set to true is cleared on the next frame. Once the zone is
		// gone, moveleft reads true again.
		g4life.moveleft = true;
		Frames(1);
		Assert.False(g4life.moveleft);
		end.SetActive(false);
		Frames(1);
		Assert.True(g4life.moveleft);
		// Entering water starts swimming with one splash and hides the fight buttons. Leaving
		// undoes all three.
		GameObject water = Zone("wc1");
		Frames(1);
		Assert.True(StatesCS.swiming && g.canimation.IsPlaying("swim") && Count(g, "splash(Clone)") == 1);
		Assert.False(g.fightbuttons.activeSelf);
		water.SetActive(false);
		Frames(1);
		Assert.False(StatesCS.swiming || Count(g, "splash(Clone)") > 0);
		Assert.True(g.fightbuttons.activeSelf);
		GameObject child = Obj("child", Zone("dummies").transform);
		child.SetActive(false);
		Frames(1);
		Assert.True(child.activeSelf);
		// Reaching the target raises "completed" from 3 to 4 and starts the walk to the end.
		PlayerPrefs.SetInt("completed", 3);
		Hit("g4target");
		Assert.Equal(4, PlayerPrefs.GetInt("completed"));
		Assert.True(g4life.achilleswalk);
		Assert.False(g.joystick.gameObject.activeSelf || g.fightbuttons.activeSelf);
		Seconds(1.1f);
		Assert.True(g.camover.activeSelf && g.transform.position.z > 1);
		Assert.False(g.cam.gameObject.activeSelf);
		// The kill zone is placed at the hero's current z because the walk has moved the hero
		// forward.
		Hit("g4targetkill", 0, g.transform.position.z);
		Assert.Equal(0.3f, Time.timeScale);
		Assert.False(g4life.achilleswalk);
		Seconds(1.1f);
		Assert.True(g.heroendsword.activeSelf);
		Seconds(3.4f);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(g.transform, g.camover.transform.parent);
		Seconds(1.1f);
		Assert.False(g.heroendsword.activeSelf);
		Application.LoadLevel("5game");
		Frames(1);
		g = Hero<g4life>();
		// On "5game", a set lifedrained is cleared within a second and the hero does not walk.
		g4life.lifedrained = true;
		Seconds(1);
		Assert.False(g4life.achilleswalk || g4life.lifedrained);
		Assert.Equal(0, g.transform.position.z);
		NoErrors();
	}

	[Fact]
	public void G7LifeDamageArrowDeflectionAndDeath()
	{
		g7life g = Hero<g7life>();
		// 15+40+30+80+100+150+160 = 575 unshielded damage. With the shield, 15 becomes 2, 40
		// becomes 3 and 0 stays 0, adding 5 more. 600 - 580 = 20.
		Table(() => g7life.life, g, 20, ("soldiersword", 15, false), ("villanweapon", 40, false), ("bar", 30, false), ("objumpanimated_trap3", 80, false), ("hellfire", 100, false),
			("flyKnife(Clone)", 150, false), ("flyArrowslowlong", 160, false), ("soldiersword", 2, true), ("villanweapon", 3, true), ("assassinmastersword", 0, true));
		Assert.Equal(20f / 600, g.lifebar.fillAmount, 4);
		Assert.True(g.once);
		// A shielded arrow costs nothing, and its yaw of 200 is turned below 180.
		StatesCS.arrowshielded = true;
		GameObject arrow = Zone("flyArrow1");
		arrow.transform.eulerAngles = new Vector3(0, 200, 0);
		Frames(1);
		Assert.Equal(20, g7life.life);
		Assert.True(arrow.transform.eulerAngles.y < 180);
		Assert.True(g.canimation.IsPlaying("dodge") && g.shieldedtextanim.IsPlaying("shielded"));
		StatesCS.arrowshielded = false;
		// Unshielded, this arrow costs 210: 20 - 210 = -190.
		Hit("flyArrow2");
		Assert.Equal(-190, g7life.life);
		Assert.False(StatesCS.alive || g.messages.activeSelf || g.joystick2.activeSelf);
		Seconds(5.2f);
		Assert.True(g.goscreen.gameObject.activeSelf && g.killer.activeSelf);
		Seconds(1.1f);
		Assert.False(g.killer.activeSelf);
		NoErrors();
	}

	[Fact]
	public void G7LifeSwordAndShieldPickups()
	{
		g7life g = Hero<g7life>();
		// The blade pickup at x 0.5 puts the hero at (0.5, 0, 250), facing yaw 90, and slows time
		// to 0.3.
		GameObject blade = Zone("pickbladeouter", 0.5f);
		Frames(1);
		Assert.Equal(new Vector3(0.5f, 0, 250), g.transform.position);
		Assert.Equal(90, g.transform.eulerAngles.y, 2);
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(g.handsword.activeSelf && StatesCS.action && g.camanimation.IsPlaying("taunt"));
		Assert.False(g.backsword.activeSelf || blade.activeSelf || g.joystick.gameObject.activeSelf || g.fightbuttons.activeSelf);
		Seconds(4.1f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(g.joystick.gameObject.activeSelf);
		Seconds(1.1f);
		Assert.True(g.joystick.gameObject.activeSelf && g.fightbuttons.activeSelf);
		// The shield pickup is placed where the blade pickup moved the hero.
		Zone("pickshield", 0.5f, 250);
		Frames(1);
		Assert.True(StatesCS.arrowshielded && StatesCS.arrowshieldedon && g.shield.activeSelf && g.camanimation.IsPlaying("shieldup"));
		Assert.False(g.backshield.activeSelf);
		Seconds(6);
		Assert.False(StatesCS.arrowshielded);
		Assert.True(g.joystick.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void G7LifeCutSceneZonesAndEndRam()
	{
		g7life g = Hero<g7life>();
		GameObject cross = Zone("crossing");
		// A yaw of 89.7 is stored as 89, so the angle is cut, not rounded.
		cross.transform.eulerAngles = new Vector3(0, 89.7f, 0);
		cross.AddComponent<AudioSource>().enabled = false;
		Frames(1);
		Assert.Equal(89, StatesCS.trapangle);
		Assert.True(g.backsword.activeSelf && g.backshield.activeSelf && cross.GetComponent<AudioSource>().enabled);
		Assert.False(g.fightbuttons.activeSelf || g.handsword.activeSelf || g.shield.activeSelf);
		cross.SetActive(false);
		Frames(1);
		Assert.True(g.fightbuttons.activeSelf && g.handsword.activeSelf && g.shield.activeSelf);
		Assert.False(g.backsword.activeSelf || cross.GetComponent<AudioSource>().enabled);
		GameObject run = Zone("wallrunon");
		Frames(1);
		Assert.True(g.wallrunbuttons.activeSelf);
		Seconds(1.1f);
		Assert.False(g.wallrunbuttons.activeSelf);
		run.SetActive(false);
		Hit("secondlevel");
		Assert.False(g.villandummy.activeSelf);
		Assert.True(g.secondvillan.activeSelf);
		PlayerPrefs.SetInt("completed", 5);
		// "endRam" raises "completed" from 5 to 7, slows time to 0.8 and shows the end dragon
		// about 1.3 s later.
		Hit("endRam");
		Assert.Equal(7, PlayerPrefs.GetInt("completed"));
		Assert.Equal(0.8f, Time.timeScale);
		Assert.True(g.endcut.activeSelf && g.shield.activeSelf);
		Assert.False(g.villan.activeSelf || g.fightbuttons.activeSelf || g.joystick.gameObject.activeSelf || g.enddragon.activeSelf);
		Seconds(1.3f);
		Assert.True(g.enddragon.activeSelf);
		NoErrors();
	}

	[Fact]
	public void G8LifeFireArrowsPotionAndDeath()
	{
		g8life g = Hero<g8life>();
		// Two hits of 160 leave 280. The potion then brings life back to 600.
		Table(() => g8life.life, g, 20, ("fire", 160, false), ("hellfire", 160, false));
		Zone("potion");
		Frames(1);
		Assert.Equal(600, g8life.life);
		StatesCS.arrowshielded = true;
		// With the arrow shield up, neither the fire nor the dagger costs life, and the dagger is
		// turned below yaw 180.
		Hit("fire");
		GameObject dagger = Zone("flyDagger");
		dagger.transform.eulerAngles = new Vector3(0, 200, 0);
		Frames(1);
		Assert.Equal(600, g8life.life);
		Assert.True(dagger.transform.eulerAngles.y < 180 && g.canimation.IsPlaying("dodge"));
		StatesCS.arrowshielded = false;
		// 210+160+160 = 530 leaves 70, shown as 70/600 on the bar. The next fire hit of 160 ends
		// at -90 and counts one death.
		Table(() => g8life.life, g, 20, ("flyArrow", 210, false), ("hellfire", 160, false), ("hellfire", 160, false));
		Assert.Equal(70f / 600, g.lifebar.fillAmount, 4);
		Assert.Equal(0, g.deathno);
		Hit("fire");
		Assert.Equal(-90, g8life.life);
		Assert.Equal(1, g.deathno);
		Assert.False(StatesCS.alive || g.messages.activeSelf);
		Seconds(5.2f);
		Assert.True(g.goscreen.gameObject.activeSelf && g.fallen.gameObject.activeSelf);
		Assert.Equal("FALLEN", g.status.text);
		Assert.False(g.joystick.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void SuperPowersRechargeAfterTwentySeconds()
	{
		game1life g = Hero<game1life>();
		attack a = Make<attack>("attack");
		// The disabled attack script does nothing each frame, so only the three calls below use
		// the powers.
		a.enabled = false;
		Frames(1);
		a.superpower1(); a.superpower2(); a.superpower3();
		Frames(1);
		Assert.False(StatesCS.sup1 || StatesCS.sup2 || StatesCS.sup3 || StatesCS.startsup1);
		Assert.Equal(1, g.powerbar3anim.GetInteger("ivalue"));
		// At 19.9 s no power is back; by 20.1 s all three are back, with their glows, beating
		// buttons and bar value -1.
		Seconds(19.9f);
		Assert.False(StatesCS.sup1 || g.glow1.activeSelf || Beats(g, "attack3inner"));
		Seconds(0.2f);
		Assert.True(StatesCS.sup1 && StatesCS.sup2 && StatesCS.sup3 && g.glow1.activeSelf && g.glow2.activeSelf && g.glow3.activeSelf);
		Assert.True(Beats(g, "attack1inner") && Beats(g, "attack2inner") && Beats(g, "attack3inner"));
		Assert.Equal(-1, g.powerbar1anim.GetInteger("ivalue"));
		NoErrors();
	}

	[Fact]
	public void G4KillerResetsPowersAndCancelsPendingRecharge()
	{
		// The same check runs for three level scripts in one fact, with the engine reset between
		// them.
		Recharge<g4life>();
		Engine.Reset();
		Recharge<g7life>();
		Engine.Reset();
		Recharge<g8life>();
	}

	static void Recharge<T>() where T : MonoBehaviour
	{
		T g = Hero<T>();
		attack a = Make<attack>("attack");
		a.enabled = false;
		Frames(1);
		// The first use of power 2 at time t0 would recharge at t0+20. The killer at t0+10
		// restores every power at once.
		a.superpower2();
		Seconds(10);
		Hit("g4killer");
		Assert.True(StatesCS.sup1 && StatesCS.sup2 && StatesCS.sup3 && On(g, "glow1") && On(g, "glow2") && On(g, "glow3"), typeof(T).Name);
		Assert.True(Beats(g, "attack1inner") && Beats(g, "attack2inner") && Beats(g, "attack3inner"), typeof(T).Name);
		Assert.Equal(-1, F<Animator>(g, "powerbar2anim").GetInteger("ivalue"));
		F<GameObject>(g, "glow2").SetActive(false);
		// A second use at about t0+10 is still off at t0+20.1, which shows the first use's
		// recharge no longer fires. The power returns only around t0+30.
		a.superpower2();
		Seconds(10.1f);
		Assert.False(StatesCS.sup2 || On(g, "glow2"));
		Assert.Equal(1, F<Animator>(g, "powerbar2anim").GetInteger("ivalue"));
		Seconds(10);
		Assert.True(StatesCS.sup2 && On(g, "glow2"));
		NoErrors();
	}

	/// <summary>
	/// Builds an enemy with the "inner" animation child, a sword child and a hidden "cylinder"
	/// child.
	/// </summary>
	static T Enemy<T>(string name, float x, GameObject hero, Transform parent = null) where T : MonoBehaviour
	{
		GameObject e = Obj(name, parent, x);
		Box(e);
		AudioSource au = e.AddComponent<AudioSource>();
		T s = e.AddComponent<T>();
		GameObject inner = Obj("inner", e.transform), sw = Obj("mysword", e.transform), cyl = Obj("cylinder", e.transform);
		Clips(inner, "Run:loop", "Attack_01", "Hit", "Die");
		Box(sw).enabled = false;
		cyl.SetActive(false);
		// Fields are set only when T declares them. GetField returns null for the others, and ?.
		// skips them.
		foreach (var (n, v) in new (string, object)[] { ("caudio", au), ("achilles", hero.transform), ("hero", hero.transform), ("inner", inner.transform), ("lifebar", Obj("lifebar", e.transform).transform),
			("spatter", Prefab("spatter").transform), ("sword", hero.transform), ("mysword", sw.transform), ("cylinder", cyl.transform) })
			typeof(T).GetField(n)?.SetValue(s, v);
		return s;
	}

	[Fact]
	public void MeleeEnemiesChaseAttackTakeSwordHitsAndDie()
	{
		GameObject hero = Obj("Achilles");
		Box(hero, 1, false);
		Clips(hero, "idle B:loop", "ready");
		StatesCS.alive = true;
		// The enemy starts at x 10 inside "holder1". It stays idle until the hero steps to z 0.1,
		// and after 2 s of running it is near x 6.
		game1enemy e1 = Enemy<game1enemy>("enemyAssassin", 10, hero, Obj("holder1").transform);
		Frames(2);
		Assert.False(e1.meactive || e1.cylinder.gameObject.activeSelf);
		hero.transform.position = new Vector3(0, 0, 0.1f);
		Seconds(2);
		Assert.True(e1.go && e1.cylinder.gameObject.activeSelf && e1.inneranimation.IsPlaying("Run"));
		Assert.Equal(6, e1.transform.position.x, 1);
		Seconds(3);
		Assert.False(e1.go);
		Assert.True(e1.inneranimation.IsPlaying("Attack_01") && e1.myswordcollider.enabled);
		float x = e1.transform.position.x;
		// Sword hits of types 0, 3 and 3 leave life 1 with the bar at 1/6. One more hit kills the
		// enemy, and it is gone 4 s later.
		foreach (int type in new[] { 0, 3, 3 }) { attack.attacktype = type; Hit("sword", x); }
		Assert.Equal(1, e1.life);
		Assert.Equal(1f / 6, e1.lifebar.localScale.y, 4);
		Assert.True(e1.inneranimation.IsPlaying("Hit"));
		Hit("sword", x);
		Assert.True(e1.dead && e1.inneranimation.IsPlaying("Die") && e1.cylinder == null);
		Assert.False(e1.mycollider.enabled || e1.myswordcollider.enabled);
		Seconds(4.1f);
		Assert.True(e1 == null);

		hero.GetComponent<Animation>().Play("idle B");
		// The enemy's parent sits at x 0.5, so the g4killer zones are placed there as well.
		game2enemy e2 = Enemy<game2enemy>("enemySoldier", 0, hero, Obj("holder", null, 0.5f).transform);
		Frames(2);
		Assert.Equal(16, e2.life);
		Assert.True(e2.inneranimation.IsPlaying("Attack_01") && hero.GetComponent<Animation>().IsPlaying("ready"));
		// While the hero is dead, g4killer only stops the enemy's animation. While the hero is
		// alive, it removes the enemy.
		StatesCS.alive = false;
		Hit("g4killer", 0.5f);
		Assert.False(e2 == null || e2.inneranimation.isPlaying);
		StatesCS.alive = true;
		Hit("g4killer", 0.5f);
		Assert.True(e2 == null);

		gameenemy e3 = Enemy<gameenemy>("enemy", -0.9f, hero);
		Frames(1);
		Assert.False(e3.go);
		// For this enemy, types 2, 0 and 2 leave life 1 with the bar at 0.2. The fourth hit kills
		// it, and it is gone after about 2 s.
		foreach (int type in new[] { 2, 0, 2 }) { attack.attacktype = type; Hit("sword", -1.2f); }
		Assert.Equal(1, e3.life);
		Assert.Equal(0.2f, e3.lifebar.localScale.y, 4);
		Hit("sword", -1.2f);
		Assert.True(e3.dead && e3.inneranimation.IsPlaying("Die"));
		Seconds(2.1f);
		Assert.True(e3 == null);
		NoErrors();
	}

	[Fact]
	public void EncounterSwitchesOpenChildrenAndCloseTheWayBack()
	{
		GameObject hero = Obj("Achilles");
		Box(hero, 1, false);
		game1setenable set = Make<game1setenable>("set", null, 0, 0, 5);
		set.achilles = hero.transform;
		// The switches sit at z 5, x 10, x 20 and x 30. The hero visits them in that order, and
		// all their children start hidden.
		GameObject c1 = Obj("child", set.transform), c2 = Obj("child", Zone("act", 10).transform), wall = Zone("wall", 20), c3 = Obj("child1on1", Zone("master", 30).transform);
		c2.transform.parent.gameObject.AddComponent<game2activatorWithCollider>();
		BoxCollider solid = wall.GetComponent<BoxCollider>();
		Box(Make<game2blocker>("blocker", wall.transform).gameObject, 0.5f);
		game2masterenable master = c3.transform.parent.gameObject.AddComponent<game2masterenable>();
		master.message = Obj("message");
		foreach (GameObject o in new[] { c1, c2, c3, master.message }) o.SetActive(false);
		mapclicks.ltl = 2;
		PlayerPrefs.SetInt("shieldtutorial", 1);
		Frames(2);
		Assert.False(c1.activeSelf || c2.activeSelf || c3.activeSelf);
		foreach (float[] p in new[] { new float[] { 0, 6 }, new float[] { 10, 0 }, new float[] { 20, 0 } })
		{
			hero.transform.position = new Vector3(p[0], 0, p[1]);
			Frames(1);
		}
		// Passing the first three opens both children, and the wall's own box stays a trigger.
		Assert.True(c1.activeSelf && c2.activeSelf && solid.isTrigger);
		hero.transform.position = new Vector3(30, 0, 0);
		Frames(1);
		// Reaching the master area makes the wall solid, opens its child and message, and turns
		// the stored shield tutorial value from 1 to 0.
		Assert.False(solid.isTrigger);
		Assert.True(c3.activeSelf && master.message.activeSelf && StatesCS.shieldtutotrial);
		Assert.Equal(0, PlayerPrefs.GetInt("shieldtutorial"));
		NoErrors();
	}

	[Fact]
	public void HealRefillsLifeAndVanishesAfterTwoSeconds()
	{
		g4life g = Hero<g4life>();
		// The trap costs 80 of the 400, leaving 320.
		Hit("objumpanimated_trap3");
		Assert.Equal(320, g4life.life);
		heal h = Make<heal>("heal", null, 3);
		Box(h.gameObject);
		h.lifebar = g.lifebar;
		// An enemy box on the heal spot does not trigger healing; only the hero at x 3 refills
		// life to 400.
		Box(Obj("enemy", null, 3));
		Frames(1);
		Assert.Equal(320, g4life.life);
		g.transform.position = new Vector3(3, 0, 0);
		Frames(1);
		Assert.Equal(400, g4life.life);
		Assert.Equal(1, g.lifebar.fillAmount);
		// The heal object must still exist at 1.9 s and be gone by 2.1 s.
		Seconds(1.9f);
		Assert.True(h != null);
		Seconds(0.2f);
		Assert.True(h == null);
		NoErrors();
	}
}
