/*
 * Keeps the UI language, a flag sprite and a language label in step. Start picks a language and
 * buttons change it later. Start first uses a key stored through Utils, then the device's
 * Application.systemLanguage, and finally English; every path ends in SetFlagAndLanguage. A
 * language appears in three forms: a stored key like "KE_de", a LANGCODE value, and a flag name
 * like "Flag-de". The flag name serves both as the Localization language and as the sprite name.
 * The static lookups translate between these forms and fall back to English for anything they
 * don't match, and each change is passed back through SetLanguageNow to Utils.SetSystemLang.
 */
using UnityEngine;

public class SetLanguage : MonoBehaviour {
	/// <summary>
	/// Its spriteName is set to the chosen flag name, so the atlas needs one sprite per name in the
	/// tables below.
	/// </summary>
	public UISprite spriteCurrentFlag;
	/// <summary>
	/// Shows the "LanguageReal" entry read from Localization after the new language is applied.
	/// </summary>
	public UILabel lblCurrentLanguage;
	/// <summary>
	/// Index used only by the scroll arrows and cast straight to LANGCODE, so it must stay between
	/// 0 and languageCount - 1.
	/// </summary>
	public int currentFlagID;
	/// <summary>
	/// Matches the 49 LANGCODE values 0 to 48. If the enum grows, this must grow too, or the arrows
	/// never reach the new entries. A count above the enum size would produce casts that
	/// GetFlagByLangCode turns into "Flag-en".
	/// </summary>
	public int languageCount = 49;

	public void Start () {
		// A stored choice wins over the device language, so a language picked earlier survives
		// restarts.
		if (Utils.IsSystemLangSet ()) {
			string langKey = Utils.GetSystemLang ();
			// The stored string is turned into a flag name and then into a code. A key missing
			// from the table becomes "Flag-en" and so KE_en.
			LANGCODE langCode=GetLangCodeByFlagName(GetFlagNameByKeyCode(langKey));
			SetFlagAndLanguage (langCode);
		} else {
			Debug.Log("Sys lang is NOT set");
			// Unknown or unlisted device languages take the else branch and end on English.
			if (IsSystemLanguageDetected ()) {
				SetFlagAndLanguage (GetLangID ());
			} else {
				SetFlagAndLanguage (LANGCODE.KE_en);
			}
		}

	}

	/// <summary>
	/// Values run without gaps from 0 to 48 and set the order the arrows step through, which is not
	/// alphabetical. The text after "KE_" is the same suffix used in the matching "Flag-" name and
	/// stored key.
	/// </summary>
	public enum LANGCODE
	{
		KE_en=0,
		KE_af=1,
		KE_sq=2,
		KE_ar=3,
		KE_be=4,
		KE_bg=5,
		KE_zh=6,
		KE_hr=7,
		KE_cs=8,
		KE_da=9,
		KE_nl=10,
		KE_et=11,
		KE_fil=12,
		KE_fi=13,
		KE_fr=14,
		KE_de=15,
		KE_el=16,
		KE_he=17,
		KE_hi=18,
		KE_hu=19,
		KE_is=20,
		KE_id=21,
		KE_ga=22,
		KE_it=23,
		KE_ja=24,
		KE_ko=25,
		KE_lv=26,
		KE_lt=27,
		KE_mk=28,
		KE_ms=29,
		KE_mt=30,
		KE_no=31,
		KE_fa=32,
		KE_pl=33,
		KE_pt=34,
		KE_ro=35,
		KE_ru=36,
		KE_sr=37,
		KE_sk=38,
		KE_sl=39,
		KE_es=40,
		KE_sw=41,
		KE_sv=42,
		KE_th=43,
		KE_tr=44,
		KE_uk=45,
		KE_vi=46,
		KE_yi=47,
		KE_ca=48
	}

	public void OnClick_ScrollRight_Flags()
	{
		// Wraps past the last entry. From 48 (KE_ca), ++ gives 49, which is >= 49, so the index
		// becomes 0 (KE_en).
		currentFlagID++;
		if(currentFlagID >= languageCount)
		{
			currentFlagID=0;
		}
		SetFlagAndLanguage((LANGCODE)currentFlagID);
	}

