// Hazards, projectiles and pickups (JOBS.md B): J13 arrows and daggers, J14 traps, J15 the first
// runner's coins and deaths.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HazardsTests : GameTest
{
	static flyarrow Arrow(string name, float x, float z = 0, Transform parent = null)
	{
		flyarrow a = Make<flyarrow>(name, parent, x, 0, z);
		a.transform.localRotation = Quaternion.identity;
		a.gameObject.AddComponent<AudioSource>();
		Box(a.gameObject, 0.5f);
		a.spark = Prefab("spark").transform;
		return a;
	}

	static string Bits(params bool[] on) { return string.Concat(on.Select(b => b ? "1" : "0")); }

	/// <summary>Runs frames until the game time reaches t, then checks which of the things are on.</summary>
	static void At(float t, string want, System.Func<string> now) { Seconds(t - Time.time); Assert.Equal(want, now()); }

	// J13: speed and lifetime by name prefix; deactivate and destroyin3 remove their objects.
	[Fact]
	public void ArrowsTakeSpeedAndLifetimeFromTheirName()
	{
		string[] names = { "flyArrowlong(Clone)", "machineflyArrowlong", "flyArrowslowlong", "flyArrow", "flyDagger", "spear" };
		float[] speeds = { 30, 30, 25, 22, 22, 22 }, lives = { 3, 3, 4, 4, 4, 1 };
		flyarrow[] arrows = names.Select((n, i) => Arrow(n, i * 5)).ToArray();
		GameObject in3 = Make<destroyin3>("blood", null, -5).gameObject, in4 = Make<deactivate>("spark", null, -10).gameObject;
		Seconds(0.5f);
		for (int i = 0; i < names.Length; i++) Assert.Equal(speeds[i] * 0.5f, arrows[i].transform.position.z, 2);
		foreach (float t in new[] { 0.9f, 1.1f, 2.9f, 3.1f, 3.9f, 4.1f })
		{
			Seconds(t - Time.time);
			for (int i = 0; i < names.Length; i++) Assert.Equal(lives[i] > t, arrows[i] != null);
			Assert.Equal(t < 3, in3 != null);
			Assert.Equal(t < 4, in4 != null);
		}
		NoErrors();
	}

	// J13: the hero's pelvis turns an arrow back at 45, off its archer; only while a run is playing.
	[Fact]
	public void HeroPelvisSendsAnArrowBackFast()
	{
		Transform archer = Obj("archer", null, 0, 0, 10).transform;
		archer.rotation = Quaternion.Euler(0, 180, 0);
		Box(Obj("Bip01 Pelvis", null, 0, 0, 5), 1, false);
		flyarrow idle = Arrow("flyArrow", 0, 0, archer);
		Seconds(0.6f);
		Assert.Equal(22, idle.speed);
		Assert.Equal(archer, idle.transform.parent);
		Assert.True(idle.transform.position.z < 0);

		RStatus.playing = true;
		flyarrow a = Arrow("flyArrow", 0, 0, archer);
		Seconds(0.3f);
		Assert.Equal(45, a.speed);
		Assert.Null(a.transform.parent);
		Assert.True(a.transform.forward.z > 0.99f);
		float z = a.transform.position.z;
		Seconds(0.2f);
		Assert.Equal(z + 9, a.transform.position.z, 2);
		NoErrors();
	}

	// J13: a fence sparks and turns a dagger (y 90..179) or an arrow (downward); a dagger's mesh spins.
	[Fact]
	public void FenceSparksAndTurnsDaggersAndArrows()
	{
		StatesCS.alive = true;
		flyarrow dagger = Arrow("flyDagger", 0), arrow = Arrow("flyArrow", -10);
		daggerrotation spin = Make<daggerrotation>("mesh", dagger.transform);
		spin.rotSpeed = 10;
		Box(Obj("fence", null, 0, 0, 3), 1, false);
		Box(Obj("fence", null, -10, 0, 3), 1, false);
		Seconds(0.5f);
		foreach (flyarrow f in new[] { dagger, arrow })
		{
			Assert.Equal("spark(Clone)", f.spark1.name);
			Assert.True(f.spark1.gameObject.activeSelf);
			Assert.InRange(f.spark1.position.z, 2, 3.5f);
		}
		Assert.InRange(dagger.transform.eulerAngles.y, 89.9f, 179.1f);
		Assert.True(arrow.transform.forward.y < 0);
		Assert.Equal(210, spin.transform.localEulerAngles.y, 1);
		NoErrors();
	}

	// J13: an attacker stands 2 s, then plays "walk" and moves forward at 1.1 per second.
	[Fact]
	public void AttackerWalksAfterItsWait()
	{
		attackers a = Make<attackers>("soldier");
		Clips(a.gameObject, "walk:loop");
		Seconds(1.9f);
		Assert.False(a.canimation.isPlaying);
		Assert.Equal(0, a.transform.position.z);
		Seconds(0.2f);
		Assert.True(a.canimation.IsPlaying("walk"));
		float z = a.transform.position.z;
		Seconds(1);
		Assert.Equal(z + 1.1f, a.transform.position.z, 3);
		NoErrors();
	}

	// J14: trap plays "Up Down" for the hero's pelvis, not for any other body.
	[Fact]
	public void TrapSpringsOnlyForThePelvis()
	{
		trap t = Make<trap>("trap");
		Animation anim = Clips(t.gameObject, "Up Down");
		Box(t.gameObject);
		Box(Obj("Bip01"), 1, false);
		GameObject pelvis = Obj("Bip01 Pelvis", null, 0, 0, -5);
		Box(pelvis, 1, false);
		Frames(2);
		Assert.False(anim.isPlaying);
		pelvis.transform.position = Vector3.zero;
		Frames(1);
		Assert.True(anim.IsPlaying("Up Down"));
		NoErrors();
	}

	// J14: trap2 raises its four spikes 0.3 s apart.
	[Fact]
	public void SpikesRiseOneAfterAnother()
	{
		trap2 t = Make<trap2>("trap2");
		t.gameObject.AddComponent<AudioSource>();
		Animation[] s = Enumerable.Range(1, 4).Select(i => Clips(Obj("spike" + i, t.transform), "rise:5")).ToArray();
		t.s1 = s[0].transform; t.s2 = s[1].transform; t.s3 = s[2].transform; t.s4 = s[3].transform;
		t.trap2spikespeed = 2;
		System.Func<string> up = () => Bits(s.Select(a => a.isPlaying).ToArray());
		At(0.2f, "1000", up);
		At(0.5f, "1100", up);
		At(0.8f, "1110", up);
		At(1.1f, "1111", up);
		NoErrors();
	}

	// J14: trap2firescript lights s1..s4 a second apart, each for 1.5 s, and again 6 s later;
	// a trap2fire flame (last bit) goes out by itself after 2 s.
	[Fact]
	public void FireRowBurnsInTurnAndAgainAfterSixSeconds()
	{
		trap2firescript t = Make<trap2firescript>("firerow");
		t.gameObject.AddComponent<AudioSource>();
		GameObject[] f = Enumerable.Range(1, 4).Select(i => Obj("fire" + i, t.transform)).ToArray();
		foreach (GameObject g in f) g.SetActive(false);
		t.s1 = f[0].transform; t.s2 = f[1].transform; t.s3 = f[2].transform; t.s4 = f[3].transform;
		GameObject lone = Make<trap2fire>("fire").gameObject;
		System.Func<string> lit = () => Bits(f.Select(g => g.activeSelf).Append(lone.activeSelf).ToArray());
		At(0.5f, "10001", lit);
		At(1.2f, "11001", lit);
		At(2.2f, "01100", lit);
		At(3.2f, "00110", lit);
		At(4.2f, "00010", lit);
		At(5.5f, "00000", lit);
		At(6.2f, "10000", lit);
		At(7.2f, "11000", lit);
		NoErrors();
	}

	// J14: firetrap burns 2 s then rests 4 s while Achilles stays in the activator; leaving stops it.
	[Fact]
	public void FireTrapCyclesWhileAchillesStays()
	{
		firetrap ft = Make<firetrap>("firetrap");
		ft.gameObject.AddComponent<fireTrapActivator>();
		Box(ft.gameObject, 4);
		GameObject fire = Obj("fire", ft.transform);
		Box(fire).enabled = false;
		fire.SetActive(false);
		ft.child = fire;
		GameObject hero = Obj("Achilles", null, 0, 0, -10);
		Box(hero, 1, false);
		System.Func<string> burn = () => Bits(fire.activeSelf, ft.childcollider.enabled, ft.enabled);
		Frames(1);
		Assert.Equal("001", burn());
		hero.transform.position = Vector3.zero;
		Frames(1);
		Assert.Equal("111", burn());
		At(1.9f, "111", burn);
		At(2.3f, "001", burn);
		At(6.0f, "001", burn);
		At(6.3f, "111", burn);
		hero.transform.position = new Vector3(0, 0, -10);
		Frames(1);
		Assert.Equal("110", burn());
		Assert.False(ft.meactive);
		At(8.3f, "000", burn);
		At(14.5f, "000", burn);
		NoErrors();
	}

	// J14: spikes send a body tagged "Player" back to Spawn and set "Fade"; others stay put.
	[Fact]
	public void SpikesSendThePlayerBackToSpawnWithAFade()
	{
		SpikesDeath s = Make<SpikesDeath>("spikes");
		Box(s.gameObject);
		s.FadeRed = Make<Animator>("FadeRed");
		s.Spawn = Obj("Spawn", null, 0, 2, -20).transform;
		GameObject enemy = Obj("enemy", null, 0, 0, -0.5f);
		Box(enemy, 1, false);
		Frames(2);
		Assert.Equal(-0.5f, enemy.transform.position.z);
		Assert.False(s.FadeRed.GetBool("Fade"));
		GameObject player = Obj("player", null, 0, 0, 0.5f);
		player.tag = "Player";
		Box(player, 1, false);
		Frames(1);
		Assert.True(player.transform.position == new Vector3(0, 2, -20));
		Assert.True(s.FadeRed.GetBool("Fade"));
		NoErrors();
	}

	// J14: game2trap costs Achilles 80 life, plays "Up Down" and flashes the blood screen for 0.2 s;
	// game1life takes the drain on its next frame and redraws the bar.
	[Fact]
	public void Game2TrapCostsEightyLifeAndFlashesTheBloodScreen()
	{
		game1life hero = Make<game1life>("Achilles", null, 0, 0, -5);
		Box(hero.gameObject, 1, false);
		hero.gameObject.AddComponent<AudioSource>();
		Clips(hero.gameObject, "ready");
		hero.cam = Clips(Obj("cam"), "camdead").transform;
		hero.shieldedtext = Clips(Obj("shieldedtext"), "shielded").transform;
		hero.lifebar = Make<Image>("lifebar");
		hero.spatter = Prefab("spatter").transform;
		game2trap trap = Make<game2trap>("trap");
		Animation anim = Clips(trap.gameObject, "Up Down");
		Box(trap.gameObject);
		GameObject blood = Obj("bloodyscreen");
		blood.SetActive(false);
		trap.bloodyscreen = blood.transform;
		Frames(1);
		hero.transform.position = Vector3.zero;
		Frames(1);
		Assert.Equal(520, game1life.life);
		Assert.True(anim.IsPlaying("Up Down"));
		Frames(1);
		Assert.False(game1life.lifedrained);
		Assert.Equal(520f / 600, hero.lifebar.fillAmount, 4);
		Assert.Equal(hero.transform, hero.spatter1.parent);
		Assert.True(blood.activeSelf);
		Seconds(0.2f);
		Assert.False(blood.activeSelf);
		NoErrors();
	}

	static coinpick Coin(GUIText score, float z)
	{
		coinpick c = Make<coinpick>("coin", null, 0, 0, z);
		Box(c.gameObject);
		c.gameObject.AddComponent<Renderer>();
		c.gameObject.AddComponent<AudioSource>();
		c.gameObject.AddComponent<coinrotation>();
		c.coinscore = score;
		return c;
	}

	// J15: "Bip01" picks a coin it reaches from behind ("Meat :N"), not one it has passed; coins
	// spin; the score text is sized to the screen.
	[Fact]
	public void CoinCountsAsMeatOnlyFromBehind()
	{
		g1updaterscript.coincount = 4;
		GUIText score = Make<GUIText>("coinscore");
		score.gameObject.AddComponent<textsize>();
		coinpick ahead = Coin(score, 0.8f), passed = Coin(score, -0.8f);
		Box(Obj("Bip01"), 1, false);
		Frames(1);
		Assert.Equal(5, g1updaterscript.coincount);
		Assert.Equal("Meat :5", score.text);
		Assert.False(ahead.mycollider.enabled || ahead.myrenderer.enabled);
		Assert.True(ahead != null && passed.mycollider.enabled && passed.myrenderer.enabled);
		Assert.Equal(72, score.fontSize);
		Seconds(29f / 30);
		Assert.Equal(310, passed.transform.eulerAngles.y, 2);
		NoErrors();
	}

	/// <summary>A spartan ahead of the first runner's hero, and a run started by a touch on the menu.</summary>
	static spartancolider Spartan(out Animation hero)
	{
		Make<g1ponmenu>("menu"); Make<g1updaterscript>("updater");
		hero = Clips(Obj("Achilles", null, 0, 0, -5), "run:loop", "dead B", "attack 4:loop");
		Box(Obj("Bip01", hero.transform), 1, false);
		spartancolider s = Make<spartancolider>("spartan", null, 0, 0, 0.5f);
		Box(s.gameObject);
		s.gameObject.AddComponent<AudioSource>();
		Clips(s.gameObject, "attack", "victory", "idlebattle:loop", "diehard");
		s.hero = hero.transform;
		s.blood = Prefab("blood").transform;
		s.gameovergui = Obj("gameovergui").transform;
		s.gameovergui.gameObject.SetActive(false);
		s.gamegui = Obj("gamegui").transform;
		s.thisscore = Make<GUIText>("score");
		s.thiscoin = Make<GUIText>("coins");
		Touch(0, 0, TouchPhase.Began);
		return s;
	}

	// J15: a spartan met after 3 s kills the runner: run over, game-over texts with the run's score
	// (tenths of a second) and coins, "dead B", attack then victory, blood.
	[Fact]
	public void SpartanKillsTheRunnerAndShowsGameOver()
	{
		g1updaterscript.score = 120;
		g1updaterscript.coincount = 7;
		Animation hero;
		spartancolider s = Spartan(out hero);
		Coin(Make<GUIText>("coinscore"), -4.2f);
		hero.Play("run");
		Seconds(3);
		hero.transform.position = Vector3.zero;
		float met = Time.time;
		Frames(1);
		Assert.False(g1ponmenu.playing || s.mycollider.enabled || s.gamegui.gameObject.activeSelf);
		Assert.True(s.gameovergui.gameObject.activeSelf);
		Assert.Matches("^Score: (29|30|31)$", s.thisscore.text);
		Assert.Equal("Coins: 1", s.thiscoin.text);
		Assert.True(hero.IsPlaying("dead B") && s.canimation.IsPlaying("attack"));
		Seconds(0.2f);
		Assert.Null(GameObject.Find("blood(Clone)"));
		Seconds(0.2f);
		Assert.True(GameObject.Find("blood(Clone)").transform.position == new Vector3(0, 1, 0.5f));
		At(met + 1.5f, "10", () => Bits(s.canimation.IsPlaying("victory"), s.canimation.IsPlaying("idlebattle")));
		At(met + 2.5f, "01", () => Bits(s.canimation.IsPlaying("victory"), s.canimation.IsPlaying("idlebattle")));
		NoErrors();
	}

	// J15: with "attack 4" playing the spartan dies instead and is thrown 3 aside and 20 ahead.
	[Fact]
	public void Attack4ThrowsTheSpartanInstead()
	{
		Animation hero;
		spartancolider s = Spartan(out hero);
		hero.Play("attack 4");
		hero.transform.position = Vector3.zero;
		Frames(1);
		Assert.True(s.killed && g1ponmenu.playing && s.canimation.IsPlaying("diehard"));
		Assert.False(s.gameovergui.gameObject.activeSelf || hero.IsPlaying("dead B"));
		Seconds(0.2f);
		Assert.Equal(3, Mathf.Abs(s.transform.position.x), 3);
		Assert.Equal(20.5f, s.transform.position.z, 3);
		NoErrors();
	}

	// J15: a trap kills the runner while a run is playing: run over, trap "Up Down", Achilles
	// "death", blood for 0.5 s.
	[Fact]
	public void TrapColliderKillsTheRunnerWithDeathOnAchilles()
	{
		Make<g1ponmenu>("menu");
		Animation hero = Clips(Obj("Achilles", null, 0, 0, 0), "run:loop", "death");
		Box(Obj("Bip01", hero.transform), 1, false);
		hero.Play("run");
		trapcollider t = Make<trapcollider>("trap", null, 0, 0, 0.5f);
		Box(t.gameObject);
		Clips(t.gameObject, "Up Down");
		t.caudio = t.gameObject.AddComponent<AudioSource>();
		t.Achilles = hero.transform;
		t.blood = Prefab("blood").transform;
		Frames(1);
		Assert.True(t.ob2 == null && hero.IsPlaying("run"));
		hero.transform.position = new Vector3(0, 0, -5);
		Touch(0, 0, TouchPhase.Began);
		Assert.True(g1ponmenu.playing && g1ponmenu.first);
		hero.transform.position = Vector3.zero;
		Frames(1);
		Assert.False(g1ponmenu.playing || g1ponmenu.first);
		Assert.True(t.canimation.IsPlaying("Up Down"));
		Assert.True(hero.IsPlaying("death"));
		Assert.True(t.ob2.gameObject.activeSelf && t.ob2.position == Vector3.zero);
		Seconds(0.4f);
		Assert.True(t.ob2 != null);
		Seconds(0.2f);
		Assert.True(t.ob2 == null);
		NoErrors();
	}
}
