using System;
using System.Security.Policy;
using UnityEngine;


/// <summary>
/// Ad SDK contract; banner gravity is 0 for bottom, 1 for top.
/// </summary>
public interface IAdSDK
{
    /// <summary>
    /// 显示Banner
    /// </summary>
    /// <param name="gravity">0:bottom , 1:top</param>
    void ShowBanner(int gravity, string eventType);

    /// <summary>
    /// 隐藏Banner
    /// </summary>
    void HideBanner();

    /// <summary>
    /// 显示视频
    /// </summary>
    void ShowVideo(string type);

    /// <summary>
    /// 关闭视频
    /// </summary>
    void HideVideo();

    /// <summary>
    /// 展示插页小广告
    /// </summary>
    void ShowNative(int width, int height, int x, int y, string page);

    /// <summary>
    /// 隐藏插页广告
    /// </summary>
    void HideNative();

    /// <summary>
    /// 展示大图片广告
    /// </summary>
    void ShowInterstitial(string type);

    /// <summary>
    /// 显示退出广告
    /// </summary>
    void ShowExit();

    /// <summary>
    /// 调用跳转到商店
    /// </summary>
    void GotoMarket();

    /// <summary>
    /// 设置广告事件的回调
    /// </summary>
    void SetAdCallBack(AdCallBack callback);

    /// <summary>
    /// 能否出去应用商店
    /// </summary>
	bool CanRate();
    /// <summary>
    /// 添加广告展示的回调
    /// </summary>
    void AddAction(string key, Action action);
}
