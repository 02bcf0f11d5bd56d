using System.Linq;
using UnityEngine;
using Xunit;
using static Utils;

/// <summary>Game over and continue, the main menu, checkpoints, the speed potion, movement.</summary>
public class PlayerFlowTests : SceneTest
{
	InGameMenu ui;
	PlaySpecificSFX amb;
	UILabel msg;
	Transform[] spots;
	GameObject gate, wall;

	static GameObject Off(string n)
	{
		var g = new GameObject(n);
		g.SetActive(false);
		return g;
	}

	static bool Playing(string clip) =>
		Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Any(s => s.isPlaying && s.clip.name == clip);

	static GameObject Model(PlayerModelNames m) => GM.GetPlayer().transform.Find(m.ToString()).gameObject;

	/// <summary>A level as GM looks it up: GM, HUD, sounds, music, ambient sound, menus, checkpoint handlers, the player.</summary>
	PlayerController Level()
	{
		Make<GM>("GM");
		msg = Hud();
		Sounds("LurkHit", "GameOverSounds", "CheckPoints", "KeyChestSounds");
		Make<AudioClipHolder>("Audio_Music", h =>
		{
			h.clip = new[] { Clip("Song", 300) };
			h.gameObject.AddComponent<CheckIfMusicIsStillPlaying>();
		});
		amb = Make<PlaySpecificSFX>("Audio_Ambient", a =>
		{
			a.sfxToPlay = AUDIO_GROUPS.KeyChestSounds;
			a.playOnAwake = a.looping = true;
		});
		ui = Make<InGameMenu>("Ngui", m =>
		{
			m.pnlBuyGold = Off("pnlBuyGold");
			m.pnlGameOver = Off("pnlGameOver");
			m.pnlRateMe = Off("pnlRateMe");
		});
		spots = new[] { 0, 10, 20 }.Select(x => Make("Spot" + x, g => g.transform.position = new Vector3(x, 0, 5)).transform).ToArray();
		Make<CheckPointHandler>("CheckPointHandler", h => h.checkPointPositions = spots);
		gate = Off("Gate");
		wall = Make("Wall");
		Make<CheckPointResetHandler>("CheckPointResetHandler", h => h.states = new[]
		{
			new CheckPointState { checkPoint = CHECKPOINT.KEYSOFNINE_ARMORY, objsToEnable = new[] { gate }, objsToDisable = new[] { wall } }
		});
		return Player();
	}

	[Fact] // A boulder kills: cameras, controls, music and ambient off, ragdoll, hit sounds, panel after its delay; Continue restores all at the saved checkpoint, the shown model animated
	public void GameOverAndContinue()
	{
		var pc = Level();
		var cams = new[] { "AngleCam", "CutsceneCam1", "CutsceneCam2" }.Select(n => Make(n)).ToArray();
		var anims = new[] { PlayerModelNames.LurkUnarmored, PlayerModelNames.LurkArmored }.Select(m => Model(m).AddComponent<Animation>()).ToArray();
		pc.idleAnimation = new AnimationClip { name = "idle" };
		pc.walkAnimation = new AnimationClip { name = "walk" };
		pc.runAnimation = new AnimationClip { name = "run" };
		pc.jumpPoseAnimation = new AnimationClip { name = "jump" };
		Engine.Run(2.1f);
		Assert.True(SoundManager.IsMusicPlaying() && Playing("KeyChestSounds"));

		Enter(Make<BoulderDeath>("Boulder"), pc.gameObject);
		Assert.True(GM.IsDead());
		Assert.All(cams, c => Assert.False(c.activeSelf));
		Assert.False(pc.isControllable);
		Assert.True(Model(PlayerModelNames.LurkUnarmoredRagdoll).activeSelf);
		Assert.False(Model(PlayerModelNames.LurkUnarmored).activeSelf);
		Assert.True(Playing("LurkHit") && Playing("GameOverSounds"));
		Assert.False(SoundManager.IsMusicPlaying() || amb.GetAudioSource().isPlaying);
		Engine.Run(1.9f);
		Assert.False(ui.pnlGameOver.activeSelf || SoundManager.IsMusicPlaying());
		Engine.Run(0.2f);
		Assert.True(ui.pnlGameOver.activeSelf);

		SetPlayerCheckPoint(CHECKPOINT.KEYSOFNINE_ARMORY);
		ui.pnlBuyGold.SetActive(true);
		GM.ContinueGame();
		Assert.False(GM.IsDead() || ui.pnlGameOver.activeSelf || ui.pnlBuyGold.activeSelf);
		Assert.True(pc.isControllable && Model(PlayerModelNames.LurkArmored).activeSelf);
		Assert.False(Model(PlayerModelNames.LurkUnarmoredRagdoll).activeSelf);
		Assert.Equal(spots[1].position, pc.transform.position);
		Assert.True(gate.activeSelf && !wall.activeSelf && amb.GetAudioSource().isPlaying);
		Engine.Step();
		Assert.True(SoundManager.IsMusicPlaying());

		// The shown armoured model is the one that walks.
		Ground();
		pc.transform.position += Vector3.up;
		Input.SetAxis("Vertical", 1);
		Engine.Run(0.5f);
		Assert.True(anims[1].IsPlaying("walk"));
		Assert.False(anims[0].IsPlaying("walk"));
	}

