/*
 * Turns text assets loaded through the pool into sheet objects. On each first load it looks in its
 * own assembly for a type whose name matches the asset's name, ignoring case, and whose direct
 * base is WSheetData<Row>. It creates that type and fills its rows list with one Row per non-empty
 * line after the header. Header cells name Row fields, and each cell is converted by a reader
 * method on the sheet chosen by the field's type. GetSheet then returns the filled sheet by its
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 配置表格缓冲区：表格是制表符分隔的文本，首行是行数据的字段名。
/// </summary>
public class WSheetDataPool : WObjectPool
{
    /// <summary>
    /// Maps a field type to the name of a reader method looked up on the sheet type; a Row field of
    /// any other type makes the lookup throw once a non-empty cell for it is parsed.
    /// </summary>
    private static readonly Dictionary<Type, string> _readers = new Dictionary<Type, string>
    {
        { typeof(int), "GetInt32" },
        { typeof(float), "GetFloat" },
        { typeof(byte), "GetByte" },
        { typeof(string), "GetString" },
        { typeof(bool), "GetBoolean" },
        { typeof(List<string>), "GetStringList" },
        { typeof(List<int>), "GetIntList" },
        { typeof(List<float>), "GetFloatList" },
        { typeof(List<byte>), "GetByteList" },
    };

    private Dictionary<Type, ScriptableObject> _sheets = new Dictionary<Type, ScriptableObject>();

    public T GetSheet<T>() where T : ScriptableObject
    {
        ScriptableObject sheet;
        // Gives null when no sheet of that type has been loaded yet.
        _sheets.TryGetValue(typeof(T), out sheet);
        return (T) sheet;
    }

    public T GetSheet<T>(string name) where T : ScriptableObject
    {
        return GetSheet<T>();
    }

    protected override void OnAssetLoadBack(string interim, Object asset)
    {
        base.OnAssetLoadBack(interim, asset);

        Type sheetType = null;
        foreach (Type t in typeof(WSheetDataPool).Assembly.GetTypes())
        {
            // There is no break, so when several types match, the last one found wins; with none,
            // sheetType stays null and the next line throws.
            if (string.Equals(t.Name, asset.name, StringComparison.OrdinalIgnoreCase) && t.BaseType != null
                && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(WSheetData<>))
                sheetType = t;
        }
        // The Row type is the single generic argument of the sheet's base type.
        Type rowType = sheetType.BaseType.GetGenericArguments()[0];
        ScriptableObject sheet = ScriptableObject.CreateInstance(sheetType);
        // Rows are added to whatever list the sheet's public rows property returns, so that list
        // must exist as soon as the sheet is created.
        IList rows = (IList) sheetType.GetProperty("rows").GetValue(sheet);

        // Removing "\r" first makes CRLF and LF files split the same way: "a\tb\r\n1\t2" gives the
        // lines "a\tb" and "1\t2".
        string[] lines = ((TextAsset) asset).text.Replace("\r", "").Split('\n');
        string[] names = lines[0].Split('\t');
        for (int i = 1; i < lines.Length; i++)
        {
            // Blank lines, such as the one after a trailing newline, produce no row.
            if (lines[i].Length == 0)
                continue;
            string[] cells = lines[i].Split('\t');
            object row = Activator.CreateInstance(rowType);
            // Stops at the shorter of header and line, so a line with fewer cells leaves its
            // remaining fields at their defaults.
            for (int k = 0; k < names.Length && k < cells.Length; k++)
            {
                // Header names are trimmed and matched to public instance fields ignoring case; a
                // column with no such field is skipped, and so is an empty cell.
                FieldInfo field = rowType.GetField(names[k].Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (field == null || cells[k].Length == 0)
                    continue;
                MethodInfo reader = sheetType.GetMethod(_readers[field.FieldType]);
                // Each reader is called on the sheet with the cell text, "," and null as its three
                // arguments.
                field.SetValue(row, reader.Invoke(sheet, new object[] { cells[k], ",", null }));
            }
            rows.Add(row);
        }
        // Keyed by sheet type, so loading another asset that maps to the same type replaces the
        // earlier sheet.
        _sheets[sheetType] = sheet;
    }
}