	public void OnClick_ScrollLeft_Flags()
	{
		// Wraps below zero. From 0 (KE_en), -- gives -1, so the index becomes 48 (KE_ca).
		currentFlagID--;
		if(currentFlagID < 0)
		{
			currentFlagID=languageCount-1;
		}
		SetFlagAndLanguage((LANGCODE)currentFlagID);
	}

	/// <summary>
	/// Hands the code to Utils.SetSystemLang and applies its flag name as the Localization
	/// language. It does not touch the sprite or label, so callers that need the visuals updated go
	/// through SetFlagAndLanguage.
	/// </summary>
	public void SetLanguageNow(LANGCODE lCode)
	{
		Utils.SetSystemLang (lCode);
		Localization.language = GetFlagByLangCode (lCode);
	}

	/// <summary>
	/// String form used by the SetLang_ button handlers. strLang is expected to be one of the
	/// "Flag-" names in the lookup tables.
	/// </summary>
	public void SetFlagAndLanguage(string strLang)
	{
		// The language is set before Localization.Get so the label text comes from the new
		// language rather than the old one.
		Localization.language = strLang;
		lblCurrentLanguage.text = Localization.Get ("LanguageReal", gameObject.name); //UILabel
		spriteCurrentFlag.spriteName = strLang; //Spritename
		// Converts the name back to a code for storage. A name not in the table becomes KE_en, so
		// Localization.language is reset to "Flag-en" while the sprite keeps the given name.
		SetLanguageNow (GetLangCodeByFlagName (strLang));
	}

	/// <summary>
	/// Enum form used by Start and the scroll arrows.
	/// </summary>
	public void SetFlagAndLanguage(LANGCODE lCode)
	{
		// The code is converted to its flag name first. An undefined cast value falls to
		// "Flag-en", and the sprite below gets the same fallback.
		Localization.language = GetFlagByLangCode(lCode);
		lblCurrentLanguage.text = Localization.Get ("LanguageReal", gameObject.name); //UILabel
		spriteCurrentFlag.spriteName = GetFlagByLangCode(lCode); //Spritename
		SetLanguageNow (lCode);
	}

