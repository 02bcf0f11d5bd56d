/*
 * Exercises the game's world objects inside a scene harness: each test builds GameObjects with
 * Make and Tagged, fires them through Enter, SendMessage or simulated mouse clicks, and advances
 * time with Engine.Step and Engine.Run. Assertions check HUD label text and colour, active flags,
 * key lists, pools and playing audio. Shared helpers set up recurring scenes: GameOverScene for
 * the kill-on-failure puzzle, Pools for a loaded PoolingHandler, and PotScene for the breakable
 * pots. Steps within a test depend on order, since the label, key list and pause state carry over
 * from one step to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static PoolingHandler;
using static Utils;

// Messages, loot chests, doors, puzzles, pools, pause pop-ups and breakable pots.
public class WorldObjectsTests : SceneTest
{
	/// <summary>
	/// Creates the object and then deactivates it, so a later activeSelf check proves that a
	/// component turned it on.
	/// </summary>
	static GameObject Off(string name) { var g = Make(name); g.SetActive(false); return g; }

	/// <summary>
	/// FindObjectsOfTypeAll also returns sources on inactive objects, so this matches by clip name
	/// whichever source played it. The null-conditional keeps sources with no clip from throwing.
	/// </summary>
	static bool Playing(string clip) => Resources.FindObjectsOfTypeAll(typeof(AudioSource)).Cast<AudioSource>().Any(s => s.isPlaying && s.clip?.name == clip);

	/// <summary>
	/// The defaults build the player. Passing another name and tag gives a collider that triggers
	/// are expected to ignore.
	/// </summary>
	static GameObject Tagged(string name = "Player", string tag = "Player") => Make(name, g => { g.tag = tag; g.AddComponent<BoxCollider>(); });

	/// <summary>
	/// Expected strings go through the same Localization.Get lookup as the code under test, so
	/// assertions hold for whatever table is loaded.
	/// </summary>
	static string L(string key) => Localization.Get(key, "");

	/// <summary>
	/// The door tests show that a key's message is what the door lists while that key id is
	/// missing.
	/// </summary>
	static DungeonKey Key(int id, string message) => new DungeonKey { keyID = id, message = message };

	/// <summary>
	/// Builds the player together with music and ambient audio objects and an inactive game-over
	/// panel on the InGameMenu; the kill-on-failure puzzle test runs in this scene.
	/// </summary>
	static PlayerController GameOverScene()
	{
		var pc = Player();
		Make("Audio_Music", g => { g.AddComponent<AudioClipHolder>().clip = new AudioClip[0]; g.AddComponent<CheckIfMusicIsStillPlaying>(); });
		Make<PlaySpecificSFX>("Audio_Ambient");
		Make<InGameMenu>("Ngui", m => m.pnlGameOver = Off("pnlGameOver"));
		return pc;
	}

	/// <summary>
	/// Builds a PoolingHandler with the given prefabs and counts, plus its loading slider and
	/// labels, then runs frames/60 seconds before returning. The default of 3 gives 0.05 s, and 0
	/// leaves every loading frame for the caller to step.
	/// </summary>
	static PoolingHandler Pools(GameObject coin, GameObject life, int coins, int lives, int frames = 3)
	{
		var ph = Make<PoolingHandler>("PoolingHandler", p =>
		{
			p.goCoin = coin; p.goExtraLife = life; p.spawnCountCoin = coins; p.spawnCountExtraLife = lives;
			p.sliderLoadingObjects = Make<UISlider>("sldLoading");
			p.lblLoadingText = Make<UILabel>("lblLoading");
			p.lblPercentComplete = Make<UILabel>("lblPercent");
		});
		Engine.Run(frames / 60f);
		return ph;
	}

	/// <summary>
	/// Instantiated copies get Unity's "(Clone)" suffix, so this finds every pooled copy of a
	/// prefab by name, active or inactive.
	/// </summary>
	static GameObject[] Clones(string prefab) => Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().Where(g => g.name == prefab + "(Clone)").ToArray();

	// The label hides displayTime after showing, not 10 s later; a new message cancels the old timer.
	[Fact]
	public void DisplayMessage_StylesTheLabelAndHidesItAfterDisplayTime()
	{
		var lbl = Hud();
		var dm = GM.GetDisplayMessageToUser();
		// Disabling the label first makes the enabled check below prove that DisplayMessage turns
		// it back on.
		lbl.enabled = false;
		dm.DisplayMessage("Hi", MESSAGESTYLE.LOOT, 2f);
		Assert.Equal("Hi", lbl.text);
		Assert.Equal(color_Orange, lbl.color);
		Assert.True(lbl.enabled);
		// 1.9 s is just inside the 2 s display time and the next 0.2 s crosses it, reaching 2.1 s,
		// so the label must hide between the two checks.
		Engine.Run(1.9f);
		Assert.True(lbl.enabled);
		Engine.Run(0.2f);
		Assert.False(lbl.enabled);

		// The loop expects enum values 0 to 4 to colour the label in this order.
		var colours = new[] { Color.white, Color.magenta, Color.green, Color.red, Color.yellow };
		for (int i = 0; i < colours.Length; i++)
		{
			dm.DisplayMessage("m" + i, (MESSAGESTYLE)i, 1f);
			Assert.Equal(colours[i], lbl.color);
		}
		// The loop's messages last 1 s. A 2 s message starts 0.5 s later, and after another 1 s
		// the clock is 1.5 s past the loop's last message, so a visible label shows that the
		// earlier hide did not fire.
		Engine.Run(0.5f);
		dm.DisplayMessage("late", MESSAGESTYLE.STORY, 2f);
		Engine.Run(1f);
		Assert.True(lbl.enabled);
		Assert.Equal("late", lbl.text);
	}

	// The player's trigger shows a random localized message; removal is optional and leaves the object.
	[Fact]
	public void RandomFutureQuestMessage_ShowsRandomLocalizedTextAndMayRemoveItself()
	{
		var lbl = Hud();
		Make<RandomFutureQuestMessages>("RandomFutureQuestMessages", r => r.futureQuestMessages = new[] { "EmptyChest1", "EmptyChest2" });
		var keep = Make<DisplayRandomFutureQuestMessage>("Hint", d => d.messageStyle = MESSAGESTYLE.STORY);
		var once = Make<DisplayRandomFutureQuestMessage>("HintOnce", d => d.disableMessageAfterDisplay = true);
		var player = Tagged();

		// A non-player entering must leave the label untouched.
		Enter(keep, Tagged("Rat", ""));
		Assert.Equal("", lbl.text);
		// Fixing the seed makes the 20 draws repeatable. Collecting the distinct texts checks that
		// both configured keys appear and nothing else does.
		Random.seed = 3;
		var seen = Enumerable.Range(0, 20).Select(_ => { Enter(keep, player); return lbl.text; }).Distinct().OrderBy(s => s).ToArray();
		Assert.Equal(new[] { L("EmptyChest1"), L("EmptyChest2") }.OrderBy(s => s).ToArray(), seen);
		Assert.Equal(Color.yellow, lbl.color);

		Enter(once, player);
		// Component removal takes effect at the end of the frame, so a step runs before checking
		// that the component is gone while its GameObject stays.
		Engine.Step();
		Assert.Null(once.gameObject.GetComponent<DisplayRandomFutureQuestMessage>());
		Assert.NotNull(GameObject.Find("HintOnce"));
	}

	// A money roll adds the gold, shows "You found N gold" with the coin sound; the chest is gone after.
	[Fact]
	public void LootChest_GivesGoldWithMessageAndSoundThenGoes()
	{
		Sounds("MultiCoins");
		var lbl = Hud();
		Make<GameUIText>("GameUIText");
		// A MoneyChance of 101 makes the money roll win whatever the roll, and the test expects
		// exactly 40 from the 40..41 range, so text and gold count can be matched exactly.
		var chest = Make<LootGenerator>("LootChest", l => { l.MoneyChance = 101; l.minMoney = 40; l.maxMoney = 41; });
		Enter(chest, Tagged("Rat", ""));
		// Stepping a frame after a non-player entry shows that the chest survives it.
		Engine.Step();
		Assert.True(chest);

		Enter(chest, Tagged());
		Assert.Equal("You found 40 gold", lbl.text);
		Assert.Equal("40", GameObject.Find("lblGold_Count").GetComponent<UILabel>().text);
		Assert.True(Playing("MultiCoins"));
		// Assert.False(chest) relies on Unity's overloaded bool for destroyed objects, which turns
		// false only after the end-of-frame destroy.
		Engine.Step();
		Assert.False(chest);
	}

	// Item, weapon and armour rolls play the chest sound, no message; a roll past every chance: the empty chest.
	[Fact]
	public void LootChest_ItemWeaponArmourOrEmpty()
	{
		Sounds("KeyChestSounds", "LootChestSoundsEmpty");
		var lbl = Hud();
		Make<GameUIText>("GameUIText");
		var player = Tagged();
		// Money is set to 0 and one other chance to 101, so each chest exercises one roll.
		// Two-element id arrays give every list something to pick from.
		LootGenerator Chest(int item, int weapon, int armor) => Make<LootGenerator>("Chest", l =>
		{
			l.MoneyChance = 0; l.ItemChance = item; l.WeaponChance = weapon; l.ArmorChance = armor;
			l.itemIDs = l.weaponIDs = l.armorIDs = new int[2];
		});
		foreach (var c in new[] { Chest(101, 0, 0), Chest(0, 101, 0), Chest(0, 0, 101) })
		{
			Enter(c, player);
			Assert.True(Playing("KeyChestSounds"));
			Assert.Equal("", lbl.text);
			// Removal of these chests is checked after 1.1 s rather than after a single frame.
			Engine.Run(1.1f);
			Assert.False(c);
		}
		// With every chance at 0 no roll wins. The empty-chest text is expected to be one of three
		// localized keys, so the assertion accepts any of them.
		Enter(Chest(0, 0, 0), player);
		Assert.Contains(lbl.text, new[] { "EmptyChest1", "EmptyChest2", "EmptyChest3" }.Select(L));
		Assert.True(Playing("LootChestSoundsEmpty"));
		Assert.False(Playing("KeyChestSounds"));
	}

	// A locked door lists the missing keys with the locked sound, using up a held key; with all keys it opens.
	[Fact]
	public void Door_ListsMissingKeysThenOpensWithAllKeys()
	{
		Sounds("DoorOpenSounds", "DoorLockedSounds");
		var lbl = Hud();
		// The manager starts holding only key 1, so key 2 is missing on the first try.
		var km = Make<DungeonKeysManager>("KeysManager", k => k.keys.Add(1));
		var hidden = Off("Treasure");
		// The barrier gets two colliders so the later GetComponent null check shows that
		// disableTrigger leaves none behind.
		var barrier = Make("Barrier", g => { g.AddComponent<BoxCollider>(); g.AddComponent<BoxCollider>(); });
		var door = Make<QuestCompletion>("Door", q =>
		{
			q.gameObject.AddComponent<BoxCollider>();
			q.destroyQuestCompleteObject = false;
			q.keys = new[] { Key(1, "Story1"), Key(2, "Failure") };
			q.objToActivateOnCompletion = new[] { new ModifyObjectOnCompletion { go = hidden, enableGo = true }, new ModifyObjectOnCompletion { go = barrier, disableTrigger = true } };
		});
		var player = Tagged();

		Enter(door, player);
		// The expected text is a CRLF followed by only the missing key's message, so key 1, which
		// was held, is not named.
		Assert.Equal("\r\n" + L("Failure"), lbl.text);
		Assert.Equal(Color.red, lbl.color);
		Assert.True(Playing("DoorLockedSounds"));
		Assert.Empty(km.keys);

		// The failed try consumed key 1, yet the door opens with only key 2 held, so a key used on
		// a failed attempt still counts toward opening.
		km.keys.Add(2);
		Engine.Run(1.1f);
		Enter(door, player);
		Assert.Equal("\r\n" + L("Door is unlocked"), lbl.text);
		Assert.Equal(Color.magenta, lbl.color);
		Assert.True(Playing("DoorOpenSounds"));
		Assert.Empty(km.keys);
		Assert.True(hidden.activeSelf);
		// The door's own collider turns off at once. The barrier's colliders are gone only after a
		// frame, and the door object survives because destroyQuestCompleteObject is false.
		Assert.False(door.collider.enabled);
		Engine.Step();
		Assert.Null(barrier.GetComponent<Collider>());
		Assert.True(door);
	}

	// Magical doors use the magic sounds; doOnAwake opens at once; doOnEnable checks on each enable.
	[Fact]
	public void Door_MagicSoundsAwakeAndEnable()
	{
		Sounds("DoorMagicOpenSounds", "DoorMagicLockedSounds");
		var lbl = Hud();
		var km = Make<DungeonKeysManager>("KeysManager");
		var none = new ModifyObjectOnCompletion[0];
		var magic = Make<QuestCompletion>("MagicDoor", q => { q.isMagicalDoor = true; q.keys = new[] { Key(5, "Key5") }; q.objToActivateOnCompletion = none; });
		var player = Tagged();
		Enter(magic, player);
		Assert.Equal("\r\nKey5", lbl.text);
		Assert.True(Playing("DoorMagicLockedSounds"));
		km.keys.Add(5);
		Engine.Run(1.1f);
		Enter(magic, player);
		Assert.True(Playing("DoorMagicOpenSounds"));
		// With destroyQuestCompleteObject not set here, the opened magic door is expected to be
		// gone after one frame.
		Engine.Step();
		Assert.False(magic);

		// doOnAwake runs the check while Make adds the component, so with no keys required the
		// door is open and its collider off by the time Make returns.
		var awake = Make<QuestCompletion>("AwakeDoor", q => { q.doOnAwake = true; q.keys = new DungeonKey[0]; q.objToActivateOnCompletion = none; q.gameObject.AddComponent<BoxCollider>(); });
		Assert.False(awake.collider.enabled);
		Assert.Equal("\r\n" + L("Door is unlocked"), lbl.text);
		Engine.Step();
		Assert.False(awake);

		// doOnEnable checks on the first enable and lists key 6 as missing. Toggling the object
		// off and on re-runs the check with key 6 now held, and the key is used up.
		var onEnable = Make<QuestCompletion>("EnableDoor", q => { q.doOnEnable = true; q.keys = new[] { Key(6, "Key6") }; q.objToActivateOnCompletion = none; });
		Assert.Equal("\r\nKey6", lbl.text);
		km.keys.Add(6);
		onEnable.gameObject.SetActive(false);
		onEnable.gameObject.SetActive(true);
		Assert.Equal("\r\n" + L("Door is unlocked"), lbl.text);
		Assert.Empty(km.keys);
	}

	// The update routine fails, then succeeds once; nothing repeats until re-enabled.
	[Fact]
	public void Puzzle_UpdateRoutineSucceedsOnce()
	{
		var lbl = Hud();
		// The lever starts inactive so the first check fails. The wall starts active so the
		// success path can be seen deactivating it.
		GameObject lever = Off("Lever"), reward = Off("Reward"), wall = Make("Wall"), failFx = Off("FailFx");
		var pm = Make<PuzzleMaker>("Puzzle", p =>
		{
			p.objectsToCheck = new[] { lever }; p.objectsToCheckAdversely = p.objectsToDeactivateOnFailure = new GameObject[0];
			p.objectsToActivate = new[] { reward }; p.objectsToDeactivate = new[] { wall }; p.objectsToActivateOnFailure = new[] { failFx };
		});
		// One step is enough for the first update check to fail and show the failure message.
		Engine.Step();
		Assert.Equal(L("Failure"), lbl.text);
		Assert.True(failFx.activeSelf);

		lever.SetActive(true);
		Engine.Run(1.1f);
		Assert.Equal(L("Complete"), lbl.text);
		Assert.True(reward.activeSelf);
		Assert.False(wall.activeSelf);

		// Turning the reward off and blanking the label give a repeat success something visible to
		// redo, and both are expected to stay as set.
		reward.SetActive(false);
		lbl.text = "";
		Engine.Run(2.5f);
		Assert.False(reward.activeSelf);
		Assert.Equal("", lbl.text);

		// Disabling and re-enabling the puzzle restarts its checks, and the still-active lever
		// makes the next one succeed.
		pm.gameObject.SetActive(false);
		pm.gameObject.SetActive(true);
		Engine.Step();
		Assert.True(reward.activeSelf);
	}

	// Trigger checks: an adverse object still active fails, killing only with update checks off; leaving re-checks.
	[Fact]
	public void Puzzle_TriggerFailureKillsOnlyWithUpdateChecksOff()
	{
		var lbl = Hud();
		var pc = GameOverScene();
		var none = new GameObject[0];
		GameObject trap = Make("Trap"), reward = Off("Reward"), failFx = Off("FailFx"), bridge = Make("Bridge");
		// The Timed puzzle checks on update, kills on failure and shows no message, and its lever
		// never activates. The 1.5 s run therefore shows that update-routine failures neither kill
		// the player nor set text.
		Make<PuzzleMaker>("Timed", p =>
		{
			p.killPlayerOnFailure = true; p.showMessageOnFailure = false;
			p.objectsToCheck = new[] { Off("Lever") }; p.objectsToCheckAdversely = p.objectsToActivate = p.objectsToDeactivate = p.objectsToActivateOnFailure = p.objectsToDeactivateOnFailure = none;
		});
		var pm = Make<PuzzleMaker>("Gate", p =>
		{
			p.killPlayerOnFailure = true; p.checkPuzzleOnUpdateRoutine = false;
			p.objectsToCheck = none; p.objectsToCheckAdversely = new[] { trap };
			p.objectsToActivate = new[] { reward }; p.objectsToDeactivate = none;
			p.objectsToActivateOnFailure = new[] { failFx }; p.objectsToDeactivateOnFailure = new[] { bridge };
		});
		Engine.Run(1.5f);
		Assert.False(GM.IsDead());
		Assert.Equal("", lbl.text);
		Assert.False(failFx.activeSelf);

		// The trap is still active, so entering the Gate fails it: the failure text shows, failFx
		// turns on, the bridge turns off and the player dies.
		Enter(pm, pc.gameObject);
		Assert.Equal(L("Failure"), lbl.text);
		Assert.True(failFx.activeSelf);
		Assert.False(bridge.activeSelf);
		Assert.True(GM.IsDead());

		// Deactivating the trap and sending OnTriggerExit with the player's collider re-runs the
		// check, which now passes because no adverse object is active.
		trap.SetActive(false);
		pm.SendMessage("OnTriggerExit", pc.collider);
		Assert.True(reward.activeSelf);
		Assert.Equal(L("Complete"), lbl.text);
	}

	// Each enable turns a stone one 60-degree stop (5 wraps to 0 the short way); answers pick win or fail objects.
	[Fact]
	public void StaffRoomPuzzle_StonesTurnAndAnswersDecide()
	{
		var stones = Enumerable.Range(0, 5).Select(i => Make<RotateGraveYardStone>("Stone" + i, s => s.rollingStone = Make("Rolling" + i))).ToArray();
		GameObject win = Off("Win"), fail = Off("Fail");
		var room = Make<StaffRoomPuzzle>("StaffRoom", p =>
		{
			(p.stone0, p.stone1, p.stone2, p.stone3, p.stone4) = (stones[0], stones[1], stones[2], stones[3], stones[4]);
			(p.answer0, p.answer1, p.answer2, p.answer3, p.answer4) = (1, 1, 1, 1, 2);
			p.objsToActiveOnWin = new[] { win }; p.objsToActivateOnFail = new[] { fail };
		});
		var player = Tagged();
		float Z(int i) => stones[i].rollingStone.transform.eulerAngles.z;
		// All stones start at stop 1, so answers 1,1,1,1,2 fail only on the last stone.
		Assert.All(stones, s => Assert.Equal(1, s.rotNumber));
		Enter(room, player);
		Assert.True(fail.activeSelf);
		Assert.False(win.activeSelf);

		// Toggling stone 4 advances it to stop 2. After 5.1 s its child has turned to 120 degrees
		// (2 stops × 60), and all answers now match.
		stones[4].gameObject.SetActive(false);
		stones[4].gameObject.SetActive(true);
		Engine.Run(5.1f);
		Assert.Equal(120f, Z(4), 1);
		Enter(room, player);
		Assert.True(win.activeSelf);

		// Forcing stop 5 and re-enabling wraps rotNumber to 0. At 2.5 s the child reads 330
		// degrees and after 5.1 s in all it sits at 0, so it nears 0 from the 330 side. DeltaAngle
		// lets a reading of 360 pass as 0.
		stones[0].rotNumber = 5;
		stones[0].gameObject.SetActive(false);
		stones[0].gameObject.SetActive(true);
		Assert.Equal(0, stones[0].rotNumber);
		Engine.Run(2.5f);
		Assert.Equal(330f, Z(0), 0);
		Engine.Run(2.6f);
		Assert.Equal(0f, Mathf.DeltaAngle(0f, Z(0)), 1);
	}

	// The coin pool, then the extra-life pool, one frame each with the loading UI, then the UI hides.
	[Fact]
	public void PoolingHandler_BuildsPoolsFrameByFrameWithLoadingUi()
	{
		// Passing 0 frames skips the warm-up run inside Pools, so each Step here is one loading
		// frame the test can observe.
		var ph = Pools(Engine.NewPrefab("Coin"), Engine.NewPrefab("Life"), 3, 2, 0);
		Engine.Step();
		Assert.Equal("Loading Coins", ph.lblLoadingText.text);
		Assert.Equal("00%", ph.lblPercentComplete.text);
		Assert.Equal(3, Clones("Coin").Length);
		Assert.All(Clones("Coin"), c => Assert.False(c.activeSelf));
		Assert.Empty(Clones("Life"));
		Engine.Step();
		Assert.Equal("Loading Extra Lives", ph.lblLoadingText.text);
		// After the second frame one of two pools is done, which gives 50% and a slider value of
		// 0.5. isLoaded becomes true only a frame later, when the loading UI hides.
		Assert.Equal("50%", ph.lblPercentComplete.text);
		Assert.Equal(0.5f, ph.sliderLoadingObjects.value);
		Assert.Equal(2, Clones("Life").Length);
		Assert.False(ph.isLoaded);
		Engine.Step();
		Assert.True(ph.isLoaded);
		Assert.False(ph.sliderLoadingObjects.gameObject.activeSelf);
		Assert.False(ph.lblLoadingText.gameObject.activeSelf);
		Assert.False(ph.lblPercentComplete.gameObject.activeSelf);
	}

	// DoSpawn puts pooled items over the box at y 1 (an empty pool skips); RecycleAfterTime returns them.
	[Fact]
	public void RandomSpawner_PlacesPooledItemsAndTheyRecycle()
	{
		var coin = Engine.NewPrefab("Coin");
		coin.AddComponent<RecycleAfterTime>().time = 3f;
		var ph = Pools(coin, Engine.NewPrefab("Life"), 2, 1);
		Make<RandomSpawner>("RandomSpawner", r =>
		{
			// The box is centred at x 100, z 0 and sized 10 by 6, so x must fall in 95..105 and z
			// in -3..3. Its y of 5 and height of 4 do not matter because spawns land at y 1.
			r.transform.position = new Vector3(100f, 5f, 0f);
			r.gameObject.AddComponent<BoxCollider>().size = new Vector3(10f, 4f, 6f);
			// The pools hold 2 coins and 1 life against requests for 2 and 3, so both run dry, and
			// the coin pool then returns null.
			r.spawnableItems = new[] { new SpawnableItem { goToSpawn = GONAME.COIN, amountToSpawn = 2 }, new SpawnableItem { goToSpawn = GONAME.EXTRALIFE, amountToSpawn = 3 } };
		});
		GM.GetRandomSpawner().DoSpawn();
		Assert.All(Clones("Coin").Concat(Clones("Life")), g =>
		{
			Assert.True(g.activeSelf);
			Vector3 p = g.transform.position;
			Assert.Equal(1f, p.y);
			Assert.InRange(p.x, 95f, 105f);
			Assert.InRange(p.z, -3f, 3f);
		});
		Assert.Null(ph.poolCoins.GetElement());

		// RecycleAfterTime with a time of 3 keeps coins active at 2.9 s and returns them by 3.1 s.
		// The life prefab has no recycler and stays active.
		Engine.Run(2.9f);
		Assert.All(Clones("Coin"), c => Assert.True(c.activeSelf));
		Engine.Run(0.2f);
		Assert.All(Clones("Coin"), c => Assert.False(c.activeSelf));
		Assert.True(Clones("Life")[0].activeSelf);
		Assert.Contains(ph.poolCoins.GetElement(), Clones("Coin"));
	}

	// The player's touch adds a life, returns the pickup to its pool, plays its sound and shows "FoundExtraLife".
	[Fact]
	public void PickupExtraLife_AddsLifeAndReturnsToPool()
	{
		Sounds("CheckPoints");
		var lbl = Hud();
		var life = Engine.NewPrefab("Life");
		life.AddComponent<PickupExtraLife>().audioGroup = AUDIO_GROUPS.CheckPoints;
		// With one life pooled, GetElement hands out that object. Getting the same object again
		// after the pickup shows it was returned to the pool.
		var ph = Pools(Engine.NewPrefab("Coin"), life, 1, 1);
		var item = ph.poolExtraLife.GetElement();
		Enter(item.GetComponent<PickupExtraLife>(), Tagged());
		Assert.Equal(1, GetExtraLivesCount());
		Assert.False(item.activeSelf);
		Assert.True(Playing("CheckPoints"));
		Assert.Equal(L("FoundExtraLife"), lbl.text);
		Assert.Equal(color_Orange, lbl.color);
		Assert.Same(item, ph.poolExtraLife.GetElement());
	}

	// Pause stops time and pauses what plays (not on "Ngui_Shop"); a second pause changes nothing; unpause restores a frame later; the ambience then plays through.
	[Fact]
	public void Pause_PausesAndRestoresSoundsAndAnimations()
	{
		// Clips are 100 s long so playing sources are still playing when checked. Idle is never
		// started, which lets the test check that unpausing does not start it.
		AudioSource Src(string n, bool play) { var s = Make(n).AddComponent<AudioSource>(); s.clip = Clip(n, 100f); if (play) s.Play(); return s; }
		AudioSource music = Src("Music", true), shop = Src("Ngui_Shop", true), idle = Src("Idle", false);
		var anim = Make("Anim").AddComponent<Animation>();
		var offAnim = Make("OffAnim").AddComponent<Animation>();
		offAnim.enabled = false;
		var ph = Make<PauseHandler>("PauseHandler");

		GM.GetPauseHandler().PauseGame(true);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(ph.IsGamePaused());
		Assert.False(music.isPlaying);
		Assert.True(shop.isPlaying);
		Assert.False(anim.enabled);
		ph.PauseGame(true);

		// An ambient source started during the pause is expected to have stopped after one frame
		// and to resume on unpause.
		var amb = Make("Ambience", g => { g.AddComponent<AudioSource>().clip = Clip("amb", 100f); g.AddComponent<Audio_AmbientMusic>(); }).audio;
		amb.Play();
		Engine.Step();
		Assert.False(amb.isPlaying);

		ph.PauseGame(false);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(ph.IsGamePaused());
		// Sources and animations come back only after a step following unpause. offAnim stays
		// disabled because it was already disabled before the pause.
		Engine.Step();
		Assert.True(music.isPlaying);
		Assert.True(anim.enabled);
		Assert.False(offAnim.enabled);
		Assert.False(idle.isPlaying);
		Assert.True(amb.isPlaying);
		// After 0.5 s its playback time is past 0.45 s, so the ambience plays on at normal speed.
		Engine.Run(.5f);
		Assert.True(amb.time > .45f);
	}

	// The player's first touch shows the rate panel, pauses and stores the rated flag; later ones do nothing.
	[Fact]
	public void RateTheGame_ShowsPanelAndPausesOnce()
	{
		var menu = Make<InGameMenu>("Ngui", m => m.pnlRateMe = Off("pnlRateMe"));
		Make<PauseHandler>("PauseHandler");
		// Each rate trigger gets its own collider because the test checks that the first one is
		// disabled after firing.
		RateTheGame Rate(string n) => Make<RateTheGame>(n, r => r.gameObject.AddComponent<BoxCollider>());
		var first = Rate("Rate1");
		Enter(first, Tagged("Rat", ""));
		Assert.False(menu.pnlRateMe.activeSelf);

		Enter(first, Tagged());
		Assert.True(menu.pnlRateMe.activeSelf);
		Assert.True(GM.GetPauseHandler().IsGamePaused());
		Assert.False(first.collider.enabled);
		Assert.True(HasRatedGame());

		// Unpausing and hiding the panel reset the visible state, so when a fresh trigger does
		// nothing, the stored rated flag is what blocks it.
		GM.GetPauseHandler().PauseGame(false);
		menu.pnlRateMe.SetActive(false);
		Enter(Rate("Rate2"), GameObject.Find("Player"));
		Assert.False(menu.pnlRateMe.activeSelf);
		Assert.False(GM.GetPauseHandler().IsGamePaused());
	}

	// Mobile: the orientation's panel shows and pauses; closed with its "hide" ticked it is gone for good, else back after the delay.
	[Fact]
	public void Tutorial_ShowsByOrientationHidesForGoodOrRemovesItself()
	{
		Sounds("TutorialShow");
		Make<PauseHandler>("PauseHandler");
		// Android counts as mobile, so the mobile-only tutorial is kept.
		Application.platform = RuntimePlatform.Android;
		TutorialDisplay Tut(TutorialDisplay.TUTORIALS t, bool mobileOnly) => Make<TutorialDisplay>("Tut" + t, d =>
		{
			d.tut = t; d.isForMobileOnly = mobileOnly;
			d.pnlGO_Land = Off("Land" + t); d.pnlGO_Port = Off("Port" + t);
			d.chkGO_Land = Make<UIToggle>("ChkLand" + t).gameObject;
			d.chkGO_Port = Make<UIToggle>("ChkPort" + t).gameObject;
		});
		var land = Tut(TutorialDisplay.TUTORIALS.ExploreAreas, true);
		// One step runs start-up, where an off-mobile, mobile-only tutorial would remove itself.
		Engine.Step();
		var player = Tagged();
		Enter(land, player);
		Assert.True(land.pnlGO_Land.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Playing("TutorialShow"));
		// Ticking the landscape checkbox before closing hides this tutorial for good: re-entering
		// 6 s later still leaves the panel off.
		land.chkGO_Land.GetComponent<UIToggle>().value = true;
		land.Close_Tut();
		Assert.False(land.pnlGO_Land.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Engine.Run(6f);
		Enter(land, player);
		Assert.False(land.pnlGO_Land.activeSelf);

		// In portrait the portrait panel shows. Ticking only the landscape checkbox does not hide
		// it for good, so the panel stays off right after closing but shows again after 5.1 s.
		Screen.orientation = ScreenOrientation.Portrait;
		var port = Tut(TutorialDisplay.TUTORIALS.TouchHealthOrb, false);
		Enter(port, player);
		Assert.True(port.pnlGO_Port.activeSelf);
		port.chkGO_Land.GetComponent<UIToggle>().value = true;
		port.Close_Tut();
		Enter(port, player);
		Assert.False(port.pnlGO_Port.activeSelf);
		Engine.Run(5.1f);
		Enter(port, player);
		Assert.True(port.pnlGO_Port.activeSelf);

		// Off mobile a mobile-only tutorial removes itself and its panels.
		Application.platform = RuntimePlatform.WindowsPlayer;
		var desk = Tut(TutorialDisplay.TUTORIALS.TwoFingersToZoom, true);
		GameObject dl = desk.pnlGO_Land, dp = desk.pnlGO_Port;
		Engine.Step();
		// Unity's bool check is false for destroyed objects, so this fails if the tutorial or
		// either panel remains after the step.
		Assert.False(desk || dl || dp);
	}

	/// <summary>
	/// The camera sits at (0,1,-10) facing +z toward pots at z 2. rollChance feeds the single
	/// random-spawn entry, so 100 drops a coin and 0 drops nothing.
	/// </summary>
	static Camera PotScene(float rollChance)
	{
		Sounds("PotSmash");
		Make("Player");
		var cam = Make<Camera>("MainCam", c => { c.tag = "MainCamera"; c.transform.position = new Vector3(0f, 1f, -10f); });
		Make<CameraHandler>("CameraHandler", h => h.sceneCams = new[] { cam });
		Make<ExploderObject>("ExploderObject");
		Pools(Engine.NewPrefab("Coin"), Engine.NewPrefab("Life"), 1, 1);
		Make<ExplodeController>("ExplodeController", e => e.objsToRandomlyspawn = new[] { new RandomSpawnableObjects { rollChance = rollChance } });
		return cam;
	}

	static GameObject Pot(string name, float x, bool explodable = false) => Make(name, g =>
	{
		g.tag = ExploderObject.Tag;
		g.transform.position = new Vector3(x, 1f, 2f);
		g.AddComponent<BoxCollider>();
		if (explodable) g.AddComponent<Explodable>();
	});

	static void Click(Camera cam, GameObject target)
	{
		// Projects the pot's position to screen space so the simulated press lands on it, then
		// runs 2/60 s for the press to be handled.
		Input.mousePosition = cam.WorldToScreenPoint(target.transform.position);
		Input.PressMouseButton(0);
		Engine.Run(2 / 60f);
	}

	// A click on a pot near the player cracks and explodes it, plays PotSmash and drops a pooled coin above it.
	[Fact]
	public void Pot_ClickBreaksItAndDropsAPooledItem()
	{
		var cam = PotScene(100f);
		var pot = Pot("Pot", 0f);
		Click(cam, pot);
		Assert.False(pot.activeSelf);
		Assert.True(Playing("PotSmash"));
		var coin = Clones("Coin")[0];
		Assert.False(coin.activeSelf);
		Engine.Run(0.3f);
		Assert.True(coin.activeSelf);
		// The coin appears 0.3 s after the break at the pot's position raised by 2, which is
		// (0,3,2).
		Assert.True(coin.transform.position == new Vector3(0f, 3f, 2f));
	}

	// Clicks in the cooldown do nothing, a far pot starts it unbroken, a trigger breaks only an Explodable; no roll, no drop.
	[Fact]
	public void Pot_CooldownDistanceAndTrigger()
	{
		var cam = PotScene(0f);
		var ec = GameObject.Find("ExplodeController");
		// Pots at x 0 and 2 are near and the pot at x 8 is far. Plain at -4 lacks Explodable, and
		// d at -2 has it.
		GameObject a = Pot("PotA", 0f), b = Pot("PotB", 2f), far = Pot("PotFar", 8f), plain = Pot("Plain", -4f), d = Pot("PotD", -2f, true);
		Click(cam, a);
		Assert.False(a.activeSelf);
		// b is clicked right after a, inside the cooldown. One second later the far click breaks
		// nothing but restarts the cooldown, so b stays whole until another second has passed.
		Click(cam, b);
		Assert.True(b.activeSelf);
		Engine.Run(1f);
		Click(cam, far);
		Assert.True(far.activeSelf);
		Click(cam, b);
		Assert.True(b.activeSelf);
		Engine.Run(1f);
		Click(cam, b);
		Assert.False(b.activeSelf);

		Engine.Run(1f);
		// Trigger entries are sent straight to the controller: the plain pot stays and only the
		// Explodable one breaks.
		ec.SendMessage("OnTriggerEnter", plain.collider);
		ec.SendMessage("OnTriggerEnter", d.collider);
		Engine.Step();
		Assert.True(plain.activeSelf);
		Assert.False(d.activeSelf);
		Engine.Run(0.5f);
		// A rollChance of 0 means no drop, so the single pooled coin stays inactive.
		Assert.False(Clones("Coin")[0].activeSelf);
	}
}