	[Fact] // Projectile hit: effect at the contact, arrow gone, gold saved, dead only once; Continue before the delay keeps the panel hidden; PuzzleMaker kills only with update checks off, armoured into the armoured ragdoll
	public void GameOverFromProjectileAndPuzzle()
	{
		var pc = Level();
		var cam = Make("AngleCam");
		GM.AddMoney(5, false);
		var k = Make<ProjectileKiller>("Arrow", p => p.playerHitPrefab = Engine.NewPrefab("Blood"));
		k.SendMessage("OnCollisionEnter", new Collision { gameObject = pc.gameObject, contacts = new[] { new ContactPoint { point = new Vector3(1, 2, 3) } } });
		Engine.Step();
		Assert.True(GM.IsDead() && k == null);
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Blood(Clone)").transform.position);
		Assert.Equal(5, GetCurrencyCount(CURRENCYTYPE.COINS));
		cam.SetActive(true);
		GM.GameOver();
		Assert.True(cam.activeSelf);

		SetPlayerCheckPoint(CHECKPOINT.KEYSOFNINE_ARMORY);
		GM.ContinueGame();
		Engine.Run(3f);
		Assert.False(ui.pnlGameOver.activeSelf);

		var rock = Off("Rock");
		PuzzleMaker Puzzle(bool onUpdate) => Make<PuzzleMaker>("Puzzle", p =>
		{
			p.killPlayerOnFailure = true;
			p.checkPuzzleOnUpdateRoutine = onUpdate;
			p.objectsToCheck = new[] { rock };
			p.objectsToActivateOnFailure = p.objectsToDeactivateOnFailure = new GameObject[0];
		});
		Puzzle(true);
		Engine.Step();
		Assert.False(GM.IsDead());
		Enter(Puzzle(false), pc.gameObject);
		Assert.True(GM.IsDead() && Model(PlayerModelNames.LurkArmoredRagdoll).activeSelf);
		Assert.Equal(PlayerModelNames.LurkArmoredRagdoll, pc.playerModelName);
	}

	UILabel story;
	GameObject flames, menu, loading;

	MainMenu_Story Story()
	{
		Make<CheckPointHandler>("CheckPointHandler");
		story = Make<UILabel>("lblStory");
		flames = Off("Flames");
		menu = Make("pnlMain");
		loading = Off("pnlLoading");
		return Make<MainMenu_Story>("pnlStory", s =>
		{
			s.lblStory = story;
			s.pnlStory = s.gameObject;
			s.flames = flames;
			s.objsToHide = new[] { menu };
			s.objsToDisplay = new[] { loading };
		});
	}

