// F: splash and loading (J39), the opening cut-scene (J40), share for kills (J41), HUD and effects (J42).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the splash, loading, opening cut-scene, sharing and HUD behaviours through simulated
/// frames and wall-clock seconds, then checks what can be seen: active flags, playing clips,
/// Time.timeScale, saved PlayerPrefs and the loaded level name. Most tests build their objects with
/// small factory helpers, advance time, and assert just before and just after a timed step, which
/// pins that step to a narrow window. Static fields such as mapclicks.ltl and StatesCS.trial carry
/// the level choice from one behaviour to the next, so tests set them before building and read them
/// afterwards.
/// </summary>
public class MenusTests : GameTest
{
	/// <summary>
	/// Creates the object and deactivates it at once, so a behaviour's later SetActive(true) shows
	/// up as a change.
	/// </summary>
	static GameObject Off(string name) { GameObject go = Obj(name); go.SetActive(false); return go; }
	/// <summary>
	/// Passes when the vectors differ by less than tol (0.02 by default), which absorbs the float
	/// error left by rotations; on failure the message prints both vectors.
	/// </summary>
	static void Near(Vector3 want, Vector3 got, float tol = 0.02f) { Assert.True((want - got).magnitude < tol, "want " + want + " got " + got); }

	/// <summary>
	/// Starts the camera clip playing so the test can see the splash stop it; both spotlights start
	/// off and achilles starts on.
	/// </summary>
	static splash Splash()
	{
		splash s = Make<splash>("splash");
		s.camanim = Clips(Obj("cam"), "splashachillescam:loop");
		s.camanim.Play("splashachillescam");
		s.canim = Clips(Obj("c"), "splashachillescam2:loop");
		s.spot2 = Off("spot2"); s.spot3 = Off("spot3"); s.achilles = Obj("achilles");
		return s;
	}

	[Fact]
	public void SplashRunsItsTimedSequenceThenLoadsTheLoadingScene()
	{
		// A level choice other than -1, so the later -1 proves the splash overwrote it.
		mapclicks.ltl = 4;
		splash s = Splash();
		Seconds(4.1f); // half speed: 2 game seconds
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.True(s.spot2.activeSelf);
		// After 8.1 s in all, the camera clip has stopped, the second clip is running and achilles
		// is showing.
		Seconds(4);
		Assert.False(s.camanim.isPlaying);
		Assert.True(s.canim.IsPlaying("splashachillescam2"));
		Assert.True(s.achilles.activeSelf);
		Seconds(1);
		Assert.False(s.achilles.activeSelf || s.spot2.activeSelf);
		Assert.True(s.spot3.activeSelf);
		// The waits add up to 14.9 s with no load and to 15.1 s with one, which pins the hand-over
		// to that window; ltl and timeScale are reset along the way.
		Seconds(5.8f);
		Assert.Equal("", Application.loadedLevelName);
		Seconds(0.2f);
		Assert.Equal("0loading", Application.loadedLevelName);
		Assert.Equal(-1, mapclicks.ltl);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(s.spot3); // the splash scene is gone
		NoErrors();
	}

	[Fact]
	public void SplashTouchEndingSkipsToLoading()
	{
		mapclicks.ltl = 4;
		Splash();
		Frames(1);
		// A touch that only begins does not skip; the load follows the Ended phase.
		Touch(500, 500, TouchPhase.Began);
		Assert.Equal("", Application.loadedLevelName);
		Touch(500, 500, TouchPhase.Ended);
		Assert.Equal("0loading", Application.loadedLevelName);
		Assert.Equal(-1, mapclicks.ltl);
		Assert.Equal(1f, Time.timeScale);
		NoErrors();
	}

	/// <summary>
	/// Gives the loading screen five named sprites so the tests can check which one it picks for
	/// the chosen level.
	/// </summary>
	static loading Loading(out Image img, out Text pct, out Sprite[] sprites)
	{
		loading l = Make<loading>("loading");
		img = Make<Image>("image");
		pct = Make<Text>("percent");
		sprites = Enumerable.Range(0, 5).Select(i => new Sprite { name = "s" + i }).ToArray();
		l.image = img.gameObject; l.percent = pct; l.spriteImage = sprites;
		return l;
	}