	/// <summary>
	/// One parameterless handler per flag, so a UI button can call each without arguments. They are
	/// listed in suffix order, not enum order.
	/// </summary>
	public void SetLang_en(){
		SetFlagAndLanguage ("Flag-en");
	}
	public void SetLang_af(){
		SetFlagAndLanguage ("Flag-af");
	}
	public void SetLang_ar(){
		SetFlagAndLanguage ("Flag-ar");
	}
	public void SetLang_be(){
		SetFlagAndLanguage ("Flag-be");
	}
	public void SetLang_bg(){
		SetFlagAndLanguage ("Flag-bg");
	}
	public void SetLang_ca(){
		SetFlagAndLanguage ("Flag-ca");
	}
	public void SetLang_cs(){
		SetFlagAndLanguage ("Flag-cs");
	}
	public void SetLang_da(){
		SetFlagAndLanguage ("Flag-da");
	}
	public void SetLang_de(){
		SetFlagAndLanguage ("Flag-de");
	}
	public void SetLang_el(){
		SetFlagAndLanguage ("Flag-el");
	}
	public void SetLang_es(){
		SetFlagAndLanguage ("Flag-es");
	}
	public void SetLang_et(){
		SetFlagAndLanguage ("Flag-et");
	}
	public void SetLang_fa(){
		SetFlagAndLanguage ("Flag-fa");
	}
	public void SetLang_fil(){
		SetFlagAndLanguage ("Flag-fil");
	}
	public void SetLang_fi(){
		SetFlagAndLanguage ("Flag-fi");
	}
	public void SetLang_fr(){
		SetFlagAndLanguage ("Flag-fr");
	}
	public void SetLang_he(){
		SetFlagAndLanguage ("Flag-he");
	}
	public void SetLang_hi(){
		SetFlagAndLanguage ("Flag-hi");
	}
	public void SetLang_hr(){
		SetFlagAndLanguage ("Flag-hr");
	}
	public void SetLang_hu(){
		SetFlagAndLanguage ("Flag-hu");
	}
	public void SetLang_is(){
		SetFlagAndLanguage ("Flag-is");
	}
	public void SetLang_id(){
		SetFlagAndLanguage ("Flag-id");
	}
	public void SetLang_ga(){
		SetFlagAndLanguage ("Flag-ga");
	}
	public void SetLang_it(){
		SetFlagAndLanguage ("Flag-it");
	}
	public void SetLang_ja(){
		SetFlagAndLanguage ("Flag-ja");
	}
	public void SetLang_ko(){
		SetFlagAndLanguage ("Flag-ko");
	}
	public void SetLang_lv(){
		SetFlagAndLanguage ("Flag-lv");
	}
	public void SetLang_lt(){
		SetFlagAndLanguage ("Flag-lt");
	}
	public void SetLang_mk(){
		SetFlagAndLanguage ("Flag-mk");
	}
	public void SetLang_ms(){
		SetFlagAndLanguage ("Flag-ms");
	}
	public void SetLang_mt(){
		SetFlagAndLanguage ("Flag-mt");
	}
	public void SetLang_nl(){
		SetFlagAndLanguage ("Flag-nl");
	}
	public void SetLang_no(){
		SetFlagAndLanguage ("Flag-no");
	}
	public void SetLang_pl(){
		SetFlagAndLanguage ("Flag-pl");
	}
	public void SetLang_pt(){
		SetFlagAndLanguage ("Flag-pt");
	}
	public void SetLang_ro(){
		SetFlagAndLanguage ("Flag-ro");
	}
	public void SetLang_ru(){
		SetFlagAndLanguage ("Flag-ru");
	}
	public void SetLang_sr(){
		SetFlagAndLanguage ("Flag-sr");
	}
	public void SetLang_sk(){
		SetFlagAndLanguage ("Flag-sk");
	}
	public void SetLang_sl(){
		SetFlagAndLanguage ("Flag-sl");
	}
	public void SetLang_sq(){
		SetFlagAndLanguage ("Flag-sq");
	}
	public void SetLang_sw(){
		SetFlagAndLanguage ("Flag-sw");
	}
	public void SetLang_sv(){
		SetFlagAndLanguage ("Flag-sv");
	}
	public void SetLang_th(){
		SetFlagAndLanguage ("Flag-th");
	}
	public void SetLang_tr(){
		SetFlagAndLanguage ("Flag-tr");
	}
	public void SetLang_uk(){
		SetFlagAndLanguage ("Flag-uk");
	}
	public void SetLang_vi(){
		SetFlagAndLanguage ("Flag-vi");
	}
	public void SetLang_yi(){
		SetFlagAndLanguage ("Flag-yi");
	}
	public void SetLang_zh(){
		SetFlagAndLanguage ("Flag-zh");
	}

