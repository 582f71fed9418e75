// Fight controls (jobs J16-J21): taps and supers, the shield, wall hang/push/run with the life
// scripts' zones, checkpoint respawn, help pause and scene buttons, joystick movement.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a scene through Rig, adding Life or Stick where needed, and drives it with
/// frames, seconds, taps and button methods called by name. It then checks StatesCS flags,
/// animations and objects. InlineData rows run the same steps on attack and attackdragon, and the
/// wall and push rows on g4life and g7life as well.
/// </summary>
public class FightControlsTests : GameTest
{
	/// <summary>
	/// Rig sets these on every call: anim is the hero body's animation, cam the camera's, outer the
	/// mover whose position and heading the assertions read, and ctl the object holding the
	/// controller. Life and Stick read them, so they must be called after Rig.
	/// </summary>
	Animation anim, cam;
	Transform outer;
	GameObject ctl;

	/// <summary>Sets public fields by name as the Inspector would; an object is given as the field's type needs it.</summary>
	static void Wire(object s, params object[] kv)
	{
		// kv alternates field name and value, so an odd count throws on kv[i + 1]. A name the
		// script lacks is skipped, which lets one list serve every script type that Rig wires.
		for (int i = 0; i < kv.Length; i += 2)
		{
			FieldInfo f = s.GetType().GetField((string)kv[i]);
			object v = kv[i + 1];
			if (f == null) continue;
			GameObject g = v as GameObject ?? (v as Component)?.gameObject;
			// When the value does not fit the field, it must be a GameObject or a Component. A
			// Transform field gets its transform, and any other field gets the GetComponent result
			// for the field's type, or null when there is none. For example, the hero GameObject
			// given for a Transform field becomes hero.transform.
			if (!f.FieldType.IsInstanceOfType(v)) v = f.FieldType == typeof(Transform) ? g.transform : (object)g.GetComponent(f.FieldType);
			f.SetValue(s, v);
		}
	}

	/// <summary>
	/// Reads a public static field by name, so the same check works on attack and attackdragon,
	/// which arrive only as a Type; a missing field throws.
	/// </summary>
	static object Static(Type t, string name) { return t.GetField(name).GetValue(null); }
	/// <summary>
	/// Deactivates and returns the object so it can sit inline in a Wire list; the tests expect the
	/// scripts to show some of these objects later.
	/// </summary>
	static GameObject Off(GameObject g) { g.SetActive(false); return g; }

	/// <summary>Seeds Random so that the next rolls of Range(0,10) are all 0 (slow motion) or none is.</summary>
	static void SlowRolls(bool slow, int rolls = 1)
	{
		// Tries seeds 0, 1, 2 and so on until the first rolls draws all match, then seeds again
		// with the one found, so the scripts get those same draws rather than the ones this search
		// used up. For example, slow with one roll stops at the first seed whose first Range(0,10)
		// is 0.
		for (int s = 0; ; s++)
		{
			UnityEngine.Random.InitState(s);
			bool ok = true;
			for (int i = 0; i < rolls; i++) ok &= (UnityEngine.Random.Range(0, 10) == 0) == slow;
			if (ok) { UnityEngine.Random.InitState(s); return; }
		}
	}

