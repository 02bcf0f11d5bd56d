using System;
using UnityEngine;
using Xunit;

/// <summary>Start-up and settings, gold, purchases, new game and scene changes, the language picker.</summary>
public class StartUpGoldLanguageTests : SceneTest
{
	static Color Grey(float v) => new Color(v, v, v, 1f);

	static SetLanguage Picker() => Make<SetLanguage>("LanguagePicker", s =>
	{
		s.spriteCurrentFlag = Make<UISprite>("sprFlag");
		s.lblCurrentLanguage = Make<UILabel>("lblLanguage");
	});

	/// <summary>The GM made through Singleton applies the saved settings and gold; GMInit pushes its values and the build label.</summary>
	[Fact]
	public void StartUp_GmAppliesSavedSettingsAndGmInitShowsBuild()
	{
		PlayerPrefs.SetFloat("BrightnessLevel", 0.9f);
		PlayerPrefs.SetFloat("VolumeFX", 0.3f);
		PlayerPrefs.SetFloat("VolumeMusic", 0.4f);
		PlayerPrefs.SetInt("Coins", 250);
		var sun = Make<Light>("SunLightUnBaked");
		Hud();
		var build = Make<UILabel>("lblBuild");
		Make<GMInit>("GMInit", g => { g.merchant = Utils.MERCHANT.LOCAL; g.appVersion = 1.5f; g.isDemo = false; g.lblBuild = build; });
		Engine.Step();
		Engine.Step();

		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(GM)));
		Assert.Equal(0.9f, GM.GetBrightnessLevel());
		Assert.Equal(Grey(0.75f), RenderSettings.ambientLight);
		Assert.Equal(Grey(0.75f), sun.color);
		Assert.Equal(0.3f, SoundManager.GetVolumeSFX());
		SoundManager.Play(Clip("song"), true);
		Assert.Equal(0.4f, GameObject.Find("Music").GetComponent<AudioSource>().volume);
		Assert.Equal(250, GM.GetMoney());
		Assert.Equal("250", GameObject.Find("lblGold_Count").GetComponent<UILabel>().text);
		Assert.Equal(Utils.MERCHANT.LOCAL, GM.GetMerchant());
		Assert.Equal(1.5f, GM.GetAppVersion());
		Assert.False(GM.IsDemo());
		Assert.Equal("Build " + 1.5f, build.text);
	}

	/// <summary>Brightness is saved raw and applied clamped up to 0.2 or as is, with or without a sun light; the sun is found once it exists.</summary>
	[Fact]
	public void Brightness_SavedRawAppliedClampedToAmbientAndSun()
	{
		GM.SetBrightnessLevel(0.1f);
		Assert.Equal(0.1f, Utils.GetBrightnessLevel());
		Assert.Equal(0.1f, GM.GetBrightnessLevel());
		Assert.Equal(Grey(0.2f), RenderSettings.ambientLight);

		var sun = Make<Light>("SunLightUnBaked");
		GM.SetBrightnessLevel(0.6f);
		Assert.Equal(0.6f, Utils.GetBrightnessLevel());
		Assert.Equal(Grey(0.6f), RenderSettings.ambientLight);
		Assert.Equal(Grey(0.6f), sun.color);
	}

	/// <summary>Volumes are saved and reach SoundManager (the playing music too); the control type is saved and read back from the prefs.</summary>
	[Fact]
	public void VolumesReachSoundManagerAndControlTypeIsSaved()
	{
		Sounds();
		SoundManager.Play(Clip("song"), true);
		GM.SetVolumeSfx(0.25f);
		GM.SetVolumeMusic(0.35f);
		Assert.Equal(0.25f, Utils.GetVariableFXVolume());
		Assert.Equal(0.25f, SoundManager.GetVolumeSFX());
		Assert.Equal(0.35f, Utils.GetVariableMusicVolume());
		Assert.Equal(0.35f, GameObject.Find("Music").GetComponent<AudioSource>().volume);

		Assert.Equal(Utils.SYSTEMCONTROLTYPE.KEYBOARDANDMOUSE, GM.GetSystemControlType());
		GM.SetSystemControlType(Utils.SYSTEMCONTROLTYPE.CLASSIC);
		Assert.Equal(Utils.SYSTEMCONTROLTYPE.CLASSIC, Utils.GetSystemControlType());
		Assert.Equal(Utils.SYSTEMCONTROLTYPE.CLASSIC, GM.GetSystemControlType());
		Utils.SetSystemControlType(Utils.SYSTEMCONTROLTYPE.KEYBOARDANDMOUSE);
		Assert.Equal(Utils.SYSTEMCONTROLTYPE.KEYBOARDANDMOUSE, GM.GetSystemControlType());
	}

	/// <summary>AddMoney saved and unsaved (kept across a prefs init), SetMoney saving its amount, and the gold label following each.</summary>
	[Fact]
	public void Gold_AddSavedOrNotAndSetUpdateMoneyAndLabel()
	{
		PlayerPrefs.SetInt("Coins", 100);
		Hud();
		var label = GameObject.Find("lblGold_Count").GetComponent<UILabel>();
		Assert.Equal(100, GM.GetMoney());
		GM.AddMoney(50, true);
		Assert.Equal(150, GM.GetMoney());
		Assert.Equal("150", label.text);
		Assert.Equal(150, Utils.GetCurrencyCount(Utils.CURRENCYTYPE.COINS));

		GM.AddMoney(20, false);
		Assert.Equal(170, GM.GetMoney());
		Assert.Equal("170", label.text);
		Assert.Equal(150, Utils.GetCurrencyCount(Utils.CURRENCYTYPE.COINS));

		// The menu's GMInit re-runs the prefs init: the unsaved 20 stays counted at the next save.
		Make<GMInit>("GMInit");
		GM.AddMoney(5, true);
		Assert.Equal(175, Utils.GetCurrencyCount(Utils.CURRENCYTYPE.COINS));

		GM.SetMoney(40);
		Assert.Equal(40, GM.GetMoney());
		Assert.Equal("40", label.text);
		Assert.Equal(40, Utils.GetCurrencyCount(Utils.CURRENCYTYPE.COINS));
	}

	/// <summary>Setting the coin multiplier replaces it, not multiplies it (1.1 * 2 * 2 would be 4.4).</summary>
	[Fact]
	public void CoinPickupMultiplier_SetReplacesTheValue()
	{
		Assert.Equal(1.1f, GM.GetCoinPickupMultiplier());
		GM.SetCoinPickupMultiplier(2f);
		GM.SetCoinPickupMultiplier(2f);
		Assert.Equal(2f, GM.GetCoinPickupMultiplier());
	}

	/// <summary>Each gold pack adds and saves its gold (also with no HUD) and shows its localized thanks on "lblMessageToUser", hidden after 10 s.</summary>
	[Fact]
	public void BuyGold_AddsSavedGoldAndShowsLocalizedThanks()
	{
		Assert.Equal(0, GM.GetMoney());
		GM.IAP_BuyGold1k();
		Assert.Equal(1000, GM.GetMoney());
		Assert.Equal(1000, Utils.GetCurrencyCount(Utils.CURRENCYTYPE.COINS));

		var msg = Hud();
		var buys = new (Action buy, string key, int total)[]
		{
			(GM.IAP_BuyGold1k, "Purchase1kGoldSuccessful", 2000),
			(GM.IAP_BuyGold5k, "Purchase5kGoldSuccessful", 7000),
			(GM.IAP_BuyGold10k, "Purchase10kGoldSuccessful", 17000),
			(GM.IAP_BuyGold25k, "Purchase25kGoldSuccessful", 42000),
		};
		foreach (var (buy, key, total) in buys)
		{
			buy();
			Assert.Equal(total, GM.GetMoney());
			Assert.Equal(total, Utils.GetCurrencyCount(Utils.CURRENCYTYPE.COINS));
			Assert.Equal(total.ToString(), GameObject.Find("lblGold_Count").GetComponent<UILabel>().text);
			Assert.StartsWith("Thank you!", msg.text);
			Assert.Equal(Localization.Get(key, ""), msg.text);
		}
		Assert.Equal("Thank you! 25,000 gold has been added to your purse.", msg.text);
		Assert.Equal(Color.magenta, msg.color);
		Assert.True(msg.enabled);
		Engine.Run(9.9f);
		Assert.True(msg.enabled);
		Engine.Run(0.2f);
		Assert.False(msg.enabled);
	}

	/// <summary>A store build is a demo until the unlock, which is saved and hides the menu's button; the next start reads it.</summary>
	[Fact]
	public void UnlockFullVersion_SavedHidesButtonAndStoreStartReadsIt()
	{
		var button = Make("btnUnlockFullVersion");
		Make<GuiMainMenu>("Ngui", g => g.btnUnlockFullVersion = button);
		var build = Make<UILabel>("lblBuild");
		Make<GMInit>("GMInit", g => { g.merchant = Utils.MERCHANT.GOOGLEPLAY; g.isDemo = false; g.lblBuild = build; });
		Engine.Step();
		Engine.Step();
		Assert.True(GM.IsDemo());

		GM.IAP_UnlockFullVersion();
		Assert.False(button.activeSelf);
		Assert.False(Utils.GetIsDemo());

		UnityEngine.Object.Destroy(GM.Instance.gameObject);
		Engine.Step();
		Make<GMInit>("GMInit2", g => { g.merchant = Utils.MERCHANT.AMAZON; g.isDemo = true; g.lblBuild = build; });
		Engine.Step();
		Assert.True(GM.IsDemo());
		Engine.Step();
		Assert.False(GM.IsDemo());
	}

	/// <summary>A new game tops lives up to 3 (keeps more), revives, unpauses, resets the checkpoint and loads its level; GM survives.</summary>
	[Fact]
	public void StartNewGame_RefillsLivesUnpausesResetsCheckPointAndLoadsLevel()
	{
		Make<CheckPointHandler>("CheckPointHandler");
		Utils.SetExtraLives(1);
		Utils.SetPlayerCheckPoint(Utils.CHECKPOINT.KEYSOFNINE_GRAVEYARD);
		var gm = GM.Instance;
		gm.isDead = true;
		GM.GetPauseHandler().PauseGame(true);
		Assert.Equal(0f, Time.timeScale);

		GM.StartNewGame();
		Assert.Equal(3, Utils.GetExtraLivesCount());
		Assert.False(GM.IsDead());
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GM.GetPauseHandler().IsGamePaused());
		Assert.Equal(Utils.CHECKPOINT.KEYSOFNINE_START, Utils.GetPlayerCheckPoint());

		Utils.SetExtraLives(5);
		GM.StartNewGame();
		Assert.Equal(5, Utils.GetExtraLivesCount());
		Engine.Step();
		Assert.Equal("KeysOfNine", Application.loadedLevelName);
		Assert.Same(gm, GM.Instance);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>UiLocalizeScene and the advert's Close go to the main menu, LoadFirstScene to Keys of Nine; Download opens each platform's store page and quits.</summary>
	[Fact]
	public void SceneChanges_MainMenuFirstSceneAndAdvert()
	{
		var hide = Make("hide");
		var show = Make("show", g => g.SetActive(false));
		Make<UiLocalizeScene>("UiLocalizeScene", u => { u.goToHide = new[] { hide }; u.goToDisplay = new[] { show }; }).LoadMainMenu();
		Assert.False(hide.activeSelf);
		Assert.True(show.activeSelf);
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Make<LoadFirstScene>("LoadFirstScene");
		Engine.Step();
		Assert.Equal("KeysOfNine", Application.loadedLevelName);

		var ad = Make<Advert_DungeonLurkFull>("Advert");
		var pages = new (Advert_DungeonLurkFull.MYPLATFORM, string)[]
		{
			(Advert_DungeonLurkFull.MYPLATFORM.AMAZONKINDLE, "amazon"),
			(Advert_DungeonLurkFull.MYPLATFORM.BLACKBERRY, "blackberry"),
			(Advert_DungeonLurkFull.MYPLATFORM.DESKTOPORWEB, "indiedb"),
			(Advert_DungeonLurkFull.MYPLATFORM.GOOGLEPLAY, "googleplay"),
			(Advert_DungeonLurkFull.MYPLATFORM.SAMSUNG100PERCENTINDIE, "samsung"),
		};
		foreach (var (platform, store) in pages)
		{
			ad.myPlatform = platform;
			ad.SendMessage("Download");
			Assert.StartsWith("https://" + store + "-store.example/", Application.openedURLs[^1]);
		}
		Assert.Equal(5, Application.openedURLs.Count);
		Assert.True(Application.hasQuit);
		ad.SendMessage("Close");
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	/// <summary>With nothing saved, Start takes a Czech device's language: Czech's flag, name and saved code.</summary>
	[Fact]
	public void LanguagePicker_StartsWithCzechDeviceLanguage()
	{
		Application.systemLanguage = SystemLanguage.Czech;
		var p = Picker();
		Engine.Step();
		Assert.Equal("Flag-cs", p.spriteCurrentFlag.spriteName);
		Assert.Equal("Čeština", p.lblCurrentLanguage.text);
		Assert.Equal("Flag-cs", Localization.language);
		Assert.Equal("KE_cs", Utils.GetSystemLang());
	}

	/// <summary>Start prefers the saved language over the device's, and falls back to English for an unknown device or one with no language of its own (Faroese).</summary>
	[Fact]
	public void LanguagePicker_StartPrefersSavedThenDeviceThenEnglish()
	{
		Application.systemLanguage = SystemLanguage.Unknown;
		var p = Picker();
		Engine.Step();
		Assert.Equal("Flag-en", p.spriteCurrentFlag.spriteName);
		Assert.Equal("English", p.lblCurrentLanguage.text);
		Assert.Equal("KE_en", Utils.GetSystemLang());
		Application.systemLanguage = SystemLanguage.Faroese;
		Assert.Equal(SetLanguage.LANGCODE.KE_en, SetLanguage.GetLangID());

		Utils.SetSystemLang(SetLanguage.LANGCODE.KE_de);
		Application.systemLanguage = SystemLanguage.French;
		Make<SetLanguage>("LanguagePicker2", s => { s.spriteCurrentFlag = p.spriteCurrentFlag; s.lblCurrentLanguage = p.lblCurrentLanguage; });
		Engine.Step();
		Assert.Equal("Flag-de", p.spriteCurrentFlag.spriteName);
		Assert.Equal("Deutsch", p.lblCurrentLanguage.text);
		Assert.Equal("KE_de", Utils.GetSystemLang());
	}

	/// <summary>Scrolling right walks every language in order to 48 and wraps to 0, left wraps 0 to 48; id 8 is Czech.</summary>
	[Fact]
	public void LanguagePicker_ScrollWalksAllLanguagesAndWraps()
	{
		var p = Picker();
		Engine.Step();
		for (int i = 1; i <= 49; i++)
		{
			p.OnClick_ScrollRight_Flags();
			string code = ((SetLanguage.LANGCODE)(i % 49)).ToString();
			Assert.Equal(i % 49, p.currentFlagID);
			Assert.Equal("Flag-" + code.Substring(3), p.spriteCurrentFlag.spriteName);
			Assert.Equal(p.spriteCurrentFlag.spriteName, Localization.language);
			Assert.Equal(code, Utils.GetSystemLang());
			if (i == 8) Assert.Equal("Čeština", p.lblCurrentLanguage.text);
		}
		Assert.Equal("English", p.lblCurrentLanguage.text);
		p.OnClick_ScrollLeft_Flags();
		Assert.Equal(48, p.currentFlagID);
		Assert.Equal("Flag-ca", p.spriteCurrentFlag.spriteName);
		Assert.Equal("Català", p.lblCurrentLanguage.text);
		Assert.Equal("KE_ca", Utils.GetSystemLang());
	}

	/// <summary>Every SetLang_xx button shows its flag and that language's name and saves its own code.</summary>
	[Fact]
	public void LanguagePicker_EachButtonShowsAndSavesItsLanguage()
	{
		var p = Picker();
		Engine.Step();
		foreach (SetLanguage.LANGCODE code in Enum.GetValues(typeof(SetLanguage.LANGCODE)))
		{
			string lang = code.ToString().Substring(3);
			p.spriteCurrentFlag.spriteName = "";
			p.SendMessage("SetLang_" + lang);
			Assert.Equal("Flag-" + lang, p.spriteCurrentFlag.spriteName);
			Assert.Equal("Flag-" + lang, Localization.language);
			Assert.Equal(Localization.Get("LanguageReal", ""), p.lblCurrentLanguage.text);
			Assert.Equal(code.ToString(), Utils.GetSystemLang());
		}
		p.SetLang_ja();
		Assert.Equal("日本語", p.lblCurrentLanguage.text);
	}
}
