/*
 * Declares a two-level state ranking, trunk or branch, and in FenvaNix, constants for the
 * extra-words start level and for purchase IDs.
 */
using UnityEngine;

public enum EStateLevel
{
    Trunk=0,//主干状态
    Branch=1,//支干状态
}

namespace FenvaNix
{
public static class MyDefine
{
    //表格
    public const int Begin_ExtraWords_Level_Index = 13;             //额外出现单词的开始关数
    //内购ID
    public const int CoinProductMaxId = 10005;              //已经使用的金币内购类型的最大Id
    public const int ProductADId = 10006;                       //去广告的idId
}
}
