/*
 * Static helpers that pick a text by language from the text sheet, give the asset folder prefix,
 * and copy a sequence into a new list.
 */
using System.Collections.Generic;
using UnityEngine;

public static class WTools
{
    /// <summary>
    /// 按当前语言取文本表中的文本。
    /// </summary>
    public static string GetLanguageText(int id)
    {
        // Uses the language in WEntry's config.
        return GetLanguageText(id, WEntry.instance.config.currentLanguage);
    }

    public static string GetLanguageText(int id, SystemLanguage language)
    {
        // Needs the text sheet loaded, because GetSheet returns null until then.
        TextRowData row = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<TextSheetData>().GetRowData(id);
        // Any of the three Chinese values gets the chinese column; every other language gets
        // english.
        if (language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified || language == SystemLanguage.ChineseTraditional)
            return row.chinese;
        return row.english;
    }

    /// <summary>
    /// 资源项目在StreamingAssets下的目录。
    /// </summary>
    public static string GetAssetPathPrefix(EResourcesProject project)
    {
        return WDefine.project_resources_bundle_folder_name;
    }

    public static List<T> ToDynList<T>(IEnumerable<T> source)
    {
        return new List<T>(source);
    }
}