	[Fact] // Story pages 1-3 localized, then "Loading", panels swapped, flames shown and shrunk, and the new game's level 7 s later
	public void StoryThenNewGame()
	{
		var s = Story();
		var pages = Enumerable.Range(0, 4).Select(_ => { s.AdvanceStory(); return story.text; }).ToArray();
		Assert.StartsWith("Long ago", pages[0]);
		Assert.StartsWith("Lurk, a humble soldier", pages[1]);
		Assert.StartsWith("Find the keys", pages[2]);
		Assert.Equal("Loading...", pages[3]);
		Assert.True(flames.activeSelf && loading.activeSelf && !menu.activeSelf);
		Assert.Equal(0.99f, flames.transform.localScale.y, 4);
		Engine.Run(6.9f);
		Assert.NotEqual("KeysOfNine", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("KeysOfNine", Application.loadedLevelName);
	}

	[Fact] // A skip still shows each page; presses after "Loading" start no second new game (flames shrunk once)
	public void StorySkipAndExtraPresses()
	{
		var s = Story();
		s.StartGame();
		Assert.StartsWith("Long ago", story.text);
		for (int i = 0; i < 6; i++) s.AdvanceStory();
		Assert.Equal("Loading...", story.text);
		Assert.Equal(0.99f, flames.transform.localScale.x, 4);
	}

	[Fact] // Quit plays one of its clips and quits only after that clip's length; Back restores the panels
	public void QuitAfterClipAndBack()
	{
		GameObject play = Off("pnlPlay"), quit = Make("pnlQuit"), back = Off("pnlBack");
		Random.seed = 2;
		var q = Make<MainMenu_Quit>("Ngui", m =>
		{
			m.gameObject.AddComponent<AudioSource>();
			m.quitClips = new[] { Clip("Bye", 1f), Clip("Farewell", 3f) };
			m.pnlPlay = play;
			m.pnlQuit = quit;
			m.pnlBack = back;
		});
		q.PressQuit();
		Assert.True(q.audio.isPlaying);
		Engine.Run(q.audio.clip.length - 0.05f);
		Assert.False(Application.hasQuit);
		Engine.Run(0.1f);
		Assert.True(Application.hasQuit);
		q.PressBack();
		Assert.True(play.activeSelf && back.activeSelf && !quit.activeSelf);
	}

	static SetCheckPoint Cp(CHECKPOINT c, System.Action<SetCheckPoint> setup) => Make<SetCheckPoint>("CheckPoint", p =>
	{
		p.checkPoint = c;
		p.objsToEnable = p.objsToDisable = new GameObject[0];
		p.gameObject.AddComponent<BoxCollider>();
		setup(p);
	});

	[Fact] // The player walks into a checkpoint: saved, objects toggled, effect, sound, unsaved gold stored, message; placed there; once only
	public void CheckPointOnPlayerTrigger()
	{
		var pc = Level();
		GM.AddMoney(7, false);
		GameObject on = Off("Torch"), off = Make("Rubble");
		var cp = Cp(CHECKPOINT.KEYSOFNINE_ARMORY, c =>
		{
			c.objsToEnable = new[] { on };
			c.objsToDisable = new[] { off };
			c.effectToPlay = Engine.NewPrefab("Glow");
			c.transform.position = new Vector3(4, 0, 4);
		});
		Enter(cp, pc.gameObject);
		Assert.Equal(CHECKPOINT.KEYSOFNINE_ARMORY, GetPlayerCheckPoint());
		Assert.True(on.activeSelf && !off.activeSelf && Playing("CheckPoints"));
		Assert.Equal(cp.transform.position, GameObject.Find("Glow(Clone)").transform.position);
		Assert.Equal(7, GetCurrencyCount(CURRENCYTYPE.COINS));
		Assert.Equal("Checkpoint reached", msg.text);

		GM.SetPlayerPositionBasedOnCheckPoint();
		Assert.Equal(spots[1].position, pc.transform.position);
		Assert.True(gate.activeSelf && !wall.activeSelf);

		SetPlayerCheckPoint(CHECKPOINT.KEYSOFNINE_START);
		on.SetActive(false);
		Enter(cp, pc.gameObject);
		Assert.Equal(CHECKPOINT.KEYSOFNINE_START, GetPlayerCheckPoint());
		Assert.False(on.activeSelf);
	}

	[Fact] // OnEnable saves at once, Start on the first frame, a delayed trigger only after its wait with its collider off at once; non-players are ignored
	public void CheckPointTimings()
	{
		Hud();
		var pc = Player();
		Cp(CHECKPOINT.KEYSOFNINE_GRAVEYARD, c => c.doOnEnable = true);
		Assert.Equal(CHECKPOINT.KEYSOFNINE_GRAVEYARD, GetPlayerCheckPoint());
		Cp(CHECKPOINT.KEYSOFNINE_ARMORY, c => c.doOnStart = true);
		Assert.Equal(CHECKPOINT.KEYSOFNINE_GRAVEYARD, GetPlayerCheckPoint());
		Engine.Step();
		Assert.Equal(CHECKPOINT.KEYSOFNINE_ARMORY, GetPlayerCheckPoint());
		var d = Cp(CHECKPOINT.KEYSOFNINE_START, c =>
		{
			c.doAfterTime = c.disableThisTriggerOnActivate = true;
			c.timeToWait = 3;
		});
		Enter(d, Make("Goblin"));
		Assert.True(d.collider.enabled);
		Enter(d, pc.gameObject);
		Assert.False(d.collider.enabled);
		Engine.Run(2.9f);
		Assert.Equal(CHECKPOINT.KEYSOFNINE_ARMORY, GetPlayerCheckPoint());
		Engine.Run(0.2f);
		Assert.Equal(CHECKPOINT.KEYSOFNINE_START, GetPlayerCheckPoint());
	}

	[Fact] // The player takes the potion: walk and run faster by its strength, potion gone; normal again when its time is up
	public void SpeedPotion()
	{
		var pc = Player();
		var p = Make<Potion_Speed_Pickup>("Potion", x =>
		{
			x.isRandomStrength = false;
			x.potionStrength = 3;
			x.timeToRemoveEffect = 4;
		});
		Enter(p, pc.gameObject);
		Engine.Step();
		Assert.True(p == null && pc.walkSpeed == 5 && pc.runSpeed == 9);
		Engine.Run(3.9f);
		Assert.Equal(5f, pc.walkSpeed);
		Engine.Run(0.2f);
		Assert.True(pc.walkSpeed == 2 && pc.runSpeed == 6 && pc.GetComponent<Potion_Speed_Active>() == null);
	}

	[Fact] // Only the player takes it; a random strength with min above max is max-1; two potions stack and wear off each in turn
	public void SpeedPotionRules()
	{
		var pc = Player();
		var a = Make<Potion_Speed_Pickup>("A", x =>
		{
			x.randomMin = 9;
			x.randomMax = 5;
			x.timeToRemoveEffect = 1;
		});
		Enter(a, Make("Goblin"));
		Engine.Step();
		Assert.True(a && pc.walkSpeed == 2);
		Enter(a, pc.gameObject);
		Assert.Equal(6f, pc.walkSpeed);
		Enter(Make<Potion_Speed_Pickup>("B", x => x.isRandomStrength = false), pc.gameObject);
		Assert.Equal(11f, pc.runSpeed);
		Engine.Run(1.05f);
		Assert.Equal(3f, pc.walkSpeed);
		Engine.Run(4f);
		Assert.Equal(2f, pc.walkSpeed);
	}

	[Fact] // Walk along forward, run with Shift, jump off the ground; input ignored while controls are off, obeyed again once on
	public void WalkRunJump()
	{
		Ground();
		var t = Player().transform;
		var pc = t.GetComponent<PlayerController>();
		Engine.Run(0.2f);
		Input.SetAxis("Vertical", 1);
		Engine.Run(1f);
		float z = t.position.z;
		Assert.InRange(z, 1.5f, 2f);
		Assert.Equal(0f, t.position.x, 3);
		Input.SetKey(KeyCode.LeftShift, true);
		Engine.Run(1f);
		Assert.InRange(t.position.z - z, 4.5f, 6f);
		Input.PressButton("Jump");
		Engine.Run(0.2f);
		Assert.True(t.position.y > 0.3f);
		Engine.Run(1f);
		Assert.Equal(0f, t.position.y, 4);

		Input.SetAxis("Vertical", 0);
		Engine.Run(1f);
		pc.isControllable = false;
		var p = t.position;
		Input.SetAxis("Vertical", 1);
		Input.PressButton("Jump");
		Engine.Run(1f);
		Assert.True(Vector3.Distance(p, t.position) < 0.01f);
		pc.isControllable = true;
		Engine.Run(0.5f);
		Assert.True(t.position.z > p.z + 1f);
	}

	[Fact] // Horizontal drives sideways and does not cancel an opposite Vertical; no jump in the air or with canJump off
	public void MovementRules()
	{
		var pc = Player(new Vector3(0, 5, 0));
		var t = pc.transform;
		Engine.Run(0.1f);
		float y = t.position.y;
		Input.PressButton("Jump");
		Engine.Step();
		Assert.True(t.position.y < y);
		Ground();
		Engine.Run(2f);
		pc.canJump = false;
		Input.PressButton("Jump");
		Engine.Run(0.1f);
		Assert.Equal(0f, t.position.y, 4);
		Input.SetAxis("Horizontal", 1);
		Engine.Step();
		Assert.True(t.position.x > 0f);
		Assert.Equal(0f, t.position.z, 4);
		Input.SetAxis("Vertical", -1);
		var p = t.position;
		Engine.Run(0.5f);
		Assert.True(Vector3.Distance(p, t.position) > 0.1f);
	}

	[Fact] // The named joystick turns the player to its angle and moves it by its push; other sticks and a paused game do nothing
	public void JoystickMovesPlayer()
	{
		var t = Make("Player").transform;
		Make<MoveCharacterToJoysDirection>("Joystick");
		Engine.Step();
		var m = new MovingJoystick { joystickName = "yourjoystickname", joystickAxis = new Vector2(1, 0), joystickValue = new Vector2(0, 0.6f) };
		EasyJoystick.RaiseJoystickMove(m);
		Assert.Equal(90f, t.eulerAngles.y, 3);
		Assert.Equal(0.01f, t.position.x, 5);
		var p = t.position;
		m.joystickAxis = new Vector2(0, -1);
		GM.GetPauseHandler().PauseGame(true);
		EasyJoystick.RaiseJoystickMove(m);
		GM.GetPauseHandler().PauseGame(false);
		m.joystickName = "other";
		EasyJoystick.RaiseJoystickMove(m);
		Assert.Equal(p, t.position);
		Assert.Equal(90f, t.eulerAngles.y, 3);
	}

	[Fact] // RotateLurk turns yaw only on its 1-in-16 frames; TextureScroller sets offset and scale from the clock; a battle area widens once after 5 s
	public void SceneMovers()
	{
		var r = Make<RotateLurk>("Lurk", x => x.rotateMe = x.zeroAngle = true);
		var still = Make<RotateLurk>("Statue");
		var ts = Make<TextureScroller>("Lava", x =>
		{
			x.gameObject.AddComponent<Renderer>();
			x.scrollSpeed = 0.5f;
			x.scrollSpeed2 = 0.25f;
			x.scale1 = 2;
			x.scale2 = 3;
		});
		var area = Make<ResizeBattleAreasSlightly>("BattleArea", x => x.transform.localScale = new Vector3(10, 1, 1));
		Random.seed = 7;
		int turns = Enumerable.Range(0, 294).Count(_ => Random.Range(0, 16) < 1);
		Random.seed = 7;
		Engine.Run(4.9f);
		Assert.True(turns > 0);
		Assert.Equal(turns * 0.5f, r.transform.eulerAngles.y, 2);
		Assert.Equal(0f, r.transform.rotation.x, 4);
		Assert.Equal(Quaternion.identity, still.transform.rotation);
		var mat = ts.renderer.material;
		Assert.Equal(1.225f, mat.mainTextureOffset.x, 3);
		Assert.Equal(-2.45f, mat.mainTextureOffset.y, 3);
		Assert.True(mat.mainTextureScale.x == 2 && mat.mainTextureScale.y == 3);
		Assert.Equal(10f, area.transform.localScale.x);
		Engine.Run(0.2f);
		Assert.Equal(11f, area.transform.localScale.x);
		Engine.Run(5f);
		Assert.Equal(11f, area.transform.localScale.x);
	}
}
