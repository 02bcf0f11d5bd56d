/*
 * Builds small scenes of game objects, drives frames and checks the state that the game's audio,
 * trigger, camera and helper scripts leave behind. The tests share global game state through GM
 * and SoundManager, so Deadly first builds what game over reaches before any check that kills the
 * player. Destroy takes effect only at the end of a frame, so several checks of a destroyed object
 * follow a Step. Timed behaviour is bracketed by one run just short of the expected delay and one
 * just past it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Xunit.Assert;
using static UnityEngine.Engine;
using static Utils;
using Object = UnityEngine.Object;

// Music, sound triggers, scene triggers, boulders, the camera and the fps counter.
public class AudioTriggersCameraTests : SceneTest
{
	/// <summary>
	/// Counts each DoWork call, so BaseLurkSystemCues can tell how many of its cues fired.
	/// </summary>
	public class Lurk : BaseLurkSystem { public int n; public override void DoWork() => n++; }
	/// <summary>
	/// Exposes the effect's material so CameraHelpers can check which ramp texture was set on it.
	/// </summary>
	public class Ramp : ColorCorrectionEffect { public Material M => material; }
	static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);
	static void Pause(bool on) => GM.GetPauseHandler().PauseGame(on);
	/// <summary>
	/// FindObjectsOfType returns active objects only, so inactive or destroyed clones are left out
	/// of the count.
	/// </summary>
	static int N(string name) => Object.FindObjectsOfType(typeof(GameObject)).Count(o => o.name == name);
	/// <summary>
	/// Only sources that are playing are counted, so a finished or stopped SFX source does not show
	/// up.
	/// </summary>
	static AudioSource[] Sfx() => Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(s => s.name == "SFX" && s.isPlaying).ToArray();
	static GameObject Off(string name) { var g = Make(name); g.SetActive(false); return g; }
	static GameObject At(string name, float x, float y, float z) => Make(name, g => g.transform.position = V(x, y, z));
	/// <summary>
	/// Every cue starts on the CheckPoints group; set then adds the flags each test needs.
	/// </summary>
	static PlaySpecificSFX Cue(System.Action<PlaySpecificSFX> set) => Make<PlaySpecificSFX>("Cue", s => { s.sfxToPlay = AUDIO_GROUPS.CheckPoints; set(s); });

	// What GM.GameOver reaches.
	static InGameMenu Deadly()
	{
		Sounds("LurkHit", "GameOverSounds");
		Player();
		Make("Audio_Music", g => { g.AddComponent<AudioClipHolder>().clip = new[] { Clip("Creepy") }; g.AddComponent<CheckIfMusicIsStillPlaying>(); });
		Make<PlaySpecificSFX>("Audio_Ambient");
		// The panel starts inactive so a test can watch game over switch it on after its delay.
		return Make<InGameMenu>("Ngui", m => m.pnlGameOver = Off("pnlGameOver"));
	}

	// PlayRandomMusic (no cut-in, loop), MusicSelector, the music check (resting during a pause).
	[Fact]
	public void MusicThroughSceneObjects()
	{
		var gen = Make<RandomAudioGenerator>("Audio_MusicHandler", g => { g.isMusic = true; g.clips = new[] { Clip("A", 3), Clip("B", 3) }; });
		var start = Make<PlayRandomMusic>("MusicStart", m => { m.playOnAwake = m.loop = true; m.chanceToPlayMusic = 100; });
		Run(1);
		var p = Player().gameObject;
		// Both clips last 3 s and the source started on awake a second earlier; a play time above
		// 0.9 s shows that entering the trigger did not restart it.
		Enter(start, p); True(gen.audio.time > .9f);
		// At 3.5 s the 3 s clip has ended and nothing plays; 1.6 s later the loop has started a
		// clip again.
		Run(2.5f); False(gen.IsPlaying());
		Run(1.6f); True(gen.IsPlaying());

		var clips = new[] { Clip("ActionComing"), Clip("Creepy"), Clip("DistortedDream") };
		var check = Make("Audio_Music", g => { g.AddComponent<AudioClipHolder>().clip = clips; g.AddComponent<CheckIfMusicIsStillPlaying>().enabled = false; }).GetComponent<CheckIfMusicIsStillPlaying>();
		var sel = Make<MusicSelector>("Song", s => { s.musicName = AUDIO_MUSIC.DistortedDream; s.destroyGameObjectOnTrigger = true; });
		Enter(sel, p);
		// The selector destroys itself on trigger, and the destroy only takes effect at the end of
		// this frame, so !sel is checked after the Step.
		Step();
		Same(clips[2], GameObject.Find("Music").audio.clip);
		True(!sel);
		SoundManager.StopMusic();
		// With canCheck off, the enabled checker leaves the stopped music silent; turning it back
		// on lets the next frame restart the music.
		check.canCheck = false; check.enabled = true;
		Step(); False(SoundManager.IsMusicPlaying());
		check.canCheck = true;
		Step(); True(SoundManager.IsMusicPlaying());
		// Paused music is left alone; unpausing brings the same song back.
		var song = GameObject.Find("Music").audio.clip;
		Pause(true);
		Run(.5f); False(SoundManager.IsMusicPlaying());
		Pause(false);
		Step(); True(SoundManager.IsMusicPlaying()); Same(song, GameObject.Find("Music").audio.clip);
	}

	// Plays of one multi-play run, counted by the volume each play draws.
	static int MultiPlays(AudioSource a, System.Action multi)
	{
		int n = 0;
		float v = a.volume;
		multi();
		// A play is counted when the volume differs from the last value seen, so a play that draws
		// the same volume as the one before goes uncounted; 120 frames bound the run.
		for (int i = 0; i < 120; i++, Step())
			if (a.volume != v) { n++; v = a.volume; }
		return n;
	}

	// Chance, ranges, paused, multi (25 asked: 13 plays, again on a second run).
	[Fact]
	public void RandomAudioGeneratorRolls()
	{
		var g = Make<RandomAudioGenerator>("Gen", x => { x.clips = new[] { Clip("A", .01f) }; x.chanceToPlay = 0; x.pitchMin = .5f; x.pitchMax = .7f; x.volumeMax = .4f; x.volumeMin = 0; });
		// With chanceToPlay at 0 the plain call never plays; the argument 100 overrides the
		// chance.
		g.PlayAudio(); False(g.IsPlaying());
		g.PlayAudio(100); True(g.IsPlaying());
		InRange(g.audio.pitch, .5f, .7f); InRange(g.audio.volume, 0f, .4f);
		Step();
		Pause(true);
		// While paused, even a play with a chance of 100 is refused.
		g.PlayAudio(100); False(g.IsPlaying());
		Pause(false);
		// Two runs in a row give the same count, so a finished multi-play leaves nothing behind
		// that shortens the next one.
		Equal(13, MultiPlays(g.audio, g.PlayAudioMulti));
		Equal(13, MultiPlays(g.audio, g.PlayAudioMulti));
	}

	// Own-chance play keeps the player alive; volume, pitch-ups, reset, pause; a second multi-play run plays as many.
	[Fact]
	public void RandomAudioGeneratorV2NeverEndsTheGame()
	{
		Deadly();
		var g = Make<RandomAudioGeneratorV2>("Ngui_Shop", x =>
		{
			x.clips = new[] { Clip("Tick", .01f), Clip("Song", 10) };
			x.usePitchups = true;
			x.lstPitchUpsBegin.AddRange(new[] { 1f, 1f });
			x.lstPitchUpsStep.AddRange(new[] { .5f, .5f });
			x.lstPitchUpsEnd.AddRange(new[] { 2f, 2f });
		});
		g.PlayAudio();
		// The object is named Ngui_Shop in a scene where game over can be reached; playing its
		// own-chance clip must not kill the player.
		True(g.IsPlaying() && !GM.IsDead());
		g.StopPlaying();
		GM.SetVolumeSfx(.5f);
		// Four pitched-up plays of clip 0 record the pitch after each; with begin 1, step 0.5 and
		// end 2 they read 1.5, 2, 2 and 1.5.
		var pitches = Enumerable.Range(0, 4).Select(_ => { g.PlayAudioSpecific(true, 0, doPitchUp: true); return g.audio.pitch; }).ToArray();
		// The volume is read while the SFX setting is 0.5, and the setting is restored to 1 before
		// the assertion.
		float v = g.audio.volume;
		GM.SetVolumeSfx(1);
		Equal(.5f, v);
		Equal(new[] { 1.5f, 2f, 2f, 1.5f }, pitches);
		// A fixed pitch of 1.2 on the 10 s song; 2.1 s later the pitch reads 1 again while the
		// song still plays.
		g.PlayAudioSpecific(false, 1, 1.2f, 1.2f); Equal(1.2f, g.audio.pitch);
		Run(2.1f); Equal(1f, g.audio.pitch);
		Pause(true);
		Step(); False(g.IsPlaying());
		Pause(false);
		Step(); True(g.IsPlaying());
		// With volumeMin at 0 the volume can differ between plays, which MultiPlays relies on to
		// count them.
		g.volumeMin = 0;
		Equal(13, MultiPlays(g.audio, g.PlayAudioMulti));
		Equal(13, MultiPlays(g.audio, g.PlayAudioMulti));
	}

	// Tag trigger; enable right after a level load waits 2 s; Start later; at all times, also after a disable mid-check.
	[Fact]
	public void PlaySpecificSfxCues()
	{
		// After a level load the play-on-enable cue waits its 2 s delay, checked below at 1.9 and
		// 2.1 s.
		Application.LoadLevel("KeysOfNine");
		Step();
		Sounds("CheckPoints");
		var onEnable = Cue(s => s.playOnEnable = true);
		var trig = Cue(s => { });
		// An untagged rock entering leaves the cue with no audio source; the player's entry plays
		// one.
		Enter(trig, Make("Rock")); Null(trig.GetAudioSource());
		Enter(trig, Player().gameObject); True(trig.GetAudioSource().isPlaying);
		Run(1.9f); Null(onEnable.GetAudioSource());
		Run(.2f); True(onEnable.GetAudioSource().isPlaying);
		var onStart = Cue(s => s.playOnAwake = true);
		Step(); True(onStart.GetAudioSource().isPlaying);
		((SoundManager)Object.FindObjectOfType(typeof(SoundManager))).groups[0].clips[0] = Clip("Long", 1.5f);
		var always = Cue(s => s.playAtAllTimes = true);
		// At 1.2 s the first play is still running; at 2.2 s the 1.5 s clip has ended, so playing
		// means the cue started it again.
		Run(1.2f); True(always.GetAudioSource().isPlaying);
		Run(1f); True(always.GetAudioSource().isPlaying);
		// The object is turned off and on again in the middle of a check and the source is
		// stopped; within 1.1 s it must be playing again.
		always.gameObject.SetActive(false); always.gameObject.SetActive(true);
		always.GetAudioSource().Stop();
		Run(1.1f); True(always.GetAudioSource().isPlaying);
	}

	// Cross-in fades up over crossInTime (not a fixed 1 s); at all times it keeps one source, not a new one each second.
	[Fact]
	public void PlaySpecificSfxCrossesInOverCrossInTime()
	{
		Sounds("CheckPoints");
		// Cross-in over 4 s to a volume of 0.8 times the SFX setting.
		Enter(Cue(s => { s.crossIn = true; s.crossInTime = 4; s.looping = true; s.volume = .8f; }), Player().gameObject);
		var src = GameObject.Find("SFX").audio;
		float target = .8f * SoundManager.GetVolumeSFX();
		// Halfway through, a linear fade would sit at half the target; the check only asks for
		// under 60 percent, then the full target at 4.2 s.
		Run(2); True(src.volume < .6f * target);
		Run(2.2f); Equal(target, src.volume, 4);
		Cue(s => s.crossIn = s.playAtAllTimes = s.looping = true);
		// Two playing SFX sources: the looping cue and one for the at-all-times cue, not a new one
		// each second.
		Run(3.5f); Equal(2, Sfx().Length);
	}

	// Steps only while the grounded player walks with controls on, one about every 0.47 s at walk speed 2.
	[Fact]
	public void FootstepsWhileWalking()
	{
		Sounds("LurkHit");
		Ground();
		var pc = Player();
		var go = pc.gameObject;
		// The step clip lasts 5 s, so the longest play time measured shows how often steps
		// restart.
		go.AddComponent<AudioSource>().clip = Clip("Step", 5);
		go.AddComponent<FootstepsAudio>().audioGroup = AUDIO_GROUPS.LurkHit;
		go.AddComponent<FootstepsFromVelocity>();
		Run(1);
		False(Sfx().Any() || go.audio.isPlaying);
		// Full forward input makes the grounded player walk.
		Input.SetAxis("Vertical", 1);
		Run(3);
		True(Sfx().Any() && go.audio.isPlaying);
		float longest = 0;
		// Tracks the highest play time over 60 frames; steps restarting about every 0.47 s keep it
		// between 0.45 and 0.55.
		for (int i = 0; i < 60; i++, Step()) longest = System.Math.Max(longest, go.audio.time);
		InRange(longest, .45f, .55f);
		// With controls off, no SFX step is playing 1.5 s later.
		pc.isControllable = false;
		Run(1.5f); Empty(Sfx());
	}

		[Fact]
	public void FartingScriptFarts()
	{
		Sounds("LurkHit");
		var fx = Off("Fart");
		var orc = At("Orc", 3, 0, 0);
		// Minimum and maximum gap are both 2 s, so the effect must turn on between 1.9 and 2.1 s,
		// with its sound at the orc's position and a pitch between 0.6 and 1.2.
		Make<FartingScript>("Farter", f => { f.minTimeBetweenFarts = f.maxTimeBetweenFarts = 2; f.fartEffect = fx; f.orcGameObject = orc; f.fartSFXGroup = AUDIO_GROUPS.LurkHit; });
		Run(1.9f); False(fx.activeSelf);
		Run(.2f); True(fx.activeSelf);
		var s = Sfx().Single();
		Equal(orc.transform.position, s.transform.position);
		InRange(s.pitch, .6f, 1.2f);
	}

	// Switch, teleport, angle cam, grave, zoom and fade triggers.
	[Fact]
	public void PlayerWalksThroughLevelTriggers()
	{
		var p = Player().gameObject;
		var door = Off("Door");
		var wall = Make("Wall");
		// The switch enables the door, destroys the wall and, with disableThisTriggerOnActivate,
		// turns off its own collider.
		var sw = Make<EnableDisableObject>("Switch", e => { e.gameObject.AddComponent<BoxCollider>(); e.disableThisTriggerOnActivate = true; e.objectsToMod = new[] { new ObjectsToActivate { gameObject = door, enableObject = true }, new ObjectsToActivate { gameObject = wall, destroyObject = true } }; });
		var spot = At("Spot", 5, 1, 5);
		var tp = Make<TeleportToGameObject>("Teleport", t => t.goToTeleportTo = spot);
		var cam = Off("AngleCam");
		var far = Make<Camera>("Main");
		// camerasToChange holds a null entry that the trigger has to get past.
		var ac = Make<SwitchToAngleCam>("AngleTrigger", s => { s.angleCam = cam; s.posToPlace = spot; s.camerasToChange = new[] { far, null }; });
		var seq = Make<WellFired.USSequencer>("Sequence");
		var grave = Make<DisableGraveCam>("Grave", g => { g.sequenceToPlay = seq; g.camAngle = cam; });
		var rig = Make<MasterCamera>("MasterCameraRig", m => m.scroller = Make("Scroller"));
		var zoom = Make<ZoomCameraToDistance>("Zoom", z => { z.gameObject.AddComponent<BoxCollider>(); z.preferredDistance = 8; });
		var tw = Make<TweenAlpha>("Fade", t => { t.from = 0; t.enabled = false; });
		var loading = Off("lblLoading");
		var end = Make<FadeToBlackEndGame>("End", f => { f.tweenAlpha = tw; f.lblLoading = loading; });
		// Each trigger is entered by the player in turn; the teleport moves the player at once,
		// and the rest are checked after 1.1 s, once the wall's deferred destroy and the fade have
		// run.
		foreach (Component c in new Component[] { sw, tp, ac, grave, zoom, end }) Enter(c, p);
		Equal(spot.transform.position, p.transform.position);
		Run(1.1f);
		True(door.activeSelf && !wall && !sw.collider.enabled && cam.activeSelf && seq.IsPlaying && loading.activeSelf && !zoom.collider.enabled);
		Equal(30f, far.farClipPlane);
		// The scroller's z is minus the zoom trigger's preferred distance of 8.
		Equal(-8f, rig.scroller.transform.localPosition.z);
		Equal(1f, tw.value);
	}

	// DoWork on enable, Start, player trigger, after time; only the player's entry turns the trigger off.
	[Fact]
	public void BaseLurkSystemCues()
	{
		// doOnEnable fires during Make, so n is already 1 before any frame runs.
		var l = Make<Lurk>("Lurk", x => { x.doOnStart = x.doOnEnable = x.disableThisTriggerOnActivate = true; x.gameObject.AddComponent<BoxCollider>(); });
		Equal(1, l.n);
		// Start adds the second call, and the disable and enable add the third.
		Step();
		l.enabled = false; l.enabled = true;
		Equal(3, l.n);
		// A rock is not the player, so neither DoWork nor the collider changes.
		Enter(l, Make("Rock"));
		True(l.n == 3 && l.collider.enabled);
		l.doAfterTime = true; l.timeToWait = 2;
		// The player's entry turns the collider off at once, but with doAfterTime DoWork runs only
		// after 2 s.
		Enter(l, Player().gameObject);
		False(l.collider.enabled);
		Run(1.9f); Equal(3, l.n);
		Run(.2f); Equal(4, l.n);
	}

	// Custom tag; the trigger flag turns only an activating entry's trigger off, and its delayed entry still runs; random pick; EnemyDeathSpawner's named set.
	[Fact]
	public void EnableDisableObjectAndSpawner()
	{
		var a = Make("A", g => g.AddComponent<BoxCollider>());
		var b = Make("B");
		var e = Make<EnableDisableObject>("Custom", x =>
		{
			x.usePlayersTrigger = false; x.useCustomTrigger = x.disableThisTriggerOnActivate = true; x.customTriggerName = "Enemy";
			x.gameObject.AddComponent<BoxCollider>();
			x.objectsToMod = new[] { new ObjectsToActivate { gameObject = a, disableTrigger = true }, new ObjectsToActivate { gameObject = b, disableObject = true, activateAfterTime = true, timeToWaitBeforeActivating = 2 } };
		});
		// usePlayersTrigger is off, so the player's entry changes nothing and the trigger stays.
		Enter(e, Player().gameObject);
		Step(); True(a.collider.enabled && e && e.collider.enabled);
		// An Enemy-tagged entry activates the trigger: a loses its collider, the trigger's own
		// collider goes off, and b, whose disable waits 2 s, is still active.
		Enter(e, Make("Orc", o => o.tag = "Enemy"));
		True(b.activeSelf && !a.collider.enabled && !e.collider.enabled);
		Run(2.1f); False(b.activeSelf);

		var objs = new[] { Make("R0"), Make("R1"), Make("R2") };
		Make<EnableDisableObject>("Random", x => { x.doOnStart = x.randomlyChooseObject = true; x.objectsToMod = objs.Select(o => new ObjectsToActivate { gameObject = o, enableObject = true }).ToArray(); });
		// Exactly one of the three objects ends up active after Start.
		Step(); Single(objs, o => o.activeSelf);

		var kids = new[] { Make("Loot1"), Make("Loot2") };
		Make<ActivateObjectChildren>("OrcLoot", x => x.go = kids);
		// The children stay off until EnemyDeathSpawner receives SpawnObject with the name of the
		// object holding them.
		DoesNotContain(kids, k => k.activeSelf);
		Make<EnemyDeathSpawner>("DeadOrc").SendMessage("SpawnObject", "OrcLoot");
		All(kids, k => True(k.activeSelf));
	}

	// PlayAnimationOn (mask, reverse), SwitchMaterial, answer events, DisableThisObject.
	[Fact]
	public void SmallLevelScripts()
	{
		// The mask holds only layer 9, so the rock on layer 0 is ignored and the hero on layer 9
		// triggers the gate.
		var pa = Make<PlayAnimationOn>("Gate", x => { x.gameObject.AddComponent<Animation>(); x.animClip = new AnimationClip { name = "Open" }; x.triggerLayerMask = 1 << 9; x.playInReverse = true; x.animSpeed = 2; });
		Enter(pa, Make("Rock")); False(pa.animation.isPlaying);
		Enter(pa, Make("Hero", h => h.layer = 9));
		var st = pa.animation["Open"];
		// Reverse play starts at the clip's end with speed −2, the negated animSpeed.
		True(pa.animation.IsPlaying("Open") && st.time == st.length);
		Equal(-2f, st.speed);

		var m = new Material(Shader.Find("Gold"));
		var statue = Make("Statue", g => g.AddComponent<Renderer>());
		Make<SwitchMaterial>("Swap", s => { s.goToUse = statue; s.NewMaterial = m; });
		// The material is already swapped without a frame being run.
		Same(m, statue.renderer.material);

		Hud();
		var sh = Make<SystemHandler>("SystemHandler");
		int got = 0;
		sh.fireAnswer3 += (o, _) => got = 3;
		// Only the answer-3 handler is subscribed, so FireAnswer1 has to run with no handler and
		// leave got at 0.
		sh.FireAnswer1();
		sh.FireAnswer3(); Equal(3, got);

		var tut = Make<DisableThisObject>("Tutorial");
		tut.DisableNow(); False(tut.gameObject.activeSelf);
		// Disabling the tutorial also stores the string false under tutPinch.
		Equal("false", PlayerPrefs.GetString("tutPinch"));
	}

	// A boulder hit runs GM.GameOver; the panel after its delay.
	[Fact]
	public void BoulderHitEndsTheGame()
	{
		var menu = Deadly();
		Step(); True(SoundManager.IsMusicPlaying());
		// The boulder collides with the player, with two contact points.
		Make<BoulderDeath>("Boulder").SendMessage("OnCollisionEnter", new Collision { gameObject = GM.GetPlayer(), contacts = new ContactPoint[2] });
		True(GM.IsDead() && !GM.GetPlayerController().isControllable);
		True(GM.GetPlayer().transform.Find("LurkUnarmoredRagdoll").gameObject.activeSelf);
		// The music stops and the game-over panel appears about 2 s after the hit, checked at 1.9
		// and 2.1 s.
		Run(1.9f); False(SoundManager.IsMusicPlaying() || menu.pnlGameOver.activeSelf);
		Run(.2f); True(menu.pnlGameOver.activeSelf);
	}

	// Floor hit (effect, gone), untagged hit (kept), player trigger (game over).
	[Fact]
	public void ProjectileKillerByTag()
	{
		Deadly();
		GameObject dust = NewPrefab("Dust"), blood = NewPrefab("Blood");
		ProjectileKiller Shot() => Make<ProjectileKiller>("Shot", k => { k.floorPrefab = dust; k.playerHitPrefab = blood; });
		ProjectileKiller a = Shot(), b = Shot();
		var at = V(1, 0, 2);
		// The shot that hits a Terrain-tagged floor makes dust at the contact point and is
		// destroyed; the shot that hits the untagged barrel stays.
		a.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("Floor", g => g.tag = "Terrain"), contacts = new[] { new ContactPoint { point = at } } });
		b.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("Barrel"), contacts = new ContactPoint[1] });
		// Destroy is deferred, so !a only holds after this frame.
		Step();
		True(!a && b);
		Equal(at, GameObject.Find("Dust(Clone)").transform.position);
		// The kept shot entering the player ends the game, spawns one blood effect and is gone
		// after the next frame.
		Enter(b, GM.GetPlayer());
		True(GM.IsDead());
		Equal(1, N("Blood(Clone)"));
		Step(); True(!b);
	}

	// At the player every timeToFire, or once on enable at projEnd with ignoreY.
	[Fact]
	public void FireProjectileShoots()
	{
		Ground();
		Player(V(0, 0, 10));
		GameObject Shot(string n) { var g = NewPrefab(n); g.AddComponent<Rigidbody>(); return g; }
		// The turret at the origin fires at the player 10 units ahead: speed 5 along z gives (0,
		// 0, 5).
		Make<FireProjectile>("Turret", f => { f.projectilePrefab = Shot("Arrow"); f.speed = 5; });
		// With ignoreY, the direction toward (0, 5, 5) normalizes to about (0, 0.707, 0.707);
		// times speed 10 with y dropped, z is 10·√0.5 ≈ 7.07, not a re-normalized 10.
		Make<FireProjectile>("Trap", f => { f.projectilePrefab = Shot("Bolt"); f.doOnEnable = true; f.fireTowardsPlayer = false; f.projEnd = At("End", 0, 5, 5); f.ignoreY = true; f.speed = 10; });
		Step();
		Equal(V(0, 0, 5), GameObject.Find("Arrow(Clone)").rigidbody.velocity);
		Equal(V(0, 0, 10 * Mathf.Sqrt(.5f)), GameObject.Find("Bolt(Clone)").rigidbody.velocity);
		// A second arrow comes between 2.9 and 3.1 s, while the on-enable bolt fires only once.
		Run(2.9f); Equal(1, N("Arrow(Clone)"));
		Run(.2f); Equal(2, N("Arrow(Clone)"));
		Equal(1, N("Bolt(Clone)"));
	}

	// SpawnBoulders (enable, interval, size, timer again after a disable mid-wait); BoulderEffects until past its cap.
	[Fact]
	public void BouldersSpawnAndSpeedUp()
	{
		var rock = NewPrefab("Rock");
		var spawner = Make<SpawnBoulders>("Spawner", s => { s.boulder = rock; s.isSmall = true; s.resizedScale = Vector3.one * .5f; s.transform.position = V(1, 2, 3); });
		// One boulder on enable, then one each second, placed at the spawner and scaled to
		// resizedScale.
		Equal(1, N("Rock(Clone)"));
		Run(1.1f); Equal(2, N("Rock(Clone)"));
		var r = GameObject.Find("Rock(Clone)").transform;
		Equal(V(1, 2, 3), r.position);
		Equal(Vector3.one * .5f, r.localScale);
		Run(.5f);
		// Turning the spawner off and on at 1.6 s spawns the third boulder at once; exactly four
		// after 1.1 s more shows that only one timer runs after the re-enable.
		spawner.gameObject.SetActive(false); spawner.gameObject.SetActive(true);
		Equal(3, N("Rock(Clone)"));
		Run(1.1f); Equal(4, N("Rock(Clone)"));

		var body = Make("Boulder", g => { g.AddComponent<Rigidbody>().velocity = V(1, .5f, -2); g.AddComponent<BoulderEffects>(); }).rigidbody;
		// One frame clears the y and z velocity and sets x to 5; 0.05 s later x reads 25.
		Step(); Equal(V(5, 0, 0), body.velocity);
		Run(.05f); Equal(V(25, 0, 0), body.velocity);
	}

	// Pushes, a random force, a container item launched and grown (again after a re-enable), a ragdoll stripped.
	[Fact]
	public void BodiesGetTheirForces()
	{
		Rigidbody Body(string n, System.Action<GameObject> add) => Make(n, g => { g.AddComponent<Rigidbody>(); add(g); }).rigidbody;
		var soldier = Body("Soldier", g => g.AddComponent<AddForceToDeadSoldier>());
		var coin = Body("Coin", g => g.AddComponent<RandomRigidBodyForce>());
		var item = Body("Item", g => g.AddComponent<SpawnItemFromContainer>());
		var leaf = Body("Leaf", g => g.AddComponent<AddRandomForce>());
		var rag = Body("Ragdoll", g => { g.AddComponent<Joint>(); g.AddComponent<DisableRagdollAfterTime>().timeBeforeDisableRagdoll = 3; }).gameObject;
		Make("Arm", g => { g.AddComponent<Rigidbody>(); g.AddComponent<Joint>(); }, rag.transform);
		Equal(V(0, 2, 0), coin.velocity);
		Equal(.4f, item.velocity.y, 4);
		Step(); Equal(V(0, 0, .2f), soldier.velocity);
		var v = leaf.velocity;
		Step(); InRange((leaf.velocity - v).y, .04f, .4f);
		Run(1); Equal(-9.6f, item.velocity.y, 3);
		Run(2.5f);
		Equal(Vector3.one, item.transform.localScale);
		// The item reaches full scale by 3.5 s; a re-enable starts the growth again, and 2.6 s
		// later it is full size once more.
		item.gameObject.SetActive(false); item.gameObject.SetActive(true);
		Run(2.6f); Equal(Vector3.one, item.transform.localScale);
		// After its 3 s, the ragdoll has lost every Rigidbody and Joint, the child arm's as well.
		Empty(rag.GetComponentsInChildren<Rigidbody>());
		Empty(rag.GetComponentsInChildren<Joint>());
	}

	// PickupHalberd waits for its holder; PlaceOnGround within its mask.
	[Fact]
	public void HalberdPickupAndPlaceOnGround()
	{
		var hal = Off("Halberd");
		var head = Make("Head", g => { g.AddComponent<Rigidbody>(); g.AddComponent<Joint>(); });
		var pick = Make<PickupHalberd>("Pickup", p => { p.halberd = hal; p.head = head; });
		// The pickup waits for an object named LurkUnchainedWeaponHolder; until one exists the
		// halberd stays off.
		Run(1); False(hal.activeSelf);
		var holder = At("LurkUnchainedWeaponHolder", 1, 2, 3).transform;
		Run(.5f);
		// Once the holder is found, the halberd is enabled and parented to it, the pickup disables
		// itself, and the head falls with its joint removed.
		True(hal.activeSelf && !pick.enabled && head.rigidbody.velocity.y < 0);
		Same(holder, hal.transform.parent);
		Null(head.GetComponent<Joint>());

		Ground();
		var crate = Make<PlaceOnGround>("Crate", x => { x.transform.position = V(2, 10, 0); x.offset = Vector3.up; });
		var ghost = Make<PlaceOnGround>("Ghost", x => { x.transform.position = V(2, 10, 0); x.layerMask = 1 << 9; });
		Step();
		// The crate lands on the ground plus its up offset, at y 1; the ghost's mask holds only
		// layer 9, so it finds no ground and stays at 10.
		Equal(V(2, 1, 0), crate.transform.position);
		Equal(V(2, 10, 0), ghost.transform.position);
	}

	// Wheel and pinch zoom within the limits; walls pull the camera in.
	[Fact]
	public void CameraZoomsWithinLimits()
	{
		MCScroll sc = null;
		var mc = Make<MasterCamera>("MasterCameraRig", m =>
		{
			m.scroller = Make("Scroller"); m.locationAdjustment = Make("Adjust"); m.rotationObject = Make("Pivot"); m.collisionLayerMask = 1;
			sc = m.gameObject.AddComponent<MCScroll>(); sc.LimitInner = 2; sc.LimitOuter = 6;
		});
		var z = mc.scroller.transform;
		var touch = Make<MCEasyTouchRotatePinch>("Touch", t => t.mcScroll = sc);
		Input.SetAxis("Mouse ScrollWheel", 1);
		// Wheel in clamps to LimitInner 2 and puts the scroller at z −2; wheel out clamps to
		// LimitOuter 6.
		Run(.5f);
		Equal(2f, mc.preferredDistance);
		Equal(-2f, z.localPosition.z);
		Input.SetAxis("Mouse ScrollWheel", -1);
		Run(.5f);
		Equal(6f, mc.preferredDistance);
		Input.SetAxis("Mouse ScrollWheel", 0);
		// A pinch out moves the camera 0.5 in, from 6 to 5.5; two pinches in reach 6 and clamp
		// there.
		EasyTouch.RaisePinchOut(new Gesture()); Equal(5.5f, mc.preferredDistance);
		EasyTouch.RaisePinchIn(new Gesture());
		EasyTouch.RaisePinchIn(new Gesture()); Equal(6f, mc.preferredDistance);
		touch.gameObject.SetActive(false);
		// With the touch object inactive, pinches no longer change the distance.
		EasyTouch.RaisePinchOut(new Gesture()); Equal(6f, mc.preferredDistance);

		sc.enableCameraCollision = true;
		mc.cameraColliders.Add(At("CamCollider", 0, 0, -10));
		At("Wall", 0, 0, -3.5f).AddComponent<BoxCollider>();
		// A wall at z −3.5 between the pivot and the camera collider at −10 pulls the camera in to
		// −3, 0.5 in front of the wall.
		Step(); Equal(-3f, z.localPosition.z, 4);
	}

	// Occluders on the fade layer fade, restored the frame after they leave the line, each child renderer to its own shader; a destroyed one is let go.
	[Fact]
	public void OccludersFadeAndComeBack()
	{
		Make<MasterCamera>("MasterCameraRig", m =>
		{
			m.rotationObject = Make("Pivot");
			m.cam = At("Cam", 0, 0, -10).AddComponent<Camera>();
			m.gameObject.AddComponent<MCLOSFade>().fadeLayer = 1 << 9;
		});
		GameObject Wall(int layer) => Make("Wall", g => { g.layer = layer; g.AddComponent<BoxCollider>(); g.AddComponent<Renderer>(); g.transform.position = V(0, 0, -5); });
		var w = Wall(9);
		var other = Wall(0);
		// Only the wall on layer 9 fades, to Transparent/Diffuse at alpha 0.2; the wall on layer 0
		// keeps Diffuse.
		Run(.03f);
		var mat = w.renderer.material;
		True(mat.shader.name == "Transparent/Diffuse" && mat.color.a == .2f);
		Equal("Diffuse", other.renderer.material.shader.name);
		var pair = Make("Pair", g => { g.layer = 9; g.AddComponent<BoxCollider>(); g.transform.position = V(0, 0, -4); });
		foreach (string s in new[] { "Diffuse", "Bumped" }) Make(s, k => k.AddComponent<Renderer>().material = new Material(Shader.Find(s)), pair.transform);
		// Moving the wall out of the line restores its shader and alpha on the next frame.
		w.transform.position = V(9, 0, -5);
		Step();
		True(mat.shader.name == "Diffuse" && mat.color.a == 1f);
		pair.transform.position = V(9, 0, -4);
		Step();
		// Each child renderer gets back its own shader, not the first child's.
		Equal(new[] { "Diffuse", "Bumped" }, pair.GetComponentsInChildren<Renderer>().Select(r => r.material.shader.name));
		w.transform.position = V(0, 0, -5);
		// The wall fades again and is then destroyed; the following frames must run without
		// touching it.
		Step(); Object.Destroy(w);
		Run(.05f);
	}

	// GetMainCam, UIViewport, RotateCamConstantly (not while paused), ColorCorrectionEffect.
	[Fact]
	public void CameraHelpers()
	{
		Camera Cam(string n, float depth, int layer = 0) => Make<Camera>(n, c => { c.depth = depth; c.gameObject.layer = layer; });
		var main = Cam("Main", 0);
		main.tag = "MainCamera";
		var a = Cam("A", 5);
		var c = Cam("C", 7);
		c.gameObject.SetActive(false);
		Make<CameraHandler>("CameraHandler", h => h.sceneCams = new[] { main, Cam("B", 9, 8), c, a });
		// B has the highest depth and C is inactive, yet A is returned, so the handler passes over
		// the inactive camera and the one on layer 8.
		Same(a, GM.GetMainCam());

		var vp = Make<UIViewport>("UICam", v => { v.topLeft = At("TL", -2, 1, 10).transform; v.bottomRight = At("BR", 2, -1, 10).transform; v.fullSize = 2; });
		Step();
		var r = vp.camera.rect;
		Equal(.4134f, r.y, 4);
		Equal(.1732f, r.height, 4);
		Equal(.3464f, vp.camera.orthographicSize, 4);

		var spin = Make<RotateCamConstantly>("Spin").transform;
		// One degree of turn per second; while paused it does not turn, even with timeScale set
		// back to 1.
		Run(1); Equal(1f, spin.eulerAngles.y, 1);
		Pause(true);
		Time.timeScale = 1;
		Run(1); Equal(1f, spin.eulerAngles.y, 1);

		var ramp = new Texture();
		var fx = Make<Ramp>("Fx", f => { f.textureRamp = ramp; f.gameObject.AddComponent<Camera>(); });
		Step();
		// After a frame the ramp texture is set as _RampTex on the effect's material.
		Same(ramp, fx.M.GetTexture("_RampTex"));
	}

	// Capped current fps in the editor only, the stats after 200 frames.
	[Fact]
	public void FpsCounterOnlyInTheEditor()
	{
		var fps = Make<ZenraLia.UI.FpsCounter>("Fps");
		// Outside the editor, no label is drawn.
		Step(); Empty(guiLabels);
		Application.platform = RuntimePlatform.WindowsEditor;
		fps.ToggleLabel();
		// A 0.005 s frame would be 200 fps, shown capped at 100, with the stat lines still blank.
		Step(.005f); Equal(new[] { "FPS", "100 Current", "", "", "" }, guiLabels);
		// 5 s of 0.02 s frames is 250 frames at 50 fps, past the 200 needed before average, lowest
		// and highest appear.
		Run(5, .02f); Equal(new[] { "FPS", "50 Current", "50 Average", "50 Lowest", "50 Highest" }, guiLabels);
	}

	// 45-degree turns; cross-fades looping but for attacks and deaths.
	[Fact]
	public void WarrierManagerButtons()
	{
		var w = Make<WarrierManager>("Warrior", x => x.gameObject.AddComponent<Animation>());
		Step();
		var an = w.animation;
		// Idle loops from the first frame.
		True(an.IsPlaying("idle") && an.wrapMode == WrapMode.Loop);
		GUI.Click("RIGHT");
		// RIGHT turns 45 degrees; the death animation then plays once, with the default wrap mode.
		Run(.03f); Equal(45f, w.transform.eulerAngles.y, 2);
		GUI.Click("Die2");
		Step();
		True(an.IsPlaying("Die02") && an.wrapMode == WrapMode.Default);
		for (int i = 0; i < 2; i++, Step()) GUI.Click("LEFT");
		// Two LEFT turns from 45 take it back 90 degrees, to −45, read as 315.
		Step(); Equal(315f, w.transform.eulerAngles.y, 2);
	}

	// PersistentData outlives a level load; PlayerPrefsX bools as 1/0, defaults.
	[Fact]
	public void PersistentDataAndPlayerPrefsX()
	{
		var d = Make<PersistentData>("Data", x => x.isDemo = true);
		var level = Make("Level");
		Application.LoadLevel("KeysOfNine");
		// The data object survives the level load and the level object does not.
		Step(); True(d && d.IsDemo() && !level);
		PlayerPrefsX.SetBool("a", true);
		PlayerPrefsX.SetBool("b", false);
		PlayerPrefs.SetInt("c", 2);
		Equal(1, PlayerPrefs.GetInt("a"));
		// Bools are stored as the ints 1 and 0; an int of 2 reads false, and a missing key gives
		// the default.
		True(PlayerPrefsX.GetBool("a") && PlayerPrefsX.GetBool("none", true));
		False(PlayerPrefsX.GetBool("b", true) || PlayerPrefsX.GetBool("c") || PlayerPrefsX.GetBool("none"));
	}
}
