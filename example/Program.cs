// The start: does the engine's part for a small scene. It builds the main menu as the scripts look it up,
// presses the story on until the new game loads the level, builds the level, walks the player into a loot
// chest, a checkpoint and a locked door, and prints what the HUD shows. Engine logs go to stderr.
using System;
using UnityEngine;

static class Program
{
	// A new object, kept inactive while its components are set up, then woken as a loaded scene would be.
	static GameObject Make(string name, Action<GameObject> setup = null, Transform parent = null)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.parent = parent;
		setup?.Invoke(go);
		go.SetActive(true);
		return go;
	}

	static T Make<T>(string name, Action<T> setup = null) where T : Component
	{
		T component = null;
		Make(name, go => { component = go.AddComponent<T>(); setup?.Invoke(component); });
		return component;
	}

	static AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);

	static void Main()
	{
		Engine.Reset();

		// The main menu.
		var build = Make<UILabel>("lblBuild");
		Make<GMInit>("GMInit", g => { g.appVersion = 1.2f; g.lblBuild = build; });
		var flag = Make<UISprite>("sprFlag");
		var language = Make<UILabel>("lblLanguage");
		Make<SetLanguage>("LanguagePicker", s => { s.spriteCurrentFlag = flag; s.lblCurrentLanguage = language; });
		Make<CheckPointHandler>("CheckPointHandler");
		var storyLabel = Make<UILabel>("lblStory");
		var flames = Make("Flames");
		flames.SetActive(false);
		var story = Make<MainMenu_Story>("pnlStory", s =>
		{
			s.lblStory = storyLabel;
			s.pnlStory = s.gameObject;
			s.flames = flames;
			s.objsToHide = new GameObject[0];
			s.objsToDisplay = new GameObject[0];
		});
		Engine.Step();
		Console.WriteLine(build.text);
		Console.WriteLine("Language: " + language.text + " (" + flag.spriteName + ")");

		// Press the story on: three pages, then "Loading", and seven seconds later the new game loads its level.
		while (storyLabel.text != Localization.Get("Loading", story.name))
		{
			story.AdvanceStory();
			Console.WriteLine("Story: " + storyLabel.text);
			Engine.Step();
		}
		Engine.Run(7.5f);
		Console.WriteLine("Level loaded: " + Application.loadedLevelName);

		// The level.
		var sounds = Make<SoundManager>("SoundManager");
		foreach (var group in new[] { "MultiCoins", "CheckPoints", "DoorOpenSounds", "DoorLockedSounds" })
			sounds.groups.Add(new SoundManager.SFXGroup { name = group, clips = new[] { Clip(group) } });
		var gold = Make<UILabel>("lblGold_Count");
		var message = Make<UILabel>("lblMessageToUser");
		Make<DisplayMessageToUser>("DisplayMessageToUser");
		Make<GameUIText>("GameUIText");
		Make<DungeonKeysManager>("KeysManager", k => k.keys.Add(7));
		var player = Make("Player", go =>
		{
			go.AddComponent<PlayerController>().currentModel = Make("LurkUnarmored", null, go.transform);
		});
		var chest = Make<LootGenerator>("LootChest", l => { l.MoneyChance = 101; l.gameObject.AddComponent<BoxCollider>(); });
		var checkPoint = Make<SetCheckPoint>("CheckPoint_Armory", c =>
		{
			c.checkPoint = Utils.CHECKPOINT.KEYSOFNINE_ARMORY;
			c.objsToEnable = new GameObject[0];
			c.objsToDisable = new GameObject[0];
		});
		var door = Make<QuestCompletion>("LockedDoor", q =>
		{
			q.keys = new[] { new DungeonKey { keyID = 7, message = "Key7" } };
			q.objToActivateOnCompletion = new ModifyObjectOnCompletion[0];
		});
		Engine.Step();

		foreach (Component trigger in new Component[] { chest, checkPoint, door })
		{
			trigger.SendMessage("OnTriggerEnter", player.collider);
			Engine.Step();
			Console.WriteLine(trigger.name + " -> gold: " + gold.text + ", message: " + message.text.Trim());
		}
	}
}
