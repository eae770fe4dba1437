/*
 * Turns string messages from the native side into C# callbacks. GetSDKMessage splits
 * "messageType,adType,pageType,msg" and sends an interstitial close to the stored interstitial
 * handler, a video reward or close to the stored video handlers, and clicks to the static actions.
 * Set the handlers with SetVideoCallBack and SetIntertialADClosedCallback before an ad is shown;
 * each call replaces the handlers set earlier. Exit, consent and task-reward messages have their
 * own handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class MagicAndroidSDK:MagicSingleton<MagicAndroidSDK> {
	public static Action<string, int> OnGetTaskRewardsCallBack;
	
	public static Action<string,string> OnClickInterstitialADCallBack;
	
	public static Action<string,string> OnClickVideoADCallBack;
	/// <summary>
	/// Keyed by message type; each key holds only the handler from the latest SetVideoCallBack
	/// call.
	/// </summary>
	private Dictionary<string,Action> _dict2VideoCallBack=new Dictionary<string, Action>();
	private Dictionary<string,Action> _dict2IsAdCallBack=new Dictionary<string, Action>();
	
	void Start()
	{
		
		DontDestroyOnLoad(gameObject);
	}
	

	public void SetVideoCallBack(Action rewardedAction,Action closedAciton)
	{
		// Whether or not the key already exists, the slot ends up holding only the new action, or
		// null if null was passed.
		if (!_dict2VideoCallBack.ContainsKey(AdConstants.MT_onRewarded))
		{
			_dict2VideoCallBack.Add(AdConstants.MT_onRewarded,null);
			_dict2VideoCallBack[AdConstants.MT_onRewarded] += rewardedAction;
		}
		else
		{
			_dict2VideoCallBack[AdConstants.MT_onRewarded] = null;
			_dict2VideoCallBack[AdConstants.MT_onRewarded] += rewardedAction;
		}

		if (!_dict2VideoCallBack.ContainsKey(AdConstants.MT_onAdClosed))
		{
			_dict2VideoCallBack.Add(AdConstants.MT_onAdClosed,null);
			_dict2VideoCallBack[AdConstants.MT_onAdClosed] += closedAciton;
		}
		else
		{
			_dict2VideoCallBack[AdConstants.MT_onAdClosed] = null;
			_dict2VideoCallBack[AdConstants.MT_onAdClosed] += closedAciton;
		}
	}

	public void SetIntertialADClosedCallback(Action action)
	{
		var t = AdConstants.MT_onAdClosed;
		if (!_dict2IsAdCallBack.ContainsKey(t))
		{
			_dict2IsAdCallBack.Add(t,null);
			_dict2IsAdCallBack[t] += action;
		}
		else
		{
			_dict2IsAdCallBack[t] = null;
			_dict2IsAdCallBack[ t] += action;
		}
	}
	public void GetSDKMessage(string str)
	{
		// The message needs at least four comma-separated fields, or the indexing below throws,
		// and a msg field that contains commas is cut at its first comma. For example,
		// "onRewarded,video,main,x" reaches the video branch and runs the reward handler.
		string[] data = str.Split(',');
		string messageType = data[0];
		string adType = data[1];
		string pageType = data[2];
		string msg = data[3];
		var key = messageType;
		if (adType == AdConstants.TYPE_INTERSTITIAL)
		{
			if (key==AdConstants.MT_onAdClosed)
			{
				if (_dict2IsAdCallBack.ContainsKey(key) && _dict2IsAdCallBack[key]!=null)
				{
					_dict2IsAdCallBack[key]();
				}
			}else if (key==AdConstants.MT_onAdClicked)
			{
				if (OnClickInterstitialADCallBack!=null)
				{
					OnClickInterstitialADCallBack(adType,key);
				}
			}
		}else if (adType == AdConstants.TYPE_VIDEO)
		{
			if (key==AdConstants.MT_onRewarded)
			{
				if (_dict2VideoCallBack.ContainsKey(key) && _dict2VideoCallBack[key]!=null)
				{
					_dict2VideoCallBack[key]();
					// Clearing the close handler after a reward means a later onAdClosed for the
					// same video does not also run the closed action. The close branch therefore
					// serves only videos closed before a reward.
					_dict2VideoCallBack[AdConstants.MT_onAdClosed] = null;
					Debug.Log("广告视频回调，成功获取奖励");
				}
			}else if (key==AdConstants.MT_onAdClosed)
			{
				if (_dict2VideoCallBack.ContainsKey(key) && _dict2VideoCallBack[key]!=null)
				{
					_dict2VideoCallBack[key]();
					Debug.Log("广告视频回调，中途关闭视频");
				}
			}else if (key==AdConstants.MT_onAdClicked)
			{
				if (OnClickVideoADCallBack!=null)
				{
					OnClickVideoADCallBack(adType,key);
				}
			}
		}

		Debug.Log("广告回调"+messageType+","+adType+","+pageType);
    }

	/// <summary>
	/// exitlistener回调
	/// </summary>
	/// <param name="str">String string.</param>
	public void GetExitListenerCallBack(String str)
	{
		// Any other string is only logged.
		if (str=="onExit")
		{
			MagicSingleton<MagicSdk>.Instance.Exit();
		}
		Debug.Log("退出回调 ： "+str);
	}

	/// <summary>
	/// 欧盟监听回调
	/// </summary>
	/// <param name="str">String.</param>
	public void GetGDRPListenerCallBack(String str)
	{
		Debug.Log("欧盟监听回调 ： "+str);
	}
	
	private void GetTaskRewardsCallBack(String str)
	{
		if (!string.IsNullOrEmpty(str))
		{
			string[] results = str.Split(',');
			// Expects exactly "name,count"; any other shape is ignored, and a count that is not a
			// number makes Convert.ToInt32 throw.
			if (results.Length==2)
			{
				var rewardName = results[0];
				var name = "Reward Name = " + results[0];
				var rewardCount = results[1];
				var count = "Reward Count = " + results[1];
				UnityEngine.Debug.Log(name);
				UnityEngine.Debug.Log(count);
				var tmpCount = System.Convert.ToInt32(rewardCount);
				if (OnGetTaskRewardsCallBack!=null)
				{
					OnGetTaskRewardsCallBack(rewardName,tmpCount);
				}
			}	
		}
	}
}
