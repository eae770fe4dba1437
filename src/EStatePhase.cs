using UnityEngine;

/// <summary>
/// 该枚举代表了state的当前过程
/// </summary>
public enum EStatePhase
{
    /// <summary>
    /// Result of one state step.
    /// </summary>
    Empty = 0,//空
    Doing = 1,//进行子状态或于当前逻辑
    Break = 2,//中断当前逻辑,留待下次处理
    Complete = 3,//完成了当前逻辑
}
