using UnityEngine;

/// <summary>
/// Shared enums and the settings kept in PlayerPrefs, each under its own key.
/// </summary>
public static class Utils
{
	public enum MERCHANT { LOCAL, GOOGLEPLAY, AMAZON, BLACKBERRY, SAMSUNG }
	public enum SYSTEMCONTROLTYPE { KEYBOARDANDMOUSE, CLASSIC }
	public enum MESSAGESTYLE { EMOTIONCHANGE, QUESTCOMPLETE, QUESTITEMPICKUP, QUESTITEMREQUIRED, STORY, LOOT }

	/// <summary>
	/// Names of the SoundManager groups; a group is loaded by the member's name.
	/// </summary>
	public enum AUDIO_GROUPS
	{
		CheckPoints, DoorOpenSounds, DoorMagicOpenSounds, DoorLockedSounds, DoorMagicLockedSounds,
		GameOverSounds, KeyChestSounds, LootChestSoundsEmpty, LurkHit, MultiCoins, Pause, UnPause,
		PotSmash, TutorialShow
	}

	/// <summary>
	/// The songs in AudioClipHolder clip order (the same as MusicSelector.SONGNAME).
	/// </summary>
	public enum AUDIO_MUSIC
	{
		ActionComing, Creepy, DistortedDream, Drama, FamilyMatters, HeightenedAwareness, HighAction,
		IWantThatFeelingBack, Lamenting, MiddleOfEpicEvents, MixedFeelings, Mysterious, NESAdventure,
		NeutralFeelings, PastTense, Puzzle, RealizingEverythingYouKnowIsWrong, Sad, Suspenseful,
		TheBeastIsComing, AndrewJHelpless, DishonoredByAll, Kontram, LetTheDungeonsBegin, AKnightsTale,
		ANightAndACave, BloodyBattlefield, MonstersAndBeasts, MysteryForest, PathOfHeroes,
		RetroVillageStyle, TeamCelebration, TheEvilEmperor, TheGreenFields, ThePalace
	}

	public enum SCENENAMES { MAINMENU, KEYSOFNINE }
	public enum CURRENCYTYPE { COINS }
	public enum CHECKPOINT { KEYSOFNINE_START, KEYSOFNINE_ARMORY, KEYSOFNINE_GRAVEYARD }

	public const float defaultDisplayMessageTime = 5f;
	public static Color color_Orange = new Color(1f, 0.5f, 0f, 1f);

	const string keyBrightness = "BrightnessLevel";
	const string keyFXVolume = "VolumeFX";
	const string keyMusicVolume = "VolumeMusic";
	const string keyCoins = "Coins";
	const string keyExtraLives = "ExtraLives";
	const string keyCheckPoint = "CheckPoint";
	const string keyControlType = "SystemControlType";
	const string keyPlayerID = "CurrentPlayerID";
	const string keyFullVersion = "FullVersion";
	const string keyRated = "HasRatedGame";
	const string keyLang = "SystemLang";

	/// <summary>
	/// Coins gathered since the last save; added to the stored count when a save is asked for.
	/// </summary>
	static int unsavedCoins;

	/// <summary>
	/// Writes the defaults for settings never saved.
	/// </summary>
	public static void SecuredPlayerPrefsInit() {
		if (!PlayerPrefs.HasKey(keyBrightness)) PlayerPrefs.SetFloat(keyBrightness, 0.5f);
		if (!PlayerPrefs.HasKey(keyFXVolume)) PlayerPrefs.SetFloat(keyFXVolume, 1f);
		if (!PlayerPrefs.HasKey(keyMusicVolume)) PlayerPrefs.SetFloat(keyMusicVolume, 1f);
		if (!PlayerPrefs.HasKey(keyCoins)) PlayerPrefs.SetInt(keyCoins, 0);
		if (!PlayerPrefs.HasKey(keyExtraLives)) PlayerPrefs.SetInt(keyExtraLives, 0);
		if (!PlayerPrefs.HasKey(keyCheckPoint)) PlayerPrefs.SetInt(keyCheckPoint, (int)CHECKPOINT.KEYSOFNINE_START);
		if (!PlayerPrefs.HasKey(keyControlType)) PlayerPrefs.SetInt(keyControlType, (int)SYSTEMCONTROLTYPE.KEYBOARDANDMOUSE);
		if (!PlayerPrefs.HasKey(keyPlayerID)) PlayerPrefs.SetInt(keyPlayerID, 0);
	}