	/// <summary>
	/// Turns a stored key into a flag name by exact, case-sensitive string equality. For example,
	/// "KE_fil" gives "Flag-fil", while "ke_de", an empty string or null matches nothing and gives
	/// "Flag-en".
	/// </summary>
	public static string GetFlagNameByKeyCode(string keyCode)
	{
		if(keyCode=="KE_en"){ return "Flag-en";}
		if(keyCode=="KE_af"){ return "Flag-af";}
		if(keyCode=="KE_ar"){ return "Flag-ar";}
		if(keyCode=="KE_be"){ return "Flag-be";}
		if(keyCode=="KE_bg"){ return "Flag-bg";}
		if(keyCode=="KE_ca"){ return "Flag-ca";}
		if(keyCode=="KE_cs"){ return "Flag-cs";}
		if(keyCode=="KE_da"){ return "Flag-da";}
		if(keyCode=="KE_de"){ return "Flag-de";}
		if(keyCode=="KE_el"){ return "Flag-el";}
		if(keyCode=="KE_es"){ return "Flag-es";}
		if(keyCode=="KE_et"){ return "Flag-et";}
		if(keyCode=="KE_fa"){ return "Flag-fa";}
		// Whole-string comparison means "KE_fi" here cannot capture "KE_fil" on the next line, so
		// the order of these checks does not matter.
		if(keyCode=="KE_fi"){ return "Flag-fi";}
		if(keyCode=="KE_fil"){ return "Flag-fil";}
		if(keyCode=="KE_fr"){ return "Flag-fr";}
		if(keyCode=="KE_ga"){ return "Flag-ga";}
		if(keyCode=="KE_he"){ return "Flag-he";}
		if(keyCode=="KE_hi"){ return "Flag-hi";}
		if(keyCode=="KE_hr"){ return "Flag-hr";}
		if(keyCode=="KE_hu"){ return "Flag-hu";}
		if(keyCode=="KE_id"){ return "Flag-id";}
		if(keyCode=="KE_is"){ return "Flag-is";}
		if(keyCode=="KE_it"){ return "Flag-it";}
		if(keyCode=="KE_ja"){ return "Flag-ja";}
		if(keyCode=="KE_ko"){ return "Flag-ko";}
		if(keyCode=="KE_lt"){ return "Flag-lt";}
		if(keyCode=="KE_lv"){ return "Flag-lv";}
		if(keyCode=="KE_mk"){ return "Flag-mk";}
		if(keyCode=="KE_ms"){ return "Flag-ms";}
		if(keyCode=="KE_mt"){ return "Flag-mt";}
		if(keyCode=="KE_nl"){ return "Flag-nl";}
		if(keyCode=="KE_no"){ return "Flag-no";}
		if(keyCode=="KE_pl"){ return "Flag-pl";}
		if(keyCode=="KE_pt"){ return "Flag-pt";}
		if(keyCode=="KE_ro"){ return "Flag-ro";}
		if(keyCode=="KE_ru"){ return "Flag-ru";}
		if(keyCode=="KE_sk"){ return "Flag-sk";}
		if(keyCode=="KE_sl"){ return "Flag-sl";}
		if(keyCode=="KE_sq"){ return "Flag-sq";}
		if(keyCode=="KE_sr"){ return "Flag-sr";}
		if(keyCode=="KE_sv"){ return "Flag-sv";}
		if(keyCode=="KE_sw"){ return "Flag-sw";}
		if(keyCode=="KE_th"){ return "Flag-th";}
		if(keyCode=="KE_tr"){ return "Flag-tr";}
		if(keyCode=="KE_uk"){ return "Flag-uk";}
		if(keyCode=="KE_vi"){ return "Flag-vi";}
		if(keyCode=="KE_yi"){ return "Flag-yi";}
		if(keyCode=="KE_zh"){ return "Flag-zh";}

		// Fallback for any key not listed, which keeps Start from ever receiving a name with no
		// sprite.
		return "Flag-en";
	}

