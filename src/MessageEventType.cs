using UnityEngine;

/// <summary>
/// 消息类型
/// </summary>
public class MessageEventType
{
    #region 购买

    /// <summary>
    /// 购买成功
    /// </summary>
    public const string OnBuySuccess = "OnBuySuccess";

    /// <summary>
    /// 购买失败
    /// </summary>
    public const string OnBuyFail = "OnBuyFail";

    #endregion

    #region 消耗品

    /// <summary>
    /// 消耗品成功回调
    /// </summary>
    public const string OnConsumeSuccess = "OnConsumeSuccess";

    /// <summary>
    /// 消耗品失败回调
    /// </summary>
    public const string OnConsumeFail = "OnConsumeFail";

    #endregion
}
