/*
 * Holds a minimum supported version string on a ScriptableObject asset and gives it > and <
 * operators that compare dotted numeric versions segment by segment. Both operators have the same
 * shape. They reject null assets, empty strings and strings with differing segment counts, then
 * parse each segment as an int and decide at the first unequal pair. Every failure path logs and
 * returns false, so a false from one operator does not mean the other one holds.
 */
using UnityEngine;
using System;

public class AssetsVersionInfo : ScriptableObject
{
    /// <summary>
    /// Dot-separated integers such as "1.2.10"; a comparison needs both sides to have the same
    /// number of segments.
    /// </summary>
    public string supportMinVersionCode = "0.0.0";      //支持最低版本

    /// <summary>
    /// 版本比较  ,base exceed rightHandSide return true
    /// </summary>
    public static bool operator >(AssetsVersionInfo leftHandSide,
        AssetsVersionInfo rightHandSide)
    {
        // The cast makes the check use Unity's Object equality, under which a destroyed asset also
        // counts as null.
        if ((UnityEngine.Object)leftHandSide == null || (UnityEngine.Object)rightHandSide == null)
        {
            return false;
        }
        if (string.IsNullOrEmpty(leftHandSide.supportMinVersionCode) || string.IsNullOrEmpty(rightHandSide.supportMinVersionCode))
        {
            UnityEngine.Debug.LogError(leftHandSide.supportMinVersionCode + " > " + rightHandSide.supportMinVersionCode + " 判断失败,不符合规则的版本号字符!");
            Console.WriteLine(leftHandSide.supportMinVersionCode + " > " + rightHandSide.supportMinVersionCode + " 判断失败,不符合规则的版本号字符!");
            return false;
        }
        string[] lv_arr = leftHandSide.supportMinVersionCode.Split('.');
        string[] rv_arr = rightHandSide.supportMinVersionCode.Split('.');
        // Segment counts must match, so "1.2" against "1.2.0" is refused and gives false under
        // both operators.
        if (lv_arr.Length != rv_arr.Length)
        {
            UnityEngine.Debug.LogError(leftHandSide.supportMinVersionCode + " > " + rightHandSide.supportMinVersionCode + " 判断失败,版本号字符长度不等!");
            Console.WriteLine(leftHandSide.supportMinVersionCode + " > " + rightHandSide.supportMinVersionCode + " 判断失败,版本号字符长度不等!");
            return false;
        }
        // Starts true and is cleared at the first differing segment, which returns at once.
        bool never_equal = true;//永远不相等
        try
        {
            int l = 0, r = 0;
            for (int i = 0; i < lv_arr.Length; i++)
            {
                // Segments compare as numbers, not as text: "1.2.10" > "1.2.9" reaches 10 against
                // 9 in the third segment and returns true. A non-numeric or out-of-range segment
                // makes int.Parse throw and lands in the catch.
                l = int.Parse(lv_arr[i]);
                r = int.Parse(rv_arr[i]);
                if (l != r)
                {
                    never_equal = false;
                    if (l < r)
                    {
                        return false;
                    }
                    return true;
                }
            }

            // Reached only when every segment matched, so equal versions give false.
            if (never_equal)
            {
                return false;
            }
            return true;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(leftHandSide.supportMinVersionCode + " > " + rightHandSide.supportMinVersionCode + " 判断失败,不符合规则的版本号字符!");
            Console.WriteLine(leftHandSide.supportMinVersionCode + " > " + rightHandSide.supportMinVersionCode + " 判断失败,不符合规则的版本号字符!");
            return false;
        }

    }

    /// <summary>
    /// Mirrors operator &gt;, with the decision at the first differing segment reversed; C#
    /// requires the two to be declared together.
    /// </summary>
    public static bool operator <(AssetsVersionInfo leftHandSide,
        AssetsVersionInfo rightHandSide)
    {
        if ((UnityEngine.Object)leftHandSide == null || (UnityEngine.Object)rightHandSide == null)
        {
            return false;
        }
        if (string.IsNullOrEmpty(leftHandSide.supportMinVersionCode) || string.IsNullOrEmpty(rightHandSide.supportMinVersionCode))
        {
            UnityEngine.Debug.LogError(leftHandSide.supportMinVersionCode + " < " + rightHandSide.supportMinVersionCode + " 判断失败,不符合规则的版本号字符!");
            Console.WriteLine(leftHandSide.supportMinVersionCode + " < " + rightHandSide.supportMinVersionCode + " 判断失败,不符合规则的版本号字符!");
            return false;
        }
        string[] lv_arr = leftHandSide.supportMinVersionCode.Split('.');
        string[] rv_arr = rightHandSide.supportMinVersionCode.Split('.');
        if (lv_arr.Length != rv_arr.Length)
        {
            UnityEngine.Debug.LogError(leftHandSide.supportMinVersionCode + " < " + rightHandSide.supportMinVersionCode + " 判断失败,版本号字符长度不等!");
            Console.WriteLine(leftHandSide.supportMinVersionCode + " < " + rightHandSide.supportMinVersionCode + " 判断失败,版本号字符长度不等!");
            return false;
        }
        bool never_equal = true;//永远不相等
        try
        {
            int l = 0, r = 0;
            for (int i = 0; i < lv_arr.Length; i++)
            {
                l = int.Parse(lv_arr[i]);
                r = int.Parse(rv_arr[i]);
                if (l != r)
                {
                    never_equal = false;
                    if (l > r)
                    {
                        return false;
                    }
                    return true;
                }
            }

            if (never_equal)
            {
                return false;
            }
            return true;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(leftHandSide.supportMinVersionCode + " < " + rightHandSide.supportMinVersionCode + " 判断失败,不符合规则的版本号字符!");
            Console.WriteLine(leftHandSide.supportMinVersionCode + " < " + rightHandSide.supportMinVersionCode + " 判断失败,不符合规则的版本号字符!");
            return false;
        }
    }

}