	/// <summary>
	/// Inverse of GetFlagByLangCode, also by exact string match. The three lookup tables must list
	/// the same 49 languages; one missing from any table silently collapses to English on that
	/// conversion.
	/// </summary>
	public static LANGCODE GetLangCodeByFlagName(string flagName)
	{
		if(flagName=="Flag-en"){ return LANGCODE.KE_en;}
		if(flagName=="Flag-af"){ return LANGCODE.KE_af;}
		if(flagName=="Flag-ar"){ return LANGCODE.KE_ar;}
		if(flagName=="Flag-be"){ return LANGCODE.KE_be;}
		if(flagName=="Flag-bg"){ return LANGCODE.KE_bg;}
		if(flagName=="Flag-ca"){ return LANGCODE.KE_ca;}
		if(flagName=="Flag-cs"){ return LANGCODE.KE_cs;}
		if(flagName=="Flag-da"){ return LANGCODE.KE_da;}
		if(flagName=="Flag-de"){ return LANGCODE.KE_de;}
		if(flagName=="Flag-el"){ return LANGCODE.KE_el;}
		if(flagName=="Flag-es"){ return LANGCODE.KE_es;}
		if(flagName=="Flag-et"){ return LANGCODE.KE_et;}
		if(flagName=="Flag-fa"){ return LANGCODE.KE_fa;}
		if(flagName=="Flag-fi"){ return LANGCODE.KE_fi;}
		if(flagName=="Flag-fil"){ return LANGCODE.KE_fil;}
		if(flagName=="Flag-fr"){ return LANGCODE.KE_fr;}
		if(flagName=="Flag-ga"){ return LANGCODE.KE_ga;}
		if(flagName=="Flag-he"){ return LANGCODE.KE_he;}
		if(flagName=="Flag-hi"){ return LANGCODE.KE_hi;}
		if(flagName=="Flag-hr"){ return LANGCODE.KE_hr;}
		if(flagName=="Flag-hu"){ return LANGCODE.KE_hu;}
		if(flagName=="Flag-id"){ return LANGCODE.KE_id;}
		if(flagName=="Flag-is"){ return LANGCODE.KE_is;}
		if(flagName=="Flag-it"){ return LANGCODE.KE_it;}
		if(flagName=="Flag-ja"){ return LANGCODE.KE_ja;}
		if(flagName=="Flag-ko"){ return LANGCODE.KE_ko;}
		if(flagName=="Flag-lt"){ return LANGCODE.KE_lt;}
		if(flagName=="Flag-lv"){ return LANGCODE.KE_lv;}
		if(flagName=="Flag-mk"){ return LANGCODE.KE_mk;}
		if(flagName=="Flag-ms"){ return LANGCODE.KE_ms;}
		if(flagName=="Flag-mt"){ return LANGCODE.KE_mt;}
		if(flagName=="Flag-nl"){ return LANGCODE.KE_nl;}
		if(flagName=="Flag-no"){ return LANGCODE.KE_no;}
		if(flagName=="Flag-pl"){ return LANGCODE.KE_pl;}
		if(flagName=="Flag-pt"){ return LANGCODE.KE_pt;}
		if(flagName=="Flag-ro"){ return LANGCODE.KE_ro;}
		if(flagName=="Flag-ru"){ return LANGCODE.KE_ru;}
		if(flagName=="Flag-sk"){ return LANGCODE.KE_sk;}
		if(flagName=="Flag-sl"){ return LANGCODE.KE_sl;}
		if(flagName=="Flag-sq"){ return LANGCODE.KE_sq;}
		if(flagName=="Flag-sr"){ return LANGCODE.KE_sr;}
		if(flagName=="Flag-sv"){ return LANGCODE.KE_sv;}
		if(flagName=="Flag-sw"){ return LANGCODE.KE_sw;}
		if(flagName=="Flag-th"){ return LANGCODE.KE_th;}
		if(flagName=="Flag-tr"){ return LANGCODE.KE_tr;}
		if(flagName=="Flag-uk"){ return LANGCODE.KE_uk;}
		if(flagName=="Flag-vi"){ return LANGCODE.KE_vi;}
		if(flagName=="Flag-yi"){ return LANGCODE.KE_yi;}
		if(flagName=="Flag-zh"){ return LANGCODE.KE_zh;}
		
		// Any flag name not listed, including null, is treated as English.
		return LANGCODE.KE_en;
	}

	/// <summary>
	/// Maps a code to its sprite and Localization name. An int cast outside 0 to 48 has no case and
	/// lands in default.
	/// </summary>
	public static string GetFlagByLangCode(LANGCODE lCode)
	{
		switch (lCode) {
		case LANGCODE.KE_af: return "Flag-af"; break;
		case LANGCODE.KE_ar: return "Flag-ar"; break;
		case LANGCODE.KE_be: return "Flag-be"; break;
		case LANGCODE.KE_bg: return "Flag-bg"; break;
		case LANGCODE.KE_ca: return "Flag-ca"; break;
		case LANGCODE.KE_cs: return "Flag-cs"; break;
		case LANGCODE.KE_da: return "Flag-da"; break;
		case LANGCODE.KE_de: return "Flag-de"; break;
		case LANGCODE.KE_el: return "Flag-el"; break;
		case LANGCODE.KE_en: return "Flag-en"; break;
		case LANGCODE.KE_es: return "Flag-es"; break;
		case LANGCODE.KE_et: return "Flag-et"; break;
		case LANGCODE.KE_fa: return "Flag-fa"; break;
		case LANGCODE.KE_fi: return "Flag-fi"; break;
		case LANGCODE.KE_fil: return "Flag-fil"; break;
		case LANGCODE.KE_fr: return "Flag-fr"; break;
		case LANGCODE.KE_ga: return "Flag-ga"; break;
		case LANGCODE.KE_he: return "Flag-he"; break;
		case LANGCODE.KE_hi: return "Flag-hi"; break;
		case LANGCODE.KE_hr: return "Flag-hr"; break;
		case LANGCODE.KE_hu: return "Flag-hu"; break;
		case LANGCODE.KE_id: return "Flag-id"; break;
		case LANGCODE.KE_is: return "Flag-is"; break;
		case LANGCODE.KE_it: return "Flag-it"; break;
		case LANGCODE.KE_ja: return "Flag-ja"; break;
		case LANGCODE.KE_ko: return "Flag-ko"; break;
		case LANGCODE.KE_lt: return "Flag-lt"; break;
		case LANGCODE.KE_lv: return "Flag-lv"; break;
		case LANGCODE.KE_mk: return "Flag-mk"; break;
		case LANGCODE.KE_ms: return "Flag-ms"; break;
		case LANGCODE.KE_mt: return "Flag-mt"; break;
		case LANGCODE.KE_nl: return "Flag-nl"; break;
		case LANGCODE.KE_no: return "Flag-no"; break;
		case LANGCODE.KE_pl: return "Flag-pl"; break;
		case LANGCODE.KE_pt: return "Flag-pt"; break;
		case LANGCODE.KE_ro: return "Flag-ro"; break;
		case LANGCODE.KE_ru: return "Flag-ru"; break;
		case LANGCODE.KE_sk: return "Flag-sk"; break;
		case LANGCODE.KE_sl: return "Flag-sl"; break;
		case LANGCODE.KE_sq: return "Flag-sq"; break;
		case LANGCODE.KE_sr: return "Flag-sr"; break;
		case LANGCODE.KE_sv: return "Flag-sv"; break;
		case LANGCODE.KE_sw: return "Flag-sw"; break;
		case LANGCODE.KE_th: return "Flag-th"; break;
		case LANGCODE.KE_tr: return "Flag-tr"; break;
		case LANGCODE.KE_uk: return "Flag-uk"; break;
		case LANGCODE.KE_vi: return "Flag-vi"; break;
		case LANGCODE.KE_yi: return "Flag-yi"; break;
		case LANGCODE.KE_zh: return "Flag-zh"; break;

		// The break after return can never run; only the return takes effect.
		default: return "Flag-en"; break;
		}
	}