	[Fact]
	public void LoadingLoadsTheChosenLevelAndShowsItsProgress()
	{
		Image img; Text pct; Sprite[] sprites;
		// trial 1 and half speed let the asserts show that loading increments the counter, copies
		// ltl into StatesCS and restores normal speed.
		mapclicks.ltl = 3; StatesCS.trial = 1; Time.timeScale = 0.5f;
		Loading(out img, out pct, out sprites);
		Frames(2);
		// Two frames in, the text reads "90 %" while no level has loaded yet; one frame later
		// "3game" (ltl followed by "game") is loaded.
		Assert.Equal("90 %", pct.text);
		Assert.Equal(2, StatesCS.trial);
		Assert.Equal(3, StatesCS.ltl);
		Assert.Equal(1f, Time.timeScale);
		// For a level above zero, any of the five sprites is allowed.
		Assert.Contains(img.sprite, sprites);
		Assert.Equal("", Application.loadedLevelName);
		Frames(1);
		Assert.Equal("3game", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void LoadingSendsOpeningToTheCutSceneAndZeroToTheMap()
	{
		Image img; Text pct; Sprite[] sprites;
		// -1 is the opening choice: sprite 3 is shown, no percent text is set, and the cut-scene
		// level loads 0.2 s later with trial still at 2.
		mapclicks.ltl = -1; StatesCS.trial = 2;
		Loading(out img, out pct, out sprites);
		Frames(1);
		Assert.Same(sprites[3], img.sprite);
		Assert.Equal("", pct.text); // no load begun yet: no percent
		Seconds(0.2f);
		Assert.Equal("1cutscene", Application.loadedLevelName);
		Assert.Equal(2, StatesCS.trial);

		// 0 picks sprite 4, clears trial to 0 and loads the map.
		mapclicks.ltl = 0;
		Loading(out img, out pct, out sprites);
		Frames(1);
		Assert.Same(sprites[4], img.sprite);
		Assert.Equal(0, StatesCS.trial);
		Seconds(0.2f);
		Assert.Equal("0map", Application.loadedLevelName);
		NoErrors();
	}

	/// <summary>
	/// Gives the cut-scene every clip its timeline plays; screen, s11, army and signal start
	/// inactive so that turning them on can be seen.
	/// </summary>
	static s1camstart CamStart()
	{
		s1camstart s = Make<s1camstart>("camstart");
		s.gameObject.AddComponent<AudioSource>(); s.stap = Sound("stap");
		s.canimation = Clips(Obj("cam"), "s1cam01", "s1cam02", "s1camreset", "s1cam:loop");
		s.danimation = Clips(Obj("d"), "dragoncut:loop");
		s.dragonanimation = Clips(Obj("dragon"), "fly breath fire", "fly:loop");
		GameObject screen = Off("screen");
		s.screen = screen.transform; s.screenanimation = Clips(screen, "s1screendim:loop");
		s.s11 = Off("s11").transform; s.army = Off("army"); s.signal = Off("signal");
		s.dooranim = Clips(Obj("door"), "door:loop");
		s.music = Make<AudioSource>("music");
		s.startscreen = Obj("startscreen");
		return s;
	}

	[Fact]
	public void FirstLaunchPlaysTheOpeningCutSceneThenHandsOverToS11()
	{
		s1camstart s = CamStart();
		Frames(1);
		// With no saved "first" key the scene starts at once, stores "first" as 0 and sets
		// opencount to 1.
		Assert.True(s1camstart.standby);
		Assert.False(s.startscreen.activeSelf);
		Assert.True(s.canimation.IsPlaying("s1cam01") && s.dooranim.IsPlaying("door"));
		Assert.True(s.music.isPlaying);
		Assert.Equal(1425000, s.music.timeSamples);
		Assert.True(s.army.activeSelf && s.signal.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("first", 1));
		Assert.Equal(1, PlayerPrefs.GetInt("opencount"));
		// Elapsed times: at 1.5 s the second camera clip plays, at 5.2 s the dragon clip and the
		// looping camera, at 31.2 s the fire, at 35.2 s the screen dims with s11 still off, and at
		// 36.2 s s11 is on while the army, the signal and the cut-scene object are off.
		Seconds(1.5f);
		Assert.True(s.canimation.IsPlaying("s1cam02"));
		Seconds(3.7f);
		Assert.True(s.danimation.IsPlaying("dragoncut") && s.canimation.IsPlaying("s1cam"));
		Seconds(26);
		Assert.True(s.dragonanimation.IsPlaying("fly breath fire"));
		Seconds(4);
		Assert.True(s.screen.gameObject.activeSelf && s.screenanimation.IsPlaying("s1screendim"));
		Assert.False(s.s11.gameObject.activeSelf);
		Seconds(1);
		Assert.True(s.s11.gameObject.activeSelf);
		Assert.False(s.army.activeSelf || s.signal.activeSelf || s.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void LaterLaunchWaitsForStartOrSkipAndCountsOpensUpToSix()
	{
		// On a later launch with opencount at 5, the scene waits on the start screen and raises
		// the count to 6.
		PlayerPrefs.SetInt("first", 0); PlayerPrefs.SetInt("opencount", 5);
		s1camstart s = CamStart();
		Frames(1);
		Assert.False(s1camstart.standby);
		Assert.True(s.startscreen.activeSelf);
		Assert.False(s.army.activeSelf || s.music.isPlaying);
		Assert.Equal(6, PlayerPrefs.GetInt("opencount"));
		// skip replaces the 4 set here with 0 and goes through the loading scene.
		mapclicks.ltl = 4;
		s.skip();
		Frames(1);
		Assert.Equal("0loading", Application.loadedLevelName);
		Assert.Equal(0, mapclicks.ltl);

		s = CamStart(); // the next launch
		Frames(1);
		// Launching again leaves opencount at 6, so the count stops there.
		Assert.Equal(6, PlayerPrefs.GetInt("opencount"));
		s.go(); // the start button
		// After go, the state matches a first launch: standby is set, the start screen is hidden,
		// the army is on and the first camera clip is playing.
		Assert.True(s1camstart.standby);
		Assert.False(s.startscreen.activeSelf);
		Assert.True(s.army.activeSelf && s.canimation.IsPlaying("s1cam01"));
		NoErrors();
	}

	[Fact]
	public void CutSceneEndDriftsBlinksThenInvasionLoadsTheMap()
	{
		taking t = Make<taking>("taking");
		t.screen = Clips(Obj("screen"), "blink", "s1screenoff:loop");
		t.invasion = Off("invasion");
		t.invasion.AddComponent<invasioncut>().screen = t.screen;
		// The final assert expects this -1 to become 0, the map choice.
		mapclicks.ltl = -1;
		Seconds(8.45f); // 0.6 speed: 5 game seconds and a bit
		Assert.Equal(0.6f, Time.timeScale);
		Assert.Equal(Time.time, t.transform.position.z, 3); // one unit per game second
		Assert.True(t.screen.IsPlaying("blink") && t.gameObject.activeSelf);
		Assert.False(t.invasion.activeSelf);
		// At 8.75 s (5.25 game seconds) taking has hidden itself and turned on the invasion, which
		// runs at half speed.
		Seconds(0.3f);
		Assert.False(t.gameObject.activeSelf);
		Assert.True(t.invasion.activeSelf);
		Assert.Equal(0.5f, Time.timeScale);
		// The invasion turns the screen off within 6.2 s, then loads the loading scene within 3 s
		// more with ltl set to 0.
		Seconds(6.2f);
		Assert.True(t.screen.IsPlaying("s1screenoff"));
		Assert.Equal("", Application.loadedLevelName);
		Seconds(3);
		Assert.Equal("0loading", Application.loadedLevelName);
		Assert.Equal(0, mapclicks.ltl);
		NoErrors();
	}

	[Fact]
	public void SoldiersSignalAndRunForwardAfterTheirStagger()
	{
		GameObject sig = Obj("signaller");
		Animation sa = Clips(sig, "signal1:loop");
		sig.AddComponent<s1soldiersignal>();
		// The soldiers stand at x 0.3 and x 2, and only the second is snapped back, so the road
		// limit lies between those two values.
		GameObject a = Obj("soldier", null, 0.3f), b = Obj("soldier", null, 2f);
		Clips(a, "Run:loop"); Clips(b, "Run:loop");
		s1soldierrun r = a.AddComponent<s1soldierrun>();
		b.AddComponent<s1soldierrun>();
		Frames(1);
		Assert.True(sa.IsPlaying("signal1"));
		Assert.Equal(-0.001f, b.transform.position.x); // off the road: snapped back
		Assert.InRange(r.n, 3, 5);
		// The run must start inside a 0.15 s window that ends 0.05 s after 4 + 2 / r.n seconds;
		// until then the soldier stands at z 0 with no clip playing.
		Seconds(4 + 2 / r.n - 0.1f);
		Assert.False(r.run || a.GetComponent<Animation>().isPlaying);
		Assert.Equal(0f, a.transform.position.z);
		Seconds(0.15f);
		Assert.True(r.run && a.GetComponent<Animation>().IsPlaying("Run"));
		// Speed is 1 / r.n + 0.5; the move along z over one second matches it, and x stays at 0.3.
		Assert.Equal(1 / r.n + 0.5f, r.speed, 4);
		float z = a.transform.position.z;
		Seconds(1);
		Assert.Equal(r.speed, a.transform.position.z - z, 2);
		Assert.Equal(0.3f, a.transform.position.x, 4);
		NoErrors();
	}

	/// <summary>
	/// Builds the share behaviour and returns its kill text and free-kills offer for the asserts.
	/// </summary>
	static GeneralSharing Sharing(out Text kills, out GameObject free)
	{
		GeneralSharing g = Make<GeneralSharing>("sharing");
		g.killsgame = kills = Make<Text>("kills");
		g.free = free = Obj("free");
		return g;
	}

	[Fact]
	public void ShareFromLevelGrantsThirtyKillsOnceAndSendsTheIntent()
	{
		Text kills; GameObject free;
		// 12 saved kills plus the 30 granted by the first share make 42, shown as "KILLS:42".
		PlayerPrefs.SetInt("kills", 12);
		GeneralSharing g = Sharing(out kills, out free);
		Frames(1);
		Assert.True(free.activeSelf);
		g.OnShareSimpleText();
		Assert.Equal(42, PlayerPrefs.GetInt("kills"));
		Assert.Equal(1, PlayerPrefs.GetInt("shared"));
		Assert.Equal("KILLS:42", kills.text);
		Assert.False(free.activeSelf);
		// The first share sends two analytics events, the free-kills grant and the share, then
		// builds a plain-text ACTION_SEND intent and starts it as the last Android call.
		Assert.Equal(new[] { "CGame/level3/freekills", "CShare/level3/level3" }, SA_Singleton<AndroidGoogleAnalytics>.instance.sent);
		var calls = AndroidJavaObject.calls;
		Assert.Contains("android.content.Intent.setAction(android.content.Intent.ACTION_SEND)", calls);
		Assert.Contains("android.content.Intent.setType(text/plain)", calls);
		Assert.Contains(calls, c => c.StartsWith("android.content.Intent.putExtra(android.content.Intent.EXTRA_TEXT,  checkout this free game"));
		Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", calls.Last());

		g.OnShareSimpleText(); // a second share grants nothing more
		Assert.Equal(42, PlayerPrefs.GetInt("kills"));
		Assert.Equal("CShare/level3/level3", SA_Singleton<AndroidGoogleAnalytics>.instance.sent.Last());
		// Only the share event is added, for three events in all.
		Assert.Equal(3, SA_Singleton<AndroidGoogleAnalytics>.instance.sent.Count);

		// The saved "shared" flag keeps the offer hidden when a new share behaviour starts after a
		// level load.
		Application.LoadLevel("3game"); // a later load keeps the offer hidden
		Frames(1);
		Sharing(out kills, out free);
		Frames(1);
		Assert.False(free.activeSelf);
		NoErrors();
	}

	[Fact]
	public void ShareFromHomeGrantsNothing()
	{
		Text kills; GameObject free;
		PlayerPrefs.SetInt("kills", 12);
		GeneralSharing g = Sharing(out kills, out free);
		Frames(1);
		// A share from home sends only the home event and the intent; kills stay at 12, no
		// "shared" key is written and the offer stays visible.
		g.homeshare();
		Assert.Equal(12, PlayerPrefs.GetInt("kills"));
		Assert.False(PlayerPrefs.HasKey("shared"));
		Assert.True(free.activeSelf);
		Assert.Equal(new[] { "CShare/home/home" }, SA_Singleton<AndroidGoogleAnalytics>.instance.sent);
		Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", AndroidJavaObject.calls.Last());
		NoErrors();
	}

	[Fact]
	public void FpsShowsTheAverageOverHalfSecondWindows()
	{
		fps f = Make<fps>("fps");
		f.fpsout = Make<GUIText>("fpsout");
		// 0.4 s at 60 frames a second completes no half-second window, so the text is still "0";
		// by 0.7 s one window has closed at about 60.
		Engine.Run(0.4f, 1f / 60);
		Assert.Equal("0", f.fpsout.text);
		Engine.Run(0.3f, 1f / 60);
		Assert.InRange(float.Parse(f.fpsout.text), 59f, 61f);
		// 1.2 s at 20 frames a second covers at least two whole windows, so the reading moves from
		// 60 to about 20.
		Engine.Run(1.2f, 1f / 20);
		Assert.InRange(float.Parse(f.fpsout.text), 19f, 21f);
		NoErrors();
	}

	[Fact]
	public void SelfDamageViewFlashesOnDamageThenFadesEachOnGUI()
	{
		SelfDamageView v = Make<SelfDamageView>("hud");
		v.TextureDamage = new Texture2D();
		Frames(1);
		// Before any damage the alpha is 0; one frame after Damage it is 0.99.
		Assert.Equal(0f, GUI.color.a);
		v.Damage();
		Frames(1);
		Assert.Equal(0.99f, GUI.color.a, 4);
		// After 100 frames the alpha lies between 0.36 and 0.37, in line with 0.99 raised to the
		// 100th power, about 0.366.
		Frames(99);
		Assert.InRange(GUI.color.a, 0.36f, 0.37f);
		NoErrors();
	}

	[Fact]
	public void ViewportPinsTheCameraToATopRightSquare()
	{
		Camera cam = Make<Camera>("minimap");
		cam.gameObject.AddComponent<viewportsetting>();
		RectTransform blood = new GameObject("blood", typeof(RectTransform)).transform as RectTransform;
		blood.gameObject.AddComponent<bloodyscreen>().me = blood;
		Frames(1);
		Rect r = cam.pixelRect;
		// Each value at 1280x720 is two thirds of its value at the 1080-high default, so the
		// square's corner and size scale with the screen.
		Assert.Equal(new[] { 1574.4f, 756f, 308.57f, 308.57f }, new[] { r.x, r.y, r.width, r.height }, new Tol());
		Assert.Equal(1080f, blood.rect.height);
		Screen.width = 1280; Screen.height = 720;
		Frames(1);
		r = cam.pixelRect;
		Assert.Equal(new[] { 1049.6f, 504f, 205.71f, 205.71f }, new[] { r.x, r.y, r.width, r.height }, new Tol());
		NoErrors();
	}

	/// <summary>
	/// Compares floats within 0.01; the constant hash code leaves every comparison to Equals.
	/// </summary>
	class Tol : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.01f; }
		public int GetHashCode(float f) { return 0; }
	}

	[Fact]
	public void LogEmitterSendsALogEveryFourSecondsAlongItsForward()
	{
		GameObject prefab = Prefab("log");
		prefab.AddComponent<log>();
		// Placed at x 5, so the distance a log travels along +x is measured from 5.
		logemitter e = Make<logemitter>("emitter", null, 5);
		e.transform.localRotation = Quaternion.Euler(0, 90, 0); // forward is +x
		e.log = prefab.transform;
		// The first log appears between 3.9 and 4.1 s, is active and is parented to the emitter,
		// while the prefab itself stays inactive.
		Seconds(3.9f);
		Assert.Equal(0, e.transform.childCount);
		Seconds(0.2f);
		Transform first = e.mylog;
		Assert.Equal(1, e.transform.childCount);
		Assert.True(first.gameObject.activeSelf);
		Assert.Same(e.transform, first.parent);
		// Four seconds later there is a second log, and the first has moved about 4 units along +x
		// and none along z.
		Seconds(4);
		Assert.Equal(2, e.transform.childCount);
		Assert.InRange(first.position.x - 5, 3.9f, 4.2f);
		Assert.Equal(0f, first.position.z, 3);
		Seconds(6.1f); // 10 s after it started, the first log is gone
		Assert.False(first);
		// Two children remain after the first log is destroyed: the ones spawned at about 8 s and
		// 12 s.
		Assert.Equal(2, e.transform.childCount);
		Assert.False(prefab.activeSelf);
		NoErrors();
	}

	[Fact]
	public void LookAtTracksItsTargetAndRotateThisTurnsAboutLocalOrWorldAxes()
	{
		GameObject target = Obj("target", null, 0, 0, 10);
		lookat l = Make<lookat>("eye");
		l.target = target.transform;
		Frames(1);
		// A target at z 10 sets the eye facing +z; one frame after the target moves to x 10, it
		// faces +x.
		Near(Vector3.forward, l.transform.forward);
		target.transform.position = new Vector3(10, 0, 0);
		Frames(1);
		Near(Vector3.right, l.transform.forward);

		FS_rotateThis byDefault = Make<FS_rotateThis>("coin"); // 90 degrees a second about local x
		FS_rotateThis world = Make<FS_rotateThis>("world"), local = Make<FS_rotateThis>("local");
		foreach (FS_rotateThis r in new[] { world, local })
		{
			r.transform.localRotation = Quaternion.Euler(0, 0, 90); // up points to -x
			r.rotationSpeedX = 0; r.rotationSpeedY = 90;
		}
		world.local = false;
		// One second at 90 degrees a second is a quarter turn for each rotator.
		Seconds(1);
		Near(Vector3.forward, byDefault.transform.up);
		Near(Vector3.forward, world.transform.up); // about world y
		Near(Vector3.left, local.transform.up); // about its own y, which is its up
		NoErrors();
	}
}
