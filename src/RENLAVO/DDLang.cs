/*
 * Chooses a display language and looks up localized strings from a Resources asset named DDLang,
 * read as INI. Every public method first calls Init, which runs its body only on the first call.
 * Init reads the default language from DEFAULT's default key, language-to-language fallbacks from
 * [redirect], and strings from [strings] keys of the form language.key, then calls
 * SetLangType(auto). SetLangType resolves the requested language into sLangTypeReal and caches the
 * default language's table. GetString searches the resolved language first, then follows
 * redirects, then falls back to that default table.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
public class DDLang
{
    /// <summary>
    /// Used when auto matches none of the listed system languages; its table is also GetString's
    /// last fallback.
    /// </summary>
    static private LangType sLangTypeDefault = LangType.unset;
    /// <summary>
    /// Fallback map from [redirect]: a language with no string for a key is redirected to the
    /// language it maps to.
    /// </summary>
    static private Dictionary<LangType, LangType> sDictTypeMapType = new Dictionary<LangType, LangType>();

    /// <summary>
    /// Language as requested, which may be auto; sLangTypeReal is what auto resolved to and what
    /// lookups use.
    /// </summary>
    static LangType sLangTypeNotReal = LangType.unset;
    static LangType sLangTypeReal = LangType.unset;
    /// <summary>
    /// Per-language string tables built from the [strings] section.
    /// </summary>
    static private Dictionary<LangType, Dictionary<string, string>> sDictStrings = new Dictionary<LangType, Dictionary<string, string>>();
    /// <summary>
    /// Table for sLangTypeDefault, refreshed by each SetLangType call; null when that language has
    /// no strings.
    /// </summary>
    static Dictionary<string, string> sDictDefaultStrings = null;


    static bool _sIsInited = false;
    static bool sChecked = false;
    
	public enum LangType
	{
		unset = 0,
        auto = 1,
        cn = 2,
        tw = 3,
        en = 4,
        fr = 5,
        de = 6,
        ru = 7,
        es = 8,
        pt = 9,
        it = 10,
        ar = 11,
        tr = 12,
        ko = 13,
        ja = 14,
        vi = 15,
        id = 16,
        th = 17,
	}

    static void Init()
    {
        if (_sIsInited)
        { return; }
        // Set before loading, so the SetLangType call at the end, which calls Init again, returns
        // at once, and a missing asset is not retried on later calls.
        _sIsInited = true;

        TextAsset textAsset = DDResourcesDD.Load<TextAsset>("DDLang");

        if (textAsset == null)
        { return; }

        DDIni wDDIni = new DDIni();
        wDDIni.OpenFromString(textAsset.text);

        string wDefaultLanguage = wDDIni.GetStringWithSection("DEFAULT", "default", string.Empty);

        sLangTypeDefault = DDEnum.EnumFromString<LangType>(wDefaultLanguage);

        if (wDDIni.Sections.ContainsKey("redirect"))
        {
            foreach (var item in wDDIni.Sections["redirect"])
            {
                LangType key = DDEnum.EnumFromString<LangType>(item.Key);
                LangType value = DDEnum.EnumFromString<LangType>(item.Value);
                sDictTypeMapType[key] = value;
            }
        }

        if (wDDIni.Sections.ContainsKey("strings"))
        {
            foreach (var item in wDDIni.Sections["strings"])
            {
                // Splits at the first dot only. en.title gives language en and key title, and
                // en.menu.start gives key menu.start. Keys with no dot are skipped.
                var di = item.Key.IndexOf(".");
                if (di < 0) { continue; }
                string key_0 = item.Key.Substring(0, di);
                string key_1 = item.Key.Substring(di + 1);

                var str = item.Value;
                var type = DDEnum.EnumFromString<LangType>(key_0);

                Dictionary<string, string> dict;
                if (!sDictStrings.TryGetValue(type, out dict))
                { dict = new Dictionary<string, string>(); sDictStrings.Add(type, dict); }
                dict.Add(key_1, str);
            }
        }

        if (sDictStrings.ContainsKey(sLangTypeDefault))
        {
            var j = sDictStrings[sLangTypeDefault];
			foreach (var item in sDictStrings)
            {
				var tOtherType = item.Key;
				if(tOtherType == sLangTypeDefault){
					continue;
				}
                var tOtherDict = item.Value;
                foreach (var item_other in tOtherDict)
                {
                }
            }
        }

        foreach (var item in sDictTypeMapType)
        {
            HashSet<LangType> tHashMap = new HashSet<LangType>();

            tHashMap.Add(item.Key);
            tHashMap.Add(item.Value);

            LangType tIt = item.Value;
            while (sDictTypeMapType.ContainsKey(tIt))
            {
                var tValue = sDictTypeMapType[tIt];
                if (tHashMap.Contains(tValue))
                { break; }
                else
                {
                    tHashMap.Add(tValue);
                }
                tIt = tValue;
            }
        }

		// Starts in auto mode, following the device's system language.
		SetLangType(LangType.auto);

    }

    public static void CheckValid是否初始化成功()
    {
        if (DDLang.sChecked)
        { return; }
    }

    public static void SetLangType(LangType aLangType)
    {
        Init();
        sLangTypeNotReal = aLangType;
        // Any value other than auto, including unset, is used as it is.
        if (aLangType != LangType.auto){
            sLangTypeReal = aLangType;
        }else {
            // Chinese and ChineseSimplified both map to cn; system languages not listed here fall
            // back to sLangTypeDefault.
            var tAppLang = GetApplicationSystemLanguage();
			if (tAppLang == SystemLanguage.Chinese 
				|| tAppLang == SystemLanguage.ChineseSimplified) {
				sLangTypeReal = LangType.cn;
			} else if (tAppLang == SystemLanguage.ChineseTraditional) {
				sLangTypeReal = LangType.tw;
			} else if (tAppLang == SystemLanguage.English) {
				sLangTypeReal = LangType.en;
			} else if (tAppLang == SystemLanguage.French) {
				sLangTypeReal = LangType.fr;
			} else if (tAppLang == SystemLanguage.German) {
				sLangTypeReal = LangType.de;
			} else if (tAppLang == SystemLanguage.Russian) {
				sLangTypeReal = LangType.ru;
			} else if (tAppLang == SystemLanguage.Spanish) {
				sLangTypeReal = LangType.es;
			} else if (tAppLang == SystemLanguage.Portuguese) {
				sLangTypeReal = LangType.pt;
			} else if (tAppLang == SystemLanguage.Italian) {
				sLangTypeReal = LangType.it;
			} else if (tAppLang == SystemLanguage.Arabic) {
				sLangTypeReal = LangType.ar;
			} else if (tAppLang == SystemLanguage.Turkish) {
				sLangTypeReal = LangType.tr;
			} else if (tAppLang == SystemLanguage.Korean) {
				sLangTypeReal = LangType.ko;
			} else if (tAppLang == SystemLanguage.Japanese) {
				sLangTypeReal = LangType.ja;
			} else if (tAppLang == SystemLanguage.Vietnamese) {
				sLangTypeReal = LangType.vi;
			} else if (tAppLang == SystemLanguage.Indonesian) {
				sLangTypeReal = LangType.id;
			} else if (tAppLang == SystemLanguage.Thai) {
				sLangTypeReal = LangType.th;
			} else {
                sLangTypeReal = sLangTypeDefault;
            }
        }
        
        sDictDefaultStrings = null;
        // Fetches the default language's table, not the current language's; HasString and the last
        // step of GetString use it.
        sDictStrings.TryGetValue(sLangTypeDefault, out sDictDefaultStrings);
    }

    public static LangType GetLangType()
    {
        Init();
        return sLangTypeNotReal;
    }

    public static LangType GetLangTypeReal()
    {
        Init();
        return sLangTypeReal;
    }

    public static SystemLanguage GetApplicationSystemLanguage()
    {
        Init();
        return Application.systemLanguage;
    }

    public static bool IsCN()
    {
        Init();
        return sLangTypeReal == LangType.cn;
    }
    public static bool IsTW()
    {
        Init();
        return sLangTypeReal == LangType.tw;
    }

    public static bool IsCN_OR_TW()
    {
        Init();
        return sLangTypeReal == LangType.tw || sLangTypeReal == LangType.cn;
    }

    /// <summary>
    /// 当前语言如果是默认语言中是否存在
    /// </summary>
    public static bool HasString(string key)
    {
        Init();
        CheckValid是否初始化成功();
        // Checks only the default language's table, so a key present only in the current language
        // reports false.
        if (sDictDefaultStrings != null)
        {
            return sDictDefaultStrings.ContainsKey(key);
        }
        return false;
        
    }

    public static string GetString(string key)
    {
        Init();
        CheckValid是否初始化成功();
        var tType = sLangTypeReal;
        // Allows at most Count redirects (Count+1 lookups), so a cycle in [redirect] such as tw=cn
        // with cn=tw still ends. Example: with tw=cn and the current language tw, a key missing
        // from tw is looked up in cn; if cn has no redirect, the loop stops.
        for (int i = 0; i <= sDictTypeMapType.Count; i++)
        {
            Dictionary<string, string> dictRes;
            string val;
            if (sDictStrings.TryGetValue(tType, out dictRes) && dictRes.TryGetValue(key, out val))
            {
                return val;
            }
            LangType type;
            if (sDictTypeMapType.TryGetValue(tType, out type))
            {
                tType = type;
            }
            else
            {
                break;
            }
        }
        string val_default;
        // The last fallback is the default language's table; a key found nowhere returns the
        // marker text below instead of null.
        if ((sDictDefaultStrings != null) && sDictDefaultStrings.TryGetValue(key, out val_default))
        { return val_default; }
        return "!NOT FOUND!";
    }
}
}