	/// <summary>The hero (an outer mover holding the animated body), the camera, and a controller script of type t with its buttons.</summary>
	dynamic Rig(Type t)
	{
		// Every call builds fresh objects and resets the shared fields, so a test that rigs twice,
		// as the level 5 checkpoint row does, works on the second rig.
		outer = Obj("achillesouter").transform;
		GameObject hero = Obj("achilles", outer);
		anim = Clips(hero, "attack 1", "attack 2", "attack 3", "attack 4", "attack 55", "attack5", "attack 6:2", "ready:loop", "ready B:loop",
			"idle B:loop", "block1", "jump to edge:0.5", "edge idle:loop", "edge move left:loop", "edge move right:loop", "edge drop", "push:loop",
			"pull:loop", "push idle:loop", "stand", "run:loop", "walk:loop", "myswim:loop", "myfloat:loop");
		Box(hero, 1, false);
		cam = Clips(Obj("cam"), "gameattackstart", "gameattackend", "wallon", "walloff", "2gamestart", "wallruncam");
		ctl = Obj("controls");
		ctl.AddComponent<AudioSource>();
		Component c = ctl.AddComponent(t);
		GameObject killer = Obj("g4killer");
		Box(killer, 1000);
		// The level 5 collider starts off; the checkpoint test expects attack to turn it on only
		// on level 5 with no checkpoint passed.
		BoxCollider l5 = Box(Obj("l5collider"));
		l5.enabled = false;
		// cam1, cam2, the super shield, move, pushmove and killer start inactive. The tests expect
		// cam2 to show with slow motion, move on a wall hang, pushmove on a push and killer after
		// a respawn.
		Wire(c, "achilles", hero, "cam", cam, "cam1", Off(Obj("cam1")), "cam2", Off(Obj("cam2")), "achillesouter", outer,
			"attack1inner", Clips(Obj("a1")), "attack2inner", Clips(Obj("a2")), "attack3inner", Clips(Obj("a3")),
			"glow1", Obj("glow1"), "glow2", Obj("glow2"), "glow3", Obj("glow3"), "superShield", Off(Obj("supershield")),
			"joystick", Obj("joystick"), "move", Off(Obj("move")), "pushmove", Off(Obj("pushmove")), "gameover", Obj("gameover"),
			"fallen", Obj("fallen"), "gamebuttons", Obj("gamebuttons"), "wallbuttons", Obj("wb"), "wallbuttonsmove", Obj("wbm"),
			"killer", Off(killer), "lifebar", Make<UnityEngine.UI.Image>("lifebar"), "l5collider", l5,
			"helpbutton", Clips(Obj("helpbutton"), "buttonupdown", "buttondownup"), "help", Clips(Obj("help"), "helpon", "helpoff"),
			"jumper", Obj("jumper"), "achillesanim", Clips(Obj("jumperanim"), "wallrun"));
		// Returned as dynamic so the tests can call each script's buttons and read its fields by
		// name.
		return c;
	}

	/// <summary>A life script on the hero's body with its button groups, as levels 4, 5 and 7 hold it.</summary>
	dynamic Life(Type t)
	{
		// The life script goes on the hero body next to an audio source. Its achilles field gets
		// the outer mover rather than the body.
		anim.gameObject.AddComponent<AudioSource>();
		Component l = anim.gameObject.AddComponent(t);
		GameObject speaker = Obj("speaker");
		speaker.AddComponent<AudioSource>();
		// Only the fight buttons start visible; the tests expect the life script to swap in the
		// wall, push or wall-run group when the hero stands in that zone.
		Wire(l, "speaker", speaker, "cam", cam, "shieldedtext", Clips(Obj("shieldedtext")), "achilles", outer, "fightbuttons", Obj("fightbuttons"),
			"wallbuttons", Off(Obj("wallbuttons")), "pushbuttons", Off(Obj("pushbuttons")), "wallrunbuttons", Off(Obj("wallrunbuttons")));
		return l;
	}

	/// <summary>
	/// True while any clip of the three-swing combo plays; both the single tap and the combo are
	/// checked with it.
	/// </summary>
	static bool Swinging(Animation a) { return a.IsPlaying("attack 1") || a.IsPlaying("attack 2") || a.IsPlaying("attack 3"); }

