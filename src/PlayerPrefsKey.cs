/// <summary>
/// Stored keys; keep values fixed so saved data still maps.
/// </summary>
public enum PlayerPrefsKey
{
    LastLoginTime = 0,//最后一次登录的时间戳 int  long
    ContiniousDay = 1,//连续登录次数
    IsAdaptADjust = 2,          //是否为广告商广告
    DayPlayTime = 3,        //今天游戏次数
    AdjustEventRecord = 4,      //记录广告商发送过的埋点
}