	public static float GetBrightnessLevel() { return PlayerPrefs.GetFloat(keyBrightness); }
	public static void SetBrightnessLevel(float amount) { PlayerPrefs.SetFloat(keyBrightness, amount); }
	public static float GetVariableFXVolume() { return PlayerPrefs.GetFloat(keyFXVolume); }
	public static void SetVariableFXVolume(float amount) { PlayerPrefs.SetFloat(keyFXVolume, amount); }
	public static float GetVariableMusicVolume() { return PlayerPrefs.GetFloat(keyMusicVolume); }
	public static void SetVariableMusicVolume(float amount) { PlayerPrefs.SetFloat(keyMusicVolume, amount); }
	public static int GetCurrentPlayerID() { return PlayerPrefs.GetInt(keyPlayerID); }

	/// <summary>
	/// A demo until the full version has been bought (UnlockFullVersion).
	/// </summary>
	public static bool GetIsDemo() { return PlayerPrefs.GetInt(keyFullVersion, 0) != 1; }
	public static void UnlockFullVersion() { PlayerPrefs.SetInt(keyFullVersion, 1); }

	public static bool HasRatedGame() { return PlayerPrefs.GetInt(keyRated, 0) == 1; }
	public static void SetHasRatedGame(bool state) { PlayerPrefs.SetInt(keyRated, state ? 1 : 0); }

	public static int GetExtraLivesCount() { return PlayerPrefs.GetInt(keyExtraLives); }
	public static void SetExtraLives(int count) { PlayerPrefs.SetInt(keyExtraLives, count); }
	public static void AddExtraLifeSingle() { SetExtraLives(GetExtraLivesCount() + 1); }

	public static CHECKPOINT GetPlayerCheckPoint() { return (CHECKPOINT)PlayerPrefs.GetInt(keyCheckPoint); }
	public static void SetPlayerCheckPoint(CHECKPOINT checkPoint) { PlayerPrefs.SetInt(keyCheckPoint, (int)checkPoint); }

	/// <summary>
	/// The player wears no armour until he has passed the start.
	/// </summary>
	public static PlayerModelNames GetPlayerModelNameFromCheckPoint() {
		return GetPlayerCheckPoint() == CHECKPOINT.KEYSOFNINE_START ? PlayerModelNames.LurkUnarmored : PlayerModelNames.LurkArmored;
	}

	public static SYSTEMCONTROLTYPE GetSystemControlType() { return (SYSTEMCONTROLTYPE)PlayerPrefs.GetInt(keyControlType); }
	public static void SetSystemControlType(SYSTEMCONTROLTYPE sct) { PlayerPrefs.SetInt(keyControlType, (int)sct); }

	/// <summary>
	/// Adds to the unsaved coins; saveState also adds them to the stored count.
	/// </summary>
	public static void AddCurrency(CURRENCYTYPE type, int amount, bool saveState) {
		unsavedCoins += amount;
		if (saveState) {
			PlayerPrefs.SetInt(keyCoins, PlayerPrefs.GetInt(keyCoins) + unsavedCoins);
			unsavedCoins = 0;
		}
	}

	/// <summary>
	/// The stored count (unsaved additions are not in it).
	/// </summary>
	public static int GetCurrencyCount(CURRENCYTYPE type) { return PlayerPrefs.GetInt(keyCoins); }

	public static string GetSceneName(SCENENAMES scene) {
		return scene == SCENENAMES.MAINMENU ? "MainMenu" : "KeysOfNine";
	}

	public static bool IsSystemLangSet() { return PlayerPrefs.HasKey(keyLang); }

	/// <summary>
	/// The saved language as its LANGCODE name, e.g. "KE_de".
	/// </summary>
	public static string GetSystemLang() { return PlayerPrefs.GetString(keyLang); }
	public static void SetSystemLang(SetLanguage.LANGCODE lCode) { PlayerPrefs.SetString(keyLang, lCode.ToString()); }

	public static bool IsInLayerMask(GameObject go, LayerMask mask) {
		return (mask & (1 << go.layer)) != 0;
	}
}