	[Theory, InlineData(typeof(attack)), InlineData(typeof(attackdragon))]
	public void Tap_PlaysOneSwing_ASecondTapInTheWindowPlaysTheCombo(Type t)
	{
		dynamic c = Rig(t);
		Frames(1);
		c.onClick();                                   // a dead hero does not attack
		Frames(15);
		Assert.False(StatesCS.attacking);
		StatesCS.alive = true;
		c.onClick();
		// max is read from the script. After that many frames the lone tap has still not swung,
		// because the script waits out the window for a second tap; the swing starts on the next
		// frame.
		Frames((int)c.max);
		Assert.False(StatesCS.attacking);
		Frames(1);                                     // the window ran out: one swing
		Assert.True(StatesCS.attacking && Swinging(anim));
		Assert.Equal(1, Static(t, "attacktype"));
		Seconds(1.1f);
		Assert.False(StatesCS.attacking);
		Assert.True(anim.IsPlaying("ready"));
		Assert.Equal(0, Static(t, "attacktype"));

		// The second tap, three frames after the first and so inside the window, starts the combo
		// at once with attacktype 2 instead of waiting.
		c.onClick();
		Frames(3);
		c.onClick();                                   // second tap inside the window: the combo
		Assert.True(StatesCS.attacking && StatesCS.attackstarted && anim.IsPlaying("attack 1"));
		Assert.Equal(2, Static(t, "attacktype"));
		// The combo runs attack 1, then attack 2 after about 1.5 s, then attack 3 a second later,
		// and about a second after that the hero is back at ready.
		Seconds(1.5f);
		Assert.True(anim.IsPlaying("attack 2") && StatesCS.attacking);
		Seconds(1);
		Assert.True(anim.IsPlaying("attack 3") && StatesCS.attacking);
		Seconds(1);
		Assert.False(StatesCS.attacking || Swinging(anim));
		Assert.True(anim.IsPlaying("ready"));
		NoErrors();
	}

	[Fact]
	public void Attack1Button_PlaysTheZoomAndTheFirstSwing()
	{
		dynamic c = Rig(typeof(attack1));
		Frames(1);
		c.onClick();
		Assert.True(cam.IsPlaying("gameattackstart") && anim.IsPlaying("attack 1"));
	}

	[Theory, InlineData(typeof(attack)), InlineData(typeof(attackdragon))]
	public void Supers_NeedTheirCharge_UseIt_AndNeverOverlap(Type t)
	{
		dynamic c = Rig(t);
		Frames(1);
		StatesCS.alive = true;
		// The next three rolls all miss slow motion, enough for the three supers started below, so
		// their timings hold at full time scale.
		SlowRolls(false, 3);
		c.attack1(); c.attack2(); c.attack3();         // nothing charged
		Assert.False(StatesCS.attacking);
		// With sup1 and sup2 charged, attack1 starts super 11, which uses up sup1 and hides glow3.
		StatesCS.sup1 = StatesCS.sup2 = true;
		c.attack1();
		Assert.Equal(11, Static(t, "attacktype"));
		Assert.True(anim.IsPlaying("attack 4") && StatesCS.superattacking && StatesCS.startsup1);
		Assert.False(StatesCS.sup1 || c.glow3.activeSelf);
		// A second super is refused while one runs, and its charge is kept.
		c.attack2();                                   // one super at a time
		Assert.True(StatesCS.sup2);
		// Neither a single tap waited out past its window nor a double tap may clear the running
		// super: attacktype stays 11 and attack2 is still refused.
		c.onClick(); Frames((int)c.max + 1);           // nor do a tap or a double tap during it free the next
		c.onClick(); Frames(2); c.onClick();
		c.attack2();
		Assert.Equal(11, Static(t, "attacktype"));
		Assert.True(StatesCS.sup2);
		// Super 11 ends within 1.2 s and clears attacktype, so the kept sup2 can now be spent.
		Seconds(1.2f);
		Assert.False(StatesCS.attacking || StatesCS.superattacking);
		Assert.Equal(0, Static(t, "attacktype"));
		// Super 22 plays attack 55, then attack5 from about 2.5 s, and is over 2 s later.
		c.attack2();
		Assert.Equal(22, Static(t, "attacktype"));
		Assert.True(anim.IsPlaying("attack 55") && StatesCS.startsup2 && !StatesCS.sup2);
		Seconds(2.5f);
		Assert.True(anim.IsPlaying("attack5") && StatesCS.attacking);
		Seconds(2);
		Assert.False(StatesCS.attacking);
		StatesCS.sup3 = true;
		// Super 33 spends sup3, hides glow1 and is over within 2.1 s.
		c.attack3();
		Assert.Equal(33, Static(t, "attacktype"));
		Assert.True(anim.IsPlaying("attack 6") && StatesCS.startsup3 && !StatesCS.sup3 && !c.glow1.activeSelf);
		Seconds(2.1f);
		Assert.False(StatesCS.attacking);
		NoErrors();
	}

