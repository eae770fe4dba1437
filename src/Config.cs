using UnityEngine;

/// <summary>
/// Kept by WEntry as WEntry.instance.config: the language the texts are shown in, and the text
/// sheet ids the panels read by name.
/// </summary>
public class Config
{
    public SystemLanguage currentLanguage = SystemLanguage.English;

    public static class languageType
    {
        public const int play = LanguageDefine.Langauge_ID_1;
        public const int coming_soon = LanguageDefine.Langauge_ID_2;
        public const int fps = LanguageDefine.Langauge_ID_3;
        public const int next = LanguageDefine.Langauge_ID_5;
        public const int rewards = LanguageDefine.Langauge_ID_8;
        public const int reward_text = LanguageDefine.Langauge_ID_8;
        public const int ok = LanguageDefine.Langauge_ID_22;
        public const int getknowledge = LanguageDefine.Langauge_ID_23;
    }
}