	/// <summary>
	/// Maps Unity's detected device language to a code. No case returns KE_sq, KE_hr, KE_fil,
	/// KE_ga, KE_hi, KE_mk, KE_ms, KE_mt, KE_fa, KE_sw or KE_yi, so those are reached only by the
	/// player's choice.
	/// </summary>
	public static LANGCODE GetLangID()
	{
		switch (Application.systemLanguage) {
		case SystemLanguage.English: return LANGCODE.KE_en; break;
		case SystemLanguage.Afrikaans: return LANGCODE.KE_af; break;
		case SystemLanguage.Arabic: return LANGCODE.KE_ar; break;
		case SystemLanguage.Belarusian: return LANGCODE.KE_be; break;
		case SystemLanguage.Bulgarian: return LANGCODE.KE_bg; break;
		case SystemLanguage.Catalan: return LANGCODE.KE_ca; break;
		case SystemLanguage.Chinese: return LANGCODE.KE_zh; break;
		case SystemLanguage.Czech: return LANGCODE.KE_cs; break;
		case SystemLanguage.Danish: return LANGCODE.KE_da; break;
		case SystemLanguage.Dutch: return LANGCODE.KE_nl; break;
		case SystemLanguage.Estonian: return LANGCODE.KE_et; break;
		case SystemLanguage.Finnish: return LANGCODE.KE_fi; break;
		case SystemLanguage.French: return LANGCODE.KE_fr; break;
		case SystemLanguage.German: return LANGCODE.KE_de; break;
		case SystemLanguage.Greek: return LANGCODE.KE_el; break;
		case SystemLanguage.Hebrew: return LANGCODE.KE_he; break;
		case SystemLanguage.Hungarian: return LANGCODE.KE_hu; break;
		case SystemLanguage.Icelandic: return LANGCODE.KE_is; break;
		case SystemLanguage.Indonesian: return LANGCODE.KE_id; break;
		case SystemLanguage.Italian: return LANGCODE.KE_it; break;
		case SystemLanguage.Japanese: return LANGCODE.KE_ja; break;
		case SystemLanguage.Korean: return LANGCODE.KE_ko; break;
		case SystemLanguage.Latvian: return LANGCODE.KE_lv; break;
		case SystemLanguage.Lithuanian: return LANGCODE.KE_lt; break;
		case SystemLanguage.Norwegian: return LANGCODE.KE_no; break;
		case SystemLanguage.Polish: return LANGCODE.KE_pl; break;
		case SystemLanguage.Portuguese: return LANGCODE.KE_pt; break;
		case SystemLanguage.Romanian: return LANGCODE.KE_ro; break;
		case SystemLanguage.Russian: return LANGCODE.KE_ru; break;
		// SerboCroatian is mapped to the Serbian flag, so KE_hr is never chosen automatically.
		case SystemLanguage.SerboCroatian: return LANGCODE.KE_sr; break;
		case SystemLanguage.Slovak: return LANGCODE.KE_sk; break;
		case SystemLanguage.Slovenian: return LANGCODE.KE_sl; break;
		case SystemLanguage.Spanish: return LANGCODE.KE_es; break;
		case SystemLanguage.Swedish: return LANGCODE.KE_sv; break;
		case SystemLanguage.Thai: return LANGCODE.KE_th; break;
		case SystemLanguage.Turkish: return LANGCODE.KE_tr; break;
		case SystemLanguage.Ukrainian: return LANGCODE.KE_uk; break;
		case SystemLanguage.Vietnamese: return LANGCODE.KE_vi; break;
		// Faroese and Basque have no entry of their own and are given English and French instead.
		case SystemLanguage.Faroese: return LANGCODE.KE_en; break;
		case SystemLanguage.Basque: return LANGCODE.KE_fr; break;
		case SystemLanguage.Unknown: return LANGCODE.KE_en; break;

		// Any SystemLanguage value not listed above, for example a more specific Chinese variant,
		// gets English.
		default: return LANGCODE.KE_en; break;
		}
	}

