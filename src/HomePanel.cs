/*
 * Runs the home screen. On open it shows the saved knowledge-point and coin totals from Prefs,
 * plays the menu sound and hides the ad banner. The rating button is hidden once the ad manager
 * reports that rating is unavailable or Prefs.isGotRateCoins is 1. That check runs again whenever
 * AdManager fires the "rate" action registered by the settings and rating handlers. Play swaps
 * this panel for SelectLvSetPanel, Escape opens the ad manager's exit prompt while this panel is
 * on top, and the coins button shows a localized "coming soon" Android toast.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class HomePanel : WPanel
{
	private Button coinsBtn;
	private Button playBtn;
	private Button settingBtn;
	private Button ratingBtn;
	private Text txtPlay;

	private Text Text_coins_box_num;
	private Text Text_cap_box_num;

	private RectTransform gaung;

	//-------------------- 方法 --------------------
	public HomePanel()
		:base("Panel_Home")
	{
	}

	public override void DoStart()
	{
		base.DoStart();

		coinsBtn =  GetComponentInNode<Button> ("Button_coins_box");
		playBtn = GetComponentInNode<Button>("Button_Play");
		Transform tran = playBtn.transform.Find ("Text");
		txtPlay = tran.GetComponent<Text> ();

		Text_cap_box_num =  GetComponentInNode<Text> ("Text_cap_box_num");
		Text_coins_box_num = GetComponentInNode<Text> ("Text_coins_box_num");

		settingBtn = GetComponentInNode<Button>("Button_Setting");
		ratingBtn = GetComponentInNode<Button>("Button_Rating");
		// The rating check runs before the listeners are attached; a button hidden here stays
		// hidden, as nothing here switches it back on.
		RefreshUIUpdateConisUI ();
		WEventTriggerListener.Get(coinsBtn.gameObject).onClick =  OnClickCoinsButton;
		WEventTriggerListener.Get(playBtn.gameObject).onClick =  OnClickPlayButton;
		WEventTriggerListener.Get(settingBtn.gameObject).onClick =  OnClickSettingButton;
		WEventTriggerListener.Get(ratingBtn.gameObject).onClick =  OnClickRatingButton;

		gaung = GetComponentInNode<RectTransform> ("gaung");
		gaung.gameObject.SetActive (false);


	}

	public override void Open(bool direct = false, params object[] args)
	{
		base.Open (direct, args);
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_choosemenu);
		// The gaung effect is visible only while the panel is open, and Close hides it again.
		gaung.gameObject.SetActive (true);

		int cap_nums = Prefs.knowledgePoints;
		// Text_cap_box_num shows the knowledge-point total, not a coin count.
		Text_cap_box_num.text = cap_nums.ToString ();

		int coins_num = Prefs.coinNum;
		setUpCoins (coins_num.ToString ());

		MagicSingleton<AdManager>.Instance.HideBanner ();
	}

	/// <summary>
	/// Registered as the "rate" action; despite its name it only re-runs the rating-button check.
	/// </summary>
	public void UdpateCoinsNum()
	{
		Debug.Log ("----->HomePannel::UpdateCoinsNum()");
		RefreshUIUpdateConisUI ();
	}

	public void setUpCoins(string coins)
	{
		Text_coins_box_num.text = coins;
	}

	public void RefreshUIUpdateConisUI()
	{
		Debug.Log ("----->HomePannel::UdpateCoinsNum（）--- Prefs.isGotRateCoins : " +Prefs.isGotRateCoins);
		if (!MagicSingleton<AdManager>.Instance.CanRate() || Prefs.isGotRateCoins == 1) 
		{
			Debug.Log ("----->AdManager.Instance.CanRate");
			ratingBtn.gameObject.SetActive (false);
		}
	}

	public void playAnim()
	{
		float scaleWh = 0.1F;
		float scaleHt = 0.1F;
		float time = 1.5f;
		Sequence sequence = DOTween.Sequence ();
		// From() makes each pass start at 0.9 scale and grow to the current scale over 1.5
		// seconds, and SetLoops(-1, Yoyo) repeats it forward and back without end.
		sequence.Append (playBtn.transform.DOScale (new Vector3 (1 - scaleWh, 1 - scaleHt, 1), time).From ());

		sequence.SetLoops (-1, LoopType.Yoyo);
	}

	public void setGaungStatus(bool flag)
	{
		gaung.gameObject.SetActive (flag);
	}

	public override void Close(bool direct = false)
	{
		gaung.gameObject.SetActive (false);
		base.Close(direct);
	}

	public override void DoUpdate()
	{
		base.DoUpdate();

		// Escape is ignored while another panel sits on top of this one.
		if (Input.GetKeyDown(KeyCode.Escape)&& WEntry.instance.GetManager<WUIManager>().IsPanelOnTop(this))
		{
			WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_dianjianniu);
			MagicSingleton<AdManager>.Instance.ShowExit ();
		}
	}

	public override void UpdateLanguage (SystemLanguage currentLanguage)
	{
		base.UpdateLanguage (currentLanguage);

		txtPlay.text = WTools.GetLanguageText (Config.languageType.play, WEntry.instance.config.currentLanguage);

	}

	//-------------------- 监听事件 --------------------
	private void OnClickCoinsButton(GameObject obj)
	{
		Debug.Log ("----->" + WTools.GetLanguageText(Config.languageType.coming_soon,WEntry.instance.config.currentLanguage));
		// Reaches Android through JNI: it gets the current activity and posts the toast to the UI
		// thread with runOnUiThread, because Android toasts are made on that thread.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
		AndroidJavaObject jo =  jc.GetStatic<AndroidJavaObject>("currentActivity");  
		AndroidJavaClass Toast=new AndroidJavaClass("android.widget.Toast");  
		jo.Call("runOnUiThread",new AndroidJavaRunnable(()=>{  
			AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", WTools.GetLanguageText(Config.languageType.coming_soon,WEntry.instance.config.currentLanguage));  
			Toast.CallStatic<AndroidJavaObject>("makeText",jo,javaString,Toast.GetStatic<int>("LENGTH_SHORT")).Call("show");  
		}));
	}

	private void OnClickPlayButton(GameObject obj)
	{
		Debug.Log("HomePanel:OnClickPlayButton()");
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_dianjianniu);
		// Closes the home panel before opening the level-set selection.
		WEntry.instance.GetManager<WUIManager> ().ClosePanel<HomePanel> (false);
		WEntry.instance.GetManager<WUIManager> ().OpenPanel<SelectLvSetPanel> (false);

	}

	private void OnClickSettingButton(GameObject obj)
	{
		Debug.Log("HomePanel:OnClickSettingButton()");
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_dianjianniu);
		WEntry.instance.GetManager<WUIManager>().OpenPanel<SettingDialogPanel>(false);
		// Registers the refresh so that a rating made from the settings dialog also updates the
		// rating button.
		MagicSingleton<AdManager>.Instance.AddAction ("rate", UdpateCoinsNum);
	}

	private void OnClickRatingButton(GameObject obj)
	{
		Debug.Log("HomePanel:OnClickRatingButton()");
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_dianjianniu);
		WEntry.instance.GetManager<WUIManager>().OpenPanel<RatingPanel>(false);
		MagicSingleton<AdManager>.Instance.AddAction ("rate", UdpateCoinsNum);
	}

}
