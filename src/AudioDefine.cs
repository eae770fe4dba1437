/*
 * Named integer IDs for sounds, where each Audio_ID_n holds 10000 + n for n from 1 to 30, plus a
 * few aliases that point at chosen IDs.
 */
using UnityEngine;

/// <summary>
/// Audio函数说明:前面写具体关卡,后面Other代表通用(为了代码重用)
/// </summary>
public static class AudioDefine
{
    public const int Audio_ID_1 = 10001; //开始
    public const int Audio_ID_2 = 10002; //结束
    public const int Audio_ID_3 = 10003; //点击
    public const int Audio_ID_4 = 10004; //错误
    public const int Audio_ID_5 = 10005; //UI出现
    public const int Audio_ID_6 = 10006; //UI消失
    public const int Audio_ID_7 = 10007; //选中字母
    public const int Audio_ID_8 = 10008; //通关
    public const int Audio_ID_9 = 10009; //金币飞起
    public const int Audio_ID_10 = 10010; //金币飞下
    public const int Audio_ID_11 = 10011; //单词提示
    public const int Audio_ID_12 = 10012; //字母提示
    public const int Audio_ID_13 = 10013; //点套装
    /// <summary>
    /// From here on the IDs carry no label, but each value still follows 10000 + n.
    /// </summary>
    public const int Audio_ID_14 = 10014;
    public const int Audio_ID_15 = 10015;
    public const int Audio_ID_16 = 10016;
    public const int Audio_ID_17 = 10017;
    public const int Audio_ID_18 = 10018;
    public const int Audio_ID_19 = 10019;
    public const int Audio_ID_20 = 10020;
    public const int Audio_ID_21 = 10021;
    public const int Audio_ID_22 = 10022;
    public const int Audio_ID_23 = 10023;
    public const int Audio_ID_24 = 10024;
    public const int Audio_ID_25 = 10025;
    public const int Audio_ID_26 = 10026;
    public const int Audio_ID_27 = 10027;
    public const int Audio_ID_28 = 10028;
    public const int Audio_ID_29 = 10029;
    public const int Audio_ID_30 = 10030;

    /// <summary>
    /// Each alias is the same constant value as the ID it names, so au_jiesuan equals 10018 and
    /// au_dianjichuangkou equals 10021; changing an Audio_ID changes its aliases too.
    /// </summary>
    public const int au_choosemenu = Audio_ID_1;
    public const int au_dianjianniu = Audio_ID_3;
    public const int au_bijiexin = Audio_ID_11;
    public const int au_jiesuan = Audio_ID_18;
    public const int au_dianjichuangkou = Audio_ID_21;
}
