/*
 * Forwards game requests to Android through Unity's JNI wrappers, mostly as static calls on
 * sdkClass, passing the activity where the Java method takes it. On Android, Awake only fetches
 * the current activity and its application context; no ad callback is registered and nothing here
 * credits rewards. Calls that show or hide views are queued on the UI thread as runnables, and
 * their arguments are either stored in fields or fixed by choosing a separate runnable for each
 * value. Analytics go to other static classes and are skipped while those fields are null. The
 * trailing region keeps old methods as empty stubs or fixed returns.
 */
using System;
using UnityEngine;

public class MagicSdk : MagicSingleton<MagicSdk>, IAdSDK
{
    private AndroidJavaObject activity;  //当前activity
    private AndroidJavaClass sdkClass;   //SDK类
    private AndroidJavaClass umengClass;   //umeng类
    private AndroidJavaClass umengEventClass;
    private AndroidJavaClass adjustClass; //Adjust监测
    private AndroidJavaClass facebookLikeClass;   //FacebookLike -- 跳转

    private void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = player.GetStatic<AndroidJavaObject>("currentActivity");
            // Off Android, activity stays null, and the calls guarded by it do nothing.
            _context = activity.Call<AndroidJavaObject>("getApplicationContext");
        }
    }

    private void SafeCall(string method, params object[] args)
    {
        if (sdkClass != null)
        {
            sdkClass.CallStatic(method, args);
        }
    }

    private T SafeCall<T>(string method, params object[] args)
    {
        return sdkClass != null ? sdkClass.CallStatic<T>(method, args) : default(T);
    }

    /// <summary>
    /// args is passed on as given; unlike LorrofenSDK, there is no null-args branch and no generic
    /// overload.
    /// </summary>
    public void SafeActivityCall(string method, params object[] args)
    {
        if (activity != null)
        {
            activity.Call(method, args);
        }
    }

    public void RunOnUIThread(AndroidJavaRunnable r)
    {
        SafeActivityCall("runOnUiThread", r);
    }

    /// <summary>
    /// Queues the static onCreate(activity) on the UI thread; without an activity it does nothing.
    /// </summary>
    public void InitSDKOnCreate()
    {
        if (activity != null)
        {
            activity.Call("runOnUiThread", new AndroidJavaRunnable(_InitSDKOnCreate));
        }
    }

    void _InitSDKOnCreate()
    {
        SafeCall("onCreate", activity);
    }
    #region 退出弹窗
    public void ShowExit()
    {
        if (activity != null)
        {
            activity.Call ("runOnUiThread", new AndroidJavaRunnable(_ShowExit));
        }
    }

    void _ShowExit()
    {
        // A new MSDKExitListener Java object is created on each call and passed along with the
        // activity.
        SafeCall("showExit", activity,new AndroidJavaObject("magic.android.sdk.MSDKExitListener"));
    }
    #endregion

    #region 插屏
    /// <summary>
    /// Passes "main" on the UI thread; BeginShowInterstitial passes "home" instead.
    /// </summary>
    public void ShowInterstitial()
    {
        RunOnUIThread(new AndroidJavaRunnable(_ShowInterstitial));
    }

    void _ShowInterstitial()
    {
        SafeCall("showInterstitial", "main");
    }

    /// <summary>
    /// Types 1 and 2 choose runnables that pass true, the type number and "main"; any other value
    /// falls back to the single "main" call, so 0 or 3 behave like ShowInterstitial().
    /// </summary>
    public void ShowInterstitial(int type)
    {
        if(activity != null){
			switch(type){
			case 1:
				activity.Call("runOnUiThread", new AndroidJavaRunnable(_ShowInterstitialFirst));
				break;
			case 2:
				activity.Call("runOnUiThread", new AndroidJavaRunnable(_ShowInterstitialSecond));
				break;
			default:
				activity.Call("runOnUiThread", new AndroidJavaRunnable(_ShowInterstitial));
				break;
			}
		}
    }

    void _ShowInterstitialFirst()
    {
		SafeCall("showInterstitial",true,1, "main");
    }
	
	void _ShowInterstitialSecond()
	{
		SafeCall("showInterstitial",true,2, "main");
	}
    public void BeginShowInterstitial()
    {
        RunOnUIThread(new AndroidJavaRunnable(_BeginShowInterstitial));
    }

    void _BeginShowInterstitial()
    {
        SafeCall("showInterstitial", "home");
    }

    /// <summary>
    /// Runnables take no arguments, so the flag becomes a choice between two fixed runnables rather
    /// than a stored field.
    /// </summary>
    public void SetHomeShowInterstitial(bool type)
    {
        if (activity != null)
        {
            if (type)
            {
                activity.Call("runOnUiThread", new AndroidJavaRunnable(_SetHomeShowInterstitialOn));
            }
            else
            {
                activity.Call("runOnUiThread", new AndroidJavaRunnable(_SetHomeShowInterstitialOff));
            }
        }
    }

    void _SetHomeShowInterstitialOn()
    {
        SafeCall("setHomeShowInterstitial", true);
    }

    void _SetHomeShowInterstitialOff()
    {
        SafeCall("setHomeShowInterstitial", false);
    }
    #endregion

    #region 原生信息流
    /// <summary>
    /// Stored for _ShowNative, which runs later on the UI thread; a second ShowNative before then
    /// overwrites these values.
    /// </summary>
    private int _nativeWidth;
    private int _nativeHeight;
    private int _nativeX;
    private int _nativeY;
    public void ShowNative(int width, int height, int x, int y, string page)
    {
        _nativeWidth = width;
        _nativeHeight = height;
        _nativeX = x;
        _nativeY = y;
        RunOnUIThread(new AndroidJavaRunnable(_ShowNative));
    }

    void _ShowNative()
    {
        SafeCall("showNative", activity, _nativeWidth, _nativeHeight, _nativeX, _nativeY, "main");
    }

    public void HideNative()
    {
        RunOnUIThread(new AndroidJavaRunnable(_HideNative));
    }

    void _HideNative()
    {
        // Here hiding also goes through sdkClass, with the activity as its argument.
        SafeCall("hideNative", activity);
    }
    #endregion

    #region 横幅
    public void ShowBanner()
    {
        RunOnUIThread(new AndroidJavaRunnable(_ShowBanner));
    }

    void _ShowBanner()
    {
        SafeCall("showBanner", activity);
    }

    public void ShowBannerTop()
    {
        RunOnUIThread(new AndroidJavaRunnable(_ShowBannerTop));
    }

    void _ShowBannerTop()
    {
        // Same Java method as _ShowBanner, with an extra int argument of 48.
        SafeCall("showBanner", activity, 48);
    }

    public void HideBanner()
    {
        RunOnUIThread(new AndroidJavaRunnable(_HideBanner));
    }

    void _HideBanner()
    {
        SafeCall("hideBanner", activity);
    }
    #endregion

    #region 视频
    public void ShowVideo()
    {
        RunOnUIThread(new AndroidJavaRunnable(_ShowVideo));
    }

    void _ShowVideo()
    {
        SafeCall("showVideo", "main");
    }

    public bool HasVideo()
    {
        bool hasVideo = false;
        if (activity != null)
        {
            // The value is read from sdkClass, not the activity: false with no activity, and also
            // false when sdkClass is null.
            hasVideo = SafeCall<bool>("hasVideo", "main");
        }
        else
        {
            hasVideo = false;
        }
        return hasVideo;
    }
    #endregion

    #region 配置信息
    public string GetOnlineParam(string key)
    {
        if (activity != null)
        {
            // With no activity this returns string.Empty; with an activity but a null sdkClass,
            // SafeCall<string> returns null.
            return SafeCall<string>("getOnlineParam", key);
        }
        return string.Empty;
    }
    #endregion

    #region 任务
    public bool HasTaskList()
    {
        if (activity != null)
        {
			// 0, true and null are passed through unchanged.
			return SafeCall<bool>("hasOffer", 0, true, null);
        }
        return false;
    }

    /// <summary>
    /// 道具墙
    /// </summary>
    public void ShowTaskOffer(string enterType)
    {
        if (activity != null)
        {
            Debug.Log("调用JAVA端API--ShowTaskOffer--enterType=" + enterType);
			SafeCall("showOffer", 0 , enterType);
        }
    }

    public void StatisticalWindowEvent(string type)
    {
        if (activity != null)
        {
            Debug.Log("调用JAVA端API--statisticalWindowEvent--type=" + type);
            SafeCall("statisticalWindowEvent", type);
        }
    }

    public bool GetCheckCtrl()
    {
        // Starts as true, so the check passes with no activity; an activity with a null sdkClass
        // yields false.
        bool isCheckCtrlOk = true;
        if (activity != null)
        {
            isCheckCtrlOk = SafeCall<bool>("getCheckCtrl");
        }
        Debug.Log("<color=red>getCheckCtrl = " + isCheckCtrlOk + "</color>");
        return isCheckCtrlOk;
    }
    #endregion

    #region 退出
    public void Exit()
    {
        // exit receives the activity and runs on the UI thread.
        RunOnUIThread(new AndroidJavaRunnable(_Exit));
    }

    void _Exit()
    {
        SafeCall("exit", activity);
    }
    #endregion

    #region Adjust监测
    /// <summary>
    /// 发送Adjust监测 【暂时已转移至Java端处理】
    /// </summary>
    /// <param name="eventName"></param>
    public void AdjustEvent(string eventName)
    {
        if (adjustClass != null)
        {
            // Builds a Java AdjustEvent from the name and passes it to the static trackEvent;
            // nothing happens while adjustClass is null.
            AndroidJavaObject au = new AndroidJavaObject("com.adjust.sdk.AdjustEvent", eventName);
            adjustClass.CallStatic("trackEvent", au);
            Debug.Log("Adjust统计事件ID ： " + eventName + " , 发送成功！");
        }
    }
    #endregion

    #region DEV_ADSDK
    /// <summary>
    /// Fixed answers: the dev ad is reported as off, and DevAdClick does nothing.
    /// </summary>
    public bool IsDevAdOn()
    {
        return false;
    }

    public void DevAdClick()
    {
    }

    #endregion DEV_ADSDK

    #region Umeng
    //Umeng
    private void UmengSafeCall(string method, params object[] args)
    {
        if (umengClass != null)
        {
            umengClass.CallStatic(method, args);
        }
    }

    private T UmengSafeCall<T>(string method, params object[] args)
    {
        return umengClass != null ? umengClass.CallStatic<T>(method, args) : default(T);
    }

    //游戏统计
    //1.关卡开始
    public void startLevel(string EventId)
    {
        Debug.Log("<color=yellow>startLevel" + EventId + "</color>");
        // Here the level events go through umengClass and are skipped while it is null, whereas
        // LorrofenSDK sends them to the activity.
        UmengSafeCall("startLevel", EventId);
    }
    //2.关卡结束
    public void finishLevel(string EventId)
    {
        Debug.Log("<color=yellow>finishLevel" + EventId + "</color>");
        UmengSafeCall("finishLevel", EventId);
    }
    //3.关卡失败
    public void failLevel(string EventId)
    {
        Debug.Log("<color=yellow>failLevel" + EventId + " </color>");
        UmengSafeCall("failLevel", EventId);
    }
    //4.Umeng计价统计
    public void UMAnalayzForPaySuccess(double money, string itemID, int number, double gameMoney, int source = 1)
    {
        Debug.Log(
            "<color=yellow>money =" + money + ",itemID = " + itemID + ",number = " + number + ",gameMoney = " + gameMoney +
            ",source = " + source + " </color>");
        // source is 1 when omitted; the call is skipped while umengClass is null.
        UmengSafeCall("pay", money, itemID, number, gameMoney, source);
    }
    #endregion

    #region UmengEvent
    //UmengEvent
    private void UmengEventSafeCall(string method, params object[] args)
    {
        if (umengEventClass != null)
        {
            umengEventClass.CallStatic(method, args);
        }
    }

    private T UmengEventSafeCall<T>(string method, params object[] args)
    {
        return umengEventClass != null ? umengEventClass.CallStatic<T>(method, args) : default(T);
    }


    public void onEvent(string eventId, string param)
    {
        Debug.Log("<color=yellow>onEvent : " + eventId + "  |  " + param + "</color>");
        if (activity != null)
        {
            // The activity is passed first; the log line is written even when the call is skipped.
            UmengEventSafeCall("onEvent", activity, eventId, param);
        }
    }

    public void onEvent(string eventId)
    {
        Debug.Log("<color=yellow>onEvent : " + eventId + "</color>");
        if (activity != null)
        {
            UmengEventSafeCall("onEvent", activity, eventId);
        }
    }
    #endregion

    #region FacebookLike
    //FacebookLike
    private void FacebookLikeSafeCall(string method, params object[] args)
    {
        if (facebookLikeClass != null)
        {
            facebookLikeClass.CallStatic(method, args);
        }
    }

    public void OpenFacebook(string url)
    {
        if (activity != null)
        {
            // Needs both an activity and facebookLikeClass.
            FacebookLikeSafeCall("openFacebook", activity, url);
        }
    }
    #endregion

    #region 原生吐司
    /// <summary>
    /// Held for the parameterless _showToast runnable; if two toasts are queued before either runs,
    /// both show the newer value.
    /// </summary>
    private string _toastData;
    private AndroidJavaObject _context; //上下文

    public void ShowAndroidToast(string data)
    {
        if (activity != null && _context != null)
        {
            // Null or empty text is shown as "error".
            if (string.IsNullOrEmpty(data))
            {
                _toastData = "error";
            }
            else
            {
                _toastData = data;
            }
            activity.Call("runOnUiThread", new AndroidJavaRunnable(_showToast));
        }
    }

    void _showToast()
    {
        AndroidJavaClass JCtoast = new AndroidJavaClass("android.widget.Toast");
        // Wrapped as java.lang.String to match the CharSequence parameter of makeText.
        AndroidJavaObject text = new AndroidJavaObject("java.lang.String", _toastData);
        AndroidJavaObject obj = JCtoast.CallStatic<AndroidJavaObject>("makeText", _context, text, JCtoast.GetStatic<int>("LENGTH_SHORT"));
        obj.Call("show");
    }
    #endregion

    #region O5旧接口保留
    /// <summary>
    /// O5旧接口保留
    /// 无特殊需求，不调用此接口
    /// </summary>
    public void ShowVideo(string type)
    {
        
    }

    /// <summary>
    /// O5旧接口保留
    /// 无特殊需求，不调用此接口
    /// </summary>
    public void ShowInterstitial(string type)
    {
        
    }

    /// <summary>
    /// O5旧接口保留
    /// 无特殊需求，不调用此接口
    /// </summary>
    public void ShowBanner(int gravity, string eventType)
    {
        
    }

    /// <summary>
    /// O5旧接口保留
    /// 无特殊需求，不调用此接口
    /// </summary>
    public void HideVideo()
    {
        
    }

    /// <summary>
    /// O5旧接口保留
    /// 无特殊需求，不调用此接口
    /// </summary>
    public void GotoMarket()
    {
        
    }

    /// <summary>
    /// O5旧接口保留
    /// 无特殊需求，不调用此接口
    /// </summary>
    public void SetAdCallBack(AdCallBack callback)
    {
        
    }

    /// <summary>
    /// O5旧接口保留
    /// 无特殊需求，不调用此接口
    /// </summary>
    public bool CanRate()
    {
        // Always false, and AddAction here stores nothing, so the reward actions LorrofenSDK runs
        // never run with this class.
        return false;
    }

    /// <summary>
    /// O5旧接口保留
    /// 无特殊需求，不调用此接口
    /// </summary>
    public void AddAction(string key, Action action)
    {
        
    }
    #endregion
}