	[Fact]
	public void SuperSlowMotion_KeepsTheNextSuperBlockedUntilItEnds()
	{
		dynamic c = Rig(typeof(attack));
		Frames(1);
		StatesCS.alive = StatesCS.sup1 = StatesCS.sup2 = true;
		// The single roll gives slow motion, so super 11 slows time to 0.4 and shows cam2.
		SlowRolls(true);
		c.attack1();
		Assert.True(attack.slowmotion);
		Assert.Equal(0.4f, Time.timeScale);
		Seconds(3);                                    // attack 4 is over, the slow motion runs 5 s
		Assert.False(StatesCS.attacking);
		Assert.True(c.cam2.gameObject.activeSelf);
		// Even with attack 4 finished and attacking false, a super is refused while the slow
		// motion lasts.
		c.attack2();
		Assert.True(StatesCS.sup2);
		Seconds(2.2f);
		// After 3 + 2.2 = 5.2 s the slow motion is over: cam2 is hidden, the main camera shows,
		// time is back to 1 and super 22 is allowed.
		Assert.False(attack.slowmotion || c.cam2.gameObject.activeSelf);
		Assert.True(c.cam.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		c.attack2();
		Assert.Equal(22, attack.attacktype);
		NoErrors();
	}

	[Theory, InlineData(typeof(attack)), InlineData(typeof(attackdragon))]
	public void Shield_UpWhileHeld_TheArrowShieldInsteadWhenArrowShieldIsOn(Type t)
	{
		dynamic c = Rig(t);
		Frames(1);
		StatesCS.alive = true;
		GameObject shield = c.superShield.gameObject;
		// Pressing the shield raises the super shield object, plays block1 and starts the camera
		// zoom. It stays up over frames until shieldup.
		c.shielddown();
		Assert.True(StatesCS.shielded && shield.activeSelf && anim.IsPlaying("block1") && cam.IsPlaying("gameattackstart"));
		Frames(5);
		Assert.True(StatesCS.shielded);
		c.shieldup();
		Assert.False(StatesCS.shielded || shield.activeSelf);
		Assert.True(anim.IsPlaying("ready") && cam.IsPlaying("gameattackend"));

		// With arrowshieldedon set, the same press gives the arrow shield: ready B plays and the
		// super shield object stays hidden.
		StatesCS.arrowshieldedon = true;
		c.shielddown();
		Assert.True(StatesCS.shielded && StatesCS.arrowshielded && anim.IsPlaying("ready B"));
		Assert.False(shield.activeSelf);
		c.shieldup();
		Assert.False(StatesCS.shielded || StatesCS.arrowshielded);
		NoErrors();
	}

	[Theory, InlineData(typeof(attack)), InlineData(typeof(attackdragon))]
	public void Shield_HeldDuringASuper_OnlyTheArrowShield_TheShieldRisesWhenTheSuperEnds(Type t)
	{
		dynamic c = Rig(t);
		Frames(1);
		StatesCS.alive = StatesCS.sup1 = true;
		SlowRolls(false);
		c.attack1();
		// During a super a plain shield press does nothing; with arrowshieldedon set, only the
		// arrow shield comes up.
		c.shielddown();
		Assert.False(StatesCS.shielded || StatesCS.arrowshielded);
		StatesCS.arrowshieldedon = true;
		c.shielddown();
		Assert.True(StatesCS.arrowshielded && !StatesCS.shielded);
		// arrowshieldedon is cleared but shieldup is never called, so the button still counts as
		// held when super 11 ends after 1.2 s, and the plain shield rises then.
		StatesCS.arrowshieldedon = false;
		Seconds(1.2f);
		Assert.True(StatesCS.shielded && c.superShield.gameObject.activeSelf && anim.IsPlaying("block1"));
		NoErrors();
	}

	[Theory, InlineData(typeof(attack), typeof(g4life)), InlineData(typeof(attackdragon), typeof(g4life)), InlineData(typeof(attack), typeof(g7life))]
	public void WallHang_TurnsToTheWall_MovesAlongIt_StopsAtTheEnd(Type t, Type life)
	{
		dynamic c = Rig(t), l = Life(life);
		// Adds a wall zone and an end zone. Standing in the wall zone alone swaps the fight
		// buttons for the wall buttons by the first frame.
		Box(Obj("wallcollider", null, 1.2f)).size = new Vector3(2, 4, 20);
		Box(Obj("endl", null, 0, 0, 3));
		Frames(1);
		Assert.True(l.wallbuttons.activeSelf && !l.fightbuttons.activeSelf);
		c.wall();
		Assert.True(StatesCS.hanging && c.move.activeSelf && !c.joystick.activeSelf && anim.IsPlaying("jump to edge"));
		Frames(1);
		Assert.Equal(90, outer.eulerAngles.y, 1);      // faces the wall
		// Holding left for 2 s moves the hero along the wall until the end zone stops him: z ends
		// between 2 and 2.07, x stays 0 and edge idle plays.
		c.moveleftdown();
		Seconds(2);                                    // along the wall into the end zone
		float z = outer.position.z;
		Assert.InRange(z, 2, 2.07);
		Assert.Equal(0, outer.position.x, 3);
		Assert.True(anim.IsPlaying("edge idle"));
		// Moving right after that leaves the end and lowers z again.
		c.moverightdown();
		Frames(5);
		Assert.True(outer.position.z < z && anim.IsPlaying("edge move right"));
		// A second wall press lets go at once: hanging ends, the move pad hides and the joystick
		// returns. Two frames later attack plays edge drop, while attackdragon plays jump to edge.
		c.wall();
		Assert.True(!StatesCS.hanging && !c.move.activeSelf && c.joystick.activeSelf);
		Frames(2);
		Assert.True(anim.IsPlaying(t == typeof(attack) ? "edge drop" : "jump to edge"));
		NoErrors();
	}

	[Theory, InlineData(typeof(attack), typeof(g4life)), InlineData(typeof(attackdragon), typeof(g4life)), InlineData(typeof(attack), typeof(g7life))]
	public void Push_TheBlockFollowsTheHero_TheSecondPressLetsItGo(Type t, Type life)
	{
		dynamic c = Rig(t), l = Life(life);
		// The hero starts turned to 120 degrees, and push must turn him to 0.
		outer.eulerAngles = new Vector3(0, 120, 0);
		Transform block = Obj("block", null, 0, 0, 1.2f).transform;
		Box(Obj("pushcollider", block), 2);
		Frames(1);
		Assert.True(l.pushbuttons.activeSelf && !l.fightbuttons.activeSelf);
		c.push();
		Assert.True(StatesCS.pushing && c.pushmove.activeSelf && !c.joystick.activeSelf);
		Assert.Equal(0, outer.eulerAngles.y, 1);
		Frames(1);
		// After a second of pushing right, the block has passed z 2.4 and stays 1.2 ahead of the
		// hero on z.
		c.moverightdown();
		Seconds(1);
		Assert.True(anim.IsPlaying("push") && block.position.z > 2.4f);
		Assert.Equal(outer.position.z + 1.2f, block.position.z, 3);
		// A second push lets the block go with no parent, restores the joystick and plays idle B.
		c.push();
		Frames(1);
		Assert.Null(block.parent);
		Assert.True(!StatesCS.pushing && c.joystick.activeSelf && anim.IsPlaying("idle B"));
		NoErrors();
	}

	[Fact]
	public void WallRun_ButtonsShowForASecond_TheJumperCarriesTheHeroFor1_1s()
	{
		dynamic c = Rig(typeof(attack)), l = Life(typeof(g7life));
		// Standing in the wall-run zone shows the wall-run buttons, which hide again after 1.1 s.
		Box(Obj("wallrunon"));
		Frames(1);
		Assert.True(l.wallrunbuttons.activeSelf);
		Seconds(1.1f);
		Assert.False(l.wallrunbuttons.activeSelf);
		// With trapangle 10 and a heading of 300, wallrun is expected to turn both the hero and
		// the jumper to 280 and to make the jumper the hero's parent.
		StatesCS.trapangle = 10;
		outer.eulerAngles = new Vector3(0, 300, 0);
		c.wallrun();
		Assert.Same(c.jumper, outer.parent);
		Assert.Equal(280, outer.eulerAngles.y, 1);
		Assert.Equal(280, c.jumper.eulerAngles.y, 1);
		Assert.True(anim.IsPlaying("run") && c.achillesanim.IsPlaying("wallrun") && cam.IsPlaying("wallruncam"));
		// After 1.2 s, past the 1.1 s run, the hero has no parent and plays stand.
		Seconds(1.2f);
		Assert.True(outer.parent == null && anim.IsPlaying("stand"));
		NoErrors();
	}

	[Theory, InlineData(typeof(attack), 4, 2, 60), InlineData(typeof(attack), 5, -1, 0, true), InlineData(typeof(attackdragon), 5, 1, 60)]
	public void Checkpoint_RespawnsPastTheLastOne_FullLife_TheKillerPutsPropsBack(Type t, int level, int cp, float z, bool afterLevel4 = false)
	{
		if (afterLevel4)                               // level 4 through checkpoint 1 first; its statics stay for the next level
		{
			// The whole level 4 row runs first, then nextlevel and a frame, and this call goes on
			// to rig level 5. With no checkpoint passed, currentcp must read -1, so the level 4
			// value has to be cleared by then.
			Checkpoint_RespawnsPastTheLastOne_FullLife_TheKillerPutsPropsBack(t, 4, 1, 40);
			((dynamic)ctl.GetComponent(t)).nextlevel();
			Frames(1);
		}
		// Set before Rig so the script sees the level from the start.
		mapclicks.ltl = level;
		dynamic c = Rig(t);
		anim.name = "Achilles";
		// A prop holding a g4reset with an inner child. After the respawn, the inner child is
		// expected back at local zero, facing 180.
		GameObject prop = Obj("prop", null, 0, 0, 40);
		Box(prop);
		Transform inner = Obj("inner", prop.transform).transform;
		prop.AddComponent<g4reset>().inner = inner;
		// Three checkpoints numbered 0 to 2, each with its own collider.
		g4checkpoints[] points = new g4checkpoints[3];
		for (int i = 0; i < 3; i++)
		{
			points[i] = Make<g4checkpoints>("checkpoint", null, 0, 0, 100 + 10 * i);
			points[i].checkpointno = i;
			Box(points[i].gameObject);
		}
		Frames(1);
		// Moving the hero onto checkpoints 0 to cp, one frame each, passes them in order; cp -1
		// passes none.
		for (int i = 0; i <= cp; i++)
		{
			outer.position = points[i].transform.position;
			Frames(1);
		}
		Assert.Equal(cp, g4checkpoints.currentcp);
		// Upsets what the respawn must restore: the inner offset, both headings, zero life and the
		// hidden buttons.
		inner.localPosition = new Vector3(3, 0, 0);
		outer.eulerAngles = inner.eulerAngles = new Vector3(0, 30, 0);
		g4life.life = 0;
		c.gamebuttons.SetActive(false);
		c.joystick.SetActive(false);
		c.checkpoint();
		// The spawn point is 5 up at the row's z. It is 60 after checkpoint 2 on level 4 and 40
		// after checkpoint 1. It is 0 on level 5 with none passed, and 60 after checkpoint 1 on
		// level 5 with attackdragon.
		Assert.Equal(new Vector3(0, 5, z), outer.position);
		Assert.Equal(0, outer.eulerAngles.y, 1);
		Assert.True(StatesCS.alive && g4life.alive && c.gamebuttons.activeSelf && c.joystick.activeSelf && c.killer.activeSelf);
		Assert.False(c.gameover.activeSelf || c.fallen.activeSelf);
		Assert.Equal(400, g4life.life);
		Assert.Equal(1f, c.lifebar.fillAmount);
		// The prop is put back one frame after the respawn.
		Frames(1);
		Assert.Equal(Vector3.zero, inner.localPosition);
		Assert.Equal(180, inner.eulerAngles.y, 1);
		// The killer shown at the respawn is hidden again within 1.1 s.
		Seconds(1.1f);
		Assert.False(c.killer.activeSelf);
		// Only attack is checked here: the level 5 collider must be on just for level 5 with no
		// checkpoint passed.
		if (t == typeof(attack)) Assert.Equal(level == 5 && cp == -1, c.l5collider.enabled);
		NoErrors();
	}

	[Theory, InlineData(typeof(attack)), InlineData(typeof(attackdragon))]
	public void Help_StopsTimeAfterHalfASecond_ClosingRestoresIt(Type t)
	{
		dynamic c = Rig(t);
		Frames(1);
		// Opening help plays the button and panel animations, but time keeps running for 0.4 s and
		// has stopped by 0.6 s.
		c.helpclick();
		Assert.True(c.helpbutton.IsPlaying("buttonupdown") && c.help.IsPlaying("helpon"));
		Seconds(0.4f);
		Assert.Equal(1f, Time.timeScale);
		Seconds(0.2f);
		Assert.Equal(0f, Time.timeScale);
		c.helpclick();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(c.help.IsPlaying("helpoff"));
		// Closing restores the scale that was set when help opened, here 0.4, not simply 1.
		Time.timeScale = 0.4f;                         // slow motion comes back after the pause
		c.helpclick();
		Seconds(1.5f);
		Assert.Equal(0f, Time.timeScale);
		c.helpclick();
		Assert.Equal(0.4f, Time.timeScale);
		// Opened and closed three frames apart, inside the wait: the pending stop must not fire
		// later, so 0.4 still holds after 2 s.
		c.helpclick();                                 // closed inside the wait: time never stops
		Frames(3);
		c.helpclick();
		Seconds(2);
		Assert.Equal(0.4f, Time.timeScale);
		NoErrors();
	}

	[Theory, InlineData(typeof(attack)), InlineData(typeof(attackdragon))]
	public void SceneButtons_AndEscape_LoadTheirScenes(Type t)
	{
		dynamic c = Rig(t);
		Frames(1);
		// Time is stopped first to check that Escape sets it back to 1 as it loads the map.
		Time.timeScale = 0;
		// The key counts only once the next frame begins, so one frame runs before the check.
		Input.PressKey(KeyCode.Escape);
		Frames(1);
		Assert.Equal("0map", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		c.restart();
		Assert.Equal("0loading", Application.loadedLevelName);
		c.home();
		Assert.Equal("0map", Application.loadedLevelName);
		mapclicks.ltl = 4;
		// nextlevel raises ltl from 4 to 5 and goes through the loading scene.
		c.nextlevel();
		Assert.Equal(5, mapclicks.ltl);
		Assert.Equal("0loading", Application.loadedLevelName);
		// OpenURL adds each URL to Engine.openedUrls, and Assert.Single expects exactly one there.
		c.rate();
		Assert.StartsWith("market://details?id=", Assert.Single(Engine.openedUrls));
		// The credits button is checked only on attack.
		if (t != typeof(attack)) return;
		c.credits();
		Assert.True(mapclicks.credits);
		Assert.Equal("0map", Application.loadedLevelName);
	}

	/// <summary>The hero, the camera, JoystickEvent wired to them, and the joystick stand-in (its area 0..400 px).</summary>
	JoystickEvent Stick(out EasyJoystick pad)
	{
		// Rig wires JoystickEvent like the fight scripts, and Wire skips the fields it lacks; the
		// swim fields are wired after.
		Rig(typeof(JoystickEvent));
		JoystickEvent j = ctl.GetComponent<JoystickEvent>();
		GameObject speaker = Obj("speaker");
		speaker.AddComponent<AudioSource>();
		Wire(j, "supershield", Obj("supershield"), "speaker", speaker, "sswim", Sound("swim"));
		// The pad carries the name Move_Turn_Joystick; the walking test renames it to check that
		// events under another name are ignored.
		pad = Make<EasyJoystick>("Move_Turn_Joystick");
		StatesCS.alive = true;
		return j;
	}

	[Fact]
	public void Joystick_WalksUnderHalf_RunsFromHalf_IdlesOnRelease_OtherSticksIgnored()
	{
		EasyJoystick pad;
		Stick(out pad);
		// With the 400 px area centred at 200, y 260 is 60 px off centre, and 60 / 200 = 0.3,
		// under the half that separates walking from running.
		Touch(200, 260, TouchPhase.Began);             // axis y 0.3
		Assert.True(anim.IsPlaying("walk"));
		// (100 - 200) / 200 = -0.5, whose size reaches the half, so the hero runs.
		Touch(200, 100, TouchPhase.Moved);             // -0.5
		Assert.True(anim.IsPlaying("run"));
		Touch(200, 100, TouchPhase.Ended);
		Assert.True(anim.IsPlaying("idle B"));
		// With action set, a stick move plays ready instead of a gait; y 380 gives (380 - 200) /
		// 200 = 0.9.
		StatesCS.action = true;
		Swipe(200, 380, 200, 380);
		Assert.True(anim.IsPlaying("ready"));
		StatesCS.attacking = true;                     // no gait while attacking
		// The animation is stopped so the next check shows that no clip was started.
		anim.Stop();
		Swipe(200, 380, 200, 380);
		Assert.False(anim.isPlaying);
		StatesCS.attacking = false;
		// Events from a pad under another name leave the animation untouched.
		pad.joystickName = "Camera_Joystick";
		Swipe(200, 380, 200, 380);
		Assert.False(anim.isPlaying);
		NoErrors();
	}

	[Fact]
	public void Joystick_Swims_WithTheLoopingSound_FloatsOnRelease_DropsTheShieldUnlessArrowShieldOn()
	{
		EasyJoystick pad;
		JoystickEvent j = Stick(out pad);
		AudioSource sound = j.speaker.GetComponent<AudioSource>();
		GameObject shield = j.supershield.gameObject;
		// While swimming and shielded, a stroke plays myswim, starts the swim clip looping, and
		// drops the shield with the zoom-out camera.
		StatesCS.swiming = StatesCS.shielded = true;
		Touch(200, 260, TouchPhase.Began);
		Assert.True(anim.IsPlaying("myswim") && sound.isPlaying && sound.loop && j.swimming);
		Assert.Equal("swim", sound.clip.name);
		Assert.False(StatesCS.shielded || shield.activeSelf);
		Assert.True(cam.IsPlaying("gameattackend"));
		// Release floats the hero and stops the sound.
		Touch(200, 380, TouchPhase.Ended);
		Assert.True(anim.IsPlaying("myfloat"));
		Assert.False(sound.isPlaying || j.swimming);

		// With arrowshieldedon set, the stroke leaves the shield flag and its object up.
		StatesCS.arrowshieldedon = StatesCS.shielded = true;
		shield.SetActive(true);
		Touch(200, 380, TouchPhase.Began);             // a stroke starts the sound again
		Assert.True(sound.isPlaying && StatesCS.shielded && shield.activeSelf);
		NoErrors();
	}
}
