/*
 * Unit tests that run without spawning the game: protobuf round trips, a tree width solver, the
 * stored video cooldown time, version comparison, and the sheet readers with row lookup. Two of
 * the tests switch CultureInfo.CurrentCulture and restore it in finally, so the thread's culture
 * is back for later tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Pprotocol;
using ProtoBuf;
using Protocol;
using UnityEngine;
using Xunit;

public class StandAloneTests
{
    static T RoundTrip<T>(T msg)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, msg);
            // Rewinds to the start; otherwise Deserialize would begin at the end of the stream and
            // find no data.
            ms.Position = 0;
            return Serializer.Deserialize<T>(ms);
        }
    }

    [Fact]
    public void MessagesSurviveAProtobufRoundTrip()
    {
        Assert.Equal(42, RoundTrip(new SampleMsg { msg_id = 42 }).msg_id);
        Assert.Equal(7, RoundTrip(new EmptyMsg { holder = 7 }).holder);
    }

    [Fact]
    public void WidthOfBinaryTreeIsTheFullCountAtTheDeepestLevel()
    {
        TreeNode root = new TreeNode(1) { left = new TreeNode(2) { left = new TreeNode(4) }, right = new TreeNode(3) };
        Solution solution = new Solution();
        // Depth 2 is the deepest level here and has room for four nodes, which is the width
        // expected.
        Assert.Equal(4, solution.WidthOfBinaryTree(root));
        // A second call counts afresh, and the tree's values stay as they were.
        Assert.Equal(4, solution.WidthOfBinaryTree(root));
        Assert.Equal(1, root.val);
        // A single node gives 1 and a null root gives 0.
        Assert.Equal(1, new Solution().WidthOfBinaryTree(new TreeNode(1)));
        Assert.Equal(0, new Solution().WidthOfBinaryTree(null));
    }

    [Fact]
    public void TheVideoCooldownReadsBackAfterThePhonesLanguageChanged()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            // Written under en-US and read under de-DE; the read is expected to come back 30
            // minutes after the written time.
            Prefs.WatchADTimeUTC = new DateTime(2026, 12, 13, 20, 0, 0);
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            Assert.Equal(new DateTime(2026, 12, 13, 20, 30, 0), Prefs.WatchADTimeUTC);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    static AssetsVersionInfo Version(string code)
    {
        // CreateInstance with a Type returns a ScriptableObject, hence the cast.
        AssetsVersionInfo v = (AssetsVersionInfo)ScriptableObject.CreateInstance(typeof(AssetsVersionInfo));
        v.supportMinVersionCode = code;
        return v;
    }

    [Fact]
    public void VersionsCompareByTheirFirstUnequalPart()
    {
        // 10 against 9 in the second part decides, even though "1.10.0" sorts before "1.9.5" as
        // text.
        Assert.True(Version("1.10.0") > Version("1.9.5"));
        Assert.False(Version("1.10.0") < Version("1.9.5"));
        Assert.True(Version("0.2.0") < Version("1.0.0"));
        // Equal versions are neither greater nor smaller.
        Assert.False(Version("1.2.3") > Version("1.2.3"));
        Assert.False(Version("1.2.3") < Version("1.2.3"));
        Assert.False(Version("2.0") > Version("1.0.0"));
        Assert.False(Version("2.0") < Version("3.0.0"));
    }

    [Fact]
    public void SheetReadersAndRowLookup()
    {
        LevelSheetData sheet = (LevelSheetData)ScriptableObject.CreateInstance(typeof(LevelSheetData));
        Assert.Equal(12, sheet.GetInt32("12"));
        // Text that cannot be parsed reads as 0.
        Assert.Equal(0, sheet.GetInt32("x"));
        Assert.Equal(1.5f, sheet.GetFloat("1.5"));
        Assert.False(sheet.GetBoolean("0"));
        Assert.True(sheet.GetBoolean("false"));
        Assert.Equal(new Vector2(1.5f, 2), sheet.GetVector2("1.5,2", ","));
        // A string with three parts is not a Vector2 and reads as zero.
        Assert.Equal(Vector2.zero, sheet.GetVector2("1,2,3", ","));
        Assert.Equal(new List<int> { 3, 4 }, sheet.GetIntList("3,4", ","));
        // A phone set to a comma-decimal language reads the sheets' dotted decimals the same.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // try/finally restores the culture even when the assertion fails.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Equal(1.5f, sheet.GetFloat("1.5"));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        sheet.rows.Add(new LevelRowData { key = 10001, title = "first" });
        sheet.rows.Add(new LevelRowData { key = 10001, title = "second" });
        // With a duplicated key the first added row is returned, and an unknown key gives null.
        Assert.Equal("first", sheet.GetRowData(10001).title);
        Assert.Null(sheet.GetRowData(10002u));
    }
}