	/// <summary>
	/// Reports whether GetLangID has an explicit case for the device language. The two switches
	/// must list the same languages; a case added to GetLangID but not here would never be used by
	/// Start.
	/// </summary>
	public static bool IsSystemLanguageDetected()
	{
		switch (Application.systemLanguage) {
			case SystemLanguage.English: return true; break;
			case SystemLanguage.Afrikaans: return true; break;
			case SystemLanguage.Arabic: return true; break;
			case SystemLanguage.Belarusian: return true; break;
			case SystemLanguage.Bulgarian: return true; break;
			case SystemLanguage.Catalan: return true; break;
			case SystemLanguage.Chinese: return true; break;
			case SystemLanguage.Czech: return true; break;
			case SystemLanguage.Danish: return true; break;
			case SystemLanguage.Dutch: return true; break;
			case SystemLanguage.Estonian: return true; break;
			case SystemLanguage.Finnish: return true; break;
			case SystemLanguage.French: return true; break;
			case SystemLanguage.German: return true; break;
			case SystemLanguage.Greek: return true; break;
			case SystemLanguage.Hebrew: return true; break;
			case SystemLanguage.Hungarian: return true; break;
			case SystemLanguage.Icelandic: return true; break;
			case SystemLanguage.Indonesian: return true; break;
			case SystemLanguage.Italian: return true; break;
			case SystemLanguage.Japanese: return true; break;
			case SystemLanguage.Korean: return true; break;
			case SystemLanguage.Latvian: return true; break;
			case SystemLanguage.Lithuanian: return true; break;
			case SystemLanguage.Norwegian: return true; break;
			case SystemLanguage.Polish: return true; break;
			case SystemLanguage.Portuguese: return true; break;
			case SystemLanguage.Romanian: return true; break;
			case SystemLanguage.Russian: return true; break;
			case SystemLanguage.SerboCroatian: return true; break;
			case SystemLanguage.Slovak: return true; break;
			case SystemLanguage.Slovenian: return true; break;
			case SystemLanguage.Spanish: return true; break;
			case SystemLanguage.Swedish: return true; break;
			case SystemLanguage.Thai: return true; break;
			case SystemLanguage.Turkish: return true; break;
			case SystemLanguage.Ukrainian: return true; break;
			case SystemLanguage.Vietnamese: return true; break;
			// Faroese and Basque count as detected, so Start lets GetLangID substitute English and
			// French for them.
			case SystemLanguage.Faroese: return true; break;
			case SystemLanguage.Basque: return true; break;
			// Unknown is listed but still false, so Start takes its English fallback branch rather
			// than GetLangID.
			case SystemLanguage.Unknown: return false; break;
				
			default: return false; break;
		}
	}

}
