/*
 * Stores the rows of one data sheet in a serialized list on a ScriptableObject and builds a
 * key-to-row dictionary from them on the first lookup. GetRowData reads through that dictionary.
 * CopyDataFromOther swaps in another sheet's rows and clears the cache, so the next lookup
 * rebuilds it. The converter methods turn raw cell values into bytes, numbers, strings, flags,
 * vectors, colours and flat or nested lists, and a scalar cell that can't be converted gives a
 * default value instead of an exception. The Base*List classes wrap lists so that nested lists can
 * be serialized.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using FenvaNix;

[Serializable]
public class WRowData
{
    /// <summary>
    /// Lookup key for the row; each key should appear once per sheet, because a repeat is logged
    /// and skipped when the dictionary is built.
    /// </summary>
    public int key;
    /// <summary>
    /// Treats null, empty and "0" as no value, the same convention that GetBoolean, GetVector2,
    /// GetVector3 and GetColor use.
    /// </summary>
    public static bool isValidString(string str)
    {
        return !string.IsNullOrEmpty(str) && !str.Equals("0");
    }

}

public abstract class WSheetData<T> : ScriptableObject where T : WRowData, new()
{
    /// <summary>
    /// A cache only, not serialized: it starts empty after load and key2RowDataDict fills it from
    /// _rows.
    /// </summary>
    Dictionary<int, T> _key2RowDataDict = new Dictionary<int, T>();
    [SerializeField]
    List<T> _rows = new List<T>();

    public Dictionary<int, T> key2RowDataDict
    {
        get
        {
            // The dictionary is built only while it is empty, so rows added to _rows after the
            // first build are not seen until the cache is cleared. With no rows, the loop reruns
            // on each access and returns an empty dictionary.
            if (_key2RowDataDict.Count == 0)
            {
                for (int i = 0, max = _rows.Count; i < max; i++)
                {
                    // On a duplicate key the first row keeps the slot; with keys 5 and 5, the
                    // first row is kept and the second is logged.
                    if (_key2RowDataDict.ContainsKey(_rows[i].key))
                    {
                        Debug.LogError(GetType() + ",数据表包含重复ID项目,ID " + _rows[i].key);
                    }
                    else
                    {
                        _key2RowDataDict.Add(_rows[i].key, _rows[i]);
                    }
                }
            }
            return _key2RowDataDict;
        }
    }

    //用于动态模式赋值
    public void CopyDataFromOther(WSheetData<T> holder)
    {
        // Clearing first forces the next lookup to rebuild from the new rows. Afterwards both
        // sheets reference the same List object, so changes made through either one show in both.
        _key2RowDataDict.Clear();
        _rows = holder.rows;
    }

    public List<T> rows {
        get { return _rows; }
    }

    /// <summary>
    /// Returns null when the key is missing; key 0 is looked up like any other key, but a miss on
    /// it gives no warning.
    /// </summary>
    public T GetRowData(uint key)
    {
        T data = null;
        key2RowDataDict.TryGetValue((int)key, out data);
        if (null == data)
        {
            if (key != 0)
                Debug.LogWarning("can't fing id:" + key + " in staticdata:" + GetType().ToString());
        }
        return data;
    }

    public T GetRowData(int key)
    {
        T data = null;
        key2RowDataDict.TryGetValue(key, out data);
        if (null == data)
        {
            if (key != 0)
                Debug.LogWarning("can't fing id:" + key + " in staticdata:" + GetType().ToString());
        }
        return data;
    }

    #region 强转

    /// <summary>
    /// Any conversion failure, such as "abc" or the out-of-range "300", is swallowed and yields 0.
    /// </summary>
    public virtual byte GetByte(object s, string separator1 = null, string separator2 = null)
    {
        try
        {
            return Convert.ToByte(s);
        }
        catch
        {
        }
        return 0;
    }
    public virtual float GetFloat(object s, string separator1 = null, string separator2 = null)
    {
        try
        {
            // The invariant culture means "1.5" always parses with a dot as the decimal point,
            // whatever the device locale.
            return Convert.ToSingle(s, CultureInfo.InvariantCulture);
        }
        catch
        {
        }
        return 0;
    }
    public virtual int GetInt32(object s, string separator1 = null, string separator2 = null)
    {
        try
        {
            // Unlike GetFloat, this conversion uses the current culture.
            return Convert.ToInt32(s);
        }
        catch
        {

        }
        return 0;
    }

    public virtual string GetString(object s, string separator1 = null, string separator2 = null)
    {
        try
        {
            return Convert.ToString(s);
        }
        catch
        {

        }
        return string.Empty;
    }

    public virtual bool GetBoolean(object s, string separator1 = null, string separator2 = null)
    {
        try
        {
            var stringValue = Convert.ToString(s);
            // Only null, empty and "0" give false; any other text, such as "1" or "yes", gives
            // true.
            if (string.IsNullOrEmpty(stringValue) || stringValue == "0")
            {
                return false;
            }
            return true;
        }
        catch
        {

        }
        return false;
    }

    public virtual Vector2 GetVector2(object arg, string separator1 = null, string separator2 = null)
    {
        var content = Convert.ToString(arg);
        if (string.IsNullOrEmpty(content) || content.Equals("0"))
        {
            // Vector3.zero converts implicitly to Vector2.zero here.
            return Vector3.zero;
        }
        // Each character of separator1 is its own delimiter, and separator1 must be non-null once
        // content is non-empty. Exactly two parts are needed: "1.5,2" with "," gives (1.5, 2),
        // while "1,2,3" gives zero.
        var split_1 = content.Split(separator1.ToCharArray());
        if (split_1.Length != 2)
        {
            return Vector3.zero;
        }
        var float1 = GetFloat(split_1[0]);
        var float2 = GetFloat(split_1[1]);
        return new Vector2(float1, float2);
    }
    public virtual Vector3 GetVector3(object arg, string separator1 = null, string separator2 = null)
    {
        var content = Convert.ToString(arg);
        if (string.IsNullOrEmpty(content) || content.Equals("0"))
        {
            return Vector3.zero;
        }
        // Needs exactly three parts; a part that fails to parse becomes 0 through GetFloat instead
        // of rejecting the vector.
        var split_1 = content.Split(separator1.ToCharArray());
        if (split_1.Length != 3)
        {
            return Vector3.zero;
        }
        var float1 = GetFloat(split_1[0]);
        var float2 = GetFloat(split_1[1]);
        var float3 = GetFloat(split_1[2]);
        return new Vector3(float1, float2, float3);
    }

    public virtual Color GetColor(object arg, string separator1 = null, string separator2 = null)
    {
        Color color = Color.white;
        var content = Convert.ToString(arg);
        if (string.IsNullOrEmpty(content) || content.Equals("0"))
        {
            return Color.white;
        }
        var split_1 = content.Split(separator1.ToCharArray());
        if (split_1.Length != 3)
        {
            return color;
        }
        // Channels are 0–255 values scaled to 0–1, while alpha stays 1 from Color.white, so
        // "255,128,0" gives about (1, 0.502, 0, 1). Empty input, "0" and a wrong part count give
        // white.
        color.r = GetFloat(split_1[0]) / 255.0f;
        color.g = GetFloat(split_1[1]) / 255.0f;
        color.b = GetFloat(split_1[2]) / 255.0f;
        return color;
    }
    #endregion

    #region 列表值
    public virtual List<byte> GetByteList(object arg, string separator1 = null, string separator2 = null)
    {
        List<byte> list = new List<byte>();
        string str_con = Convert.ToString(arg);
        // Convert.ToString turns a null cell into an empty string, which splits to one empty entry
        // and so yields an empty list.
        string[] str_con_res = str_con.Split(separator1.ToCharArray());
        for (int i = 0, max = str_con_res.Length; i < max; i++)
        {
            // Empty entries are skipped, but unparseable ones are kept as 0: "1,,2" gives [1, 2]
            // and "1,a" gives [1, 0].
            if (string.IsNullOrEmpty(str_con_res[i]))
            {
                continue;
            }
            list.Add(GetByte(str_con_res[i]));
        }
        return list;
    }
    public virtual List<int> GetIntList(object arg, string separator1 = null, string separator2 = null)
    {
        List<int> list = new List<int>();
        string str_con = Convert.ToString(arg);
        string[] str_con_res = str_con.Split(separator1.ToCharArray());
        for (int i = 0, max = str_con_res.Length; i < max; i++)
        {
            if (string.IsNullOrEmpty(str_con_res[i]))
            {
                continue;
            }
            list.Add(GetInt32(str_con_res[i]));
        }
        return list;
    }
    public virtual List<float> GetFloatList(object arg, string separator1 = null, string separator2 = null)
    {
        List<float> list = new List<float>();
        string str_con = Convert.ToString(arg);
        string[] str_con_res = str_con.Split(separator1.ToCharArray());
        for (int i = 0, max = str_con_res.Length; i < max; i++)
        {
            if (string.IsNullOrEmpty(str_con_res[i]))
            {
                continue;
            }
            list.Add(GetFloat(str_con_res[i]));
        }
        return list;
    }
    public virtual List<string> GetStringList(object arg, string separator1 = null, string separator2 = null)
    {
        List<string> list = new List<string>();
        string str_con = Convert.ToString(arg);
        // There is no empty-entry filter here: "a,,b" gives ["a", "", "b"], and an empty cell
        // gives one empty string.
        string[] str_con_res = str_con.Split(separator1.ToCharArray());
        for (int i = 0, max = str_con_res.Length; i < max; i++)
        {
            list.Add(str_con_res[i]);
        }
        return list;
    }
    public List<BaseByteList> GetByteListList(object arg, string separator1 = null, string separator2 = null)
    {
        List<BaseByteList> list_all = new List<BaseByteList>();
        string str_con = Convert.ToString(arg);
        string[] str_con_res = str_con.Split(separator1.ToCharArray());
        // Every outer piece produces an inner list, even an empty one: "1_2;;3" with ";" and "_"
        // gives [[1,2], [], [3]].
        for (int j = 0; j < str_con_res.Length; j++)
        {
            string str_s = str_con_res[j];
            string[] str_s_res = str_s.Split(separator2.ToCharArray());
            var base_list = new BaseByteList();
            base_list.list = new List<byte>();
            for (int i = 0, max = str_s_res.Length; i < max; i++)
            {
                if (string.IsNullOrEmpty(str_s_res[i]))
                {
                    continue;
                }
                base_list.list.Add(GetByte(str_s_res[i]));
            }
            list_all.Add(base_list);
        }
        return list_all;
    }
    public virtual List<BaseIntList> GetIntListList(object arg, string separator1 = null, string separator2 = null)
    {
        List<BaseIntList> list_all = new List<BaseIntList>();
        string str_con = Convert.ToString(arg);
        string[] str_con_res = str_con.Split(separator1.ToCharArray());
        for (int j = 0; j < str_con_res.Length; j++)
        {
            string str_s = str_con_res[j];
            string[] str_s_res = str_s.Split(separator2.ToCharArray());
            var base_list = new BaseIntList();
            base_list.list = new List<int>();
            for (int i = 0, max = str_s_res.Length; i < max; i++)
            {
                if (string.IsNullOrEmpty(str_s_res[i]))
                {
                    continue;
                }
                base_list.list.Add(GetInt32(str_s_res[i]));
            }
            list_all.Add(base_list);
        }
        return list_all;
    }
    public virtual List<BaseStringList> GetStringListList(object arg, string separator1 = null, string separator2 = null)
    {
        List<BaseStringList> list_all = new List<BaseStringList>();
        string str_con = Convert.ToString(arg);
        string[] str_con_res = str_con.Split(separator1.ToCharArray());
        for (int j = 0; j < str_con_res.Length; j++)
        {
            string str_s = str_con_res[j];
            string[] str_s_res = str_s.Split(separator2.ToCharArray());
            var base_list = new BaseStringList();
            base_list.list = new List<string>();
            for (int i = 0, max = str_s_res.Length; i < max; i++)
            {
                if (string.IsNullOrEmpty(str_s_res[i]))
                {
                    continue;
                }
                base_list.list.Add(GetString(str_s_res[i]));
            }
            list_all.Add(base_list);
        }
        return list_all;
    }
    public virtual List<BaseFloatList> GetFloatListList(object arg, string separator1 = null, string separator2 = null)
    {
        List<BaseFloatList> list_all = new List<BaseFloatList>();
        string str_con = Convert.ToString(arg);
        string[] str_con_res = str_con.Split(separator1.ToCharArray());
        for (int j = 0; j < str_con_res.Length; j++)
        {
            string str_s = str_con_res[j];
            string[] str_s_res = str_s.Split(separator2.ToCharArray());
            var base_list = new BaseFloatList();
            base_list.list = new List<float>();
            for (int i = 0, max = str_s_res.Length; i < max; i++)
            {
                if (string.IsNullOrEmpty(str_s_res[i]))
                {
                    continue;
                }
                base_list.list.Add(GetFloat(str_s_res[i]));
            }
            list_all.Add(base_list);
        }
        return list_all;
    }
    #endregion

}

#region 列表定义
/// <summary>
/// Unity's serializer can't store a list of lists directly, so each inner list is wrapped in a
/// [Serializable] class like this one.
/// </summary>
[Serializable]
public class BaseStringList
{
    public List<string> list;

}
[Serializable]
public class BaseIntList
{
    public List<int> list;
}
[Serializable]
public class BaseFloatList
{
    public List<float> list;
}
[Serializable]
public class BaseByteList
{
    public List<byte> list;
}
/// <summary>
/// Adds one more wrapping level, a list of wrapped lists.
/// </summary>
[Serializable]
public class BaseStringListList
{
    public List<BaseStringList> list;
}
[Serializable]
public class BaseIntListList
{
    public List<BaseIntList> list;
}
[Serializable]
public class BaseFloatListList
{
    public List<BaseFloatList> list;
}
#endregion
