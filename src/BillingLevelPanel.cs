/*
 * Shows the result screen for a single level. On open it sets the title from Prefs.getLevelTitle,
 * grants the level row's first_coins and knowledge points when the level's status equals
 * unlock_status, and then calls Prefs.finishLevel. DoUpdate writes a count-up into
 * Text_reward_num, moving from the old knowledge total to the new one over end_time seconds. Back
 * and Next share a three-second click guard through last_time, and each reports an event to
 * MagicSdk. Back closes MainPanel and returns to SelectLevelPanel, while Next waits 0.1 seconds
 * before closing this panel and restarting play.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class BillingLevelPanel : WPanel
{
	private Button Button_Back;
	private Button Button_Next;
	private Text Text_title;
	private Text Text_reward_num;
	private Text Text_reward_text;
	private Text Text_coin_num;
	private Text Button_Next_text;

	private float end_time = 3f;

	private int start_knowledge_points;
	private int end_knowledeg_points;

	private float start_time;

	/// <summary>
	/// Time.time of the last accepted Back or Next click; cleared by Open so the guard starts fresh
	/// for each result.
	/// </summary>
	float last_time = 0;
	/// <summary>
	/// The star effect is hidden in DoStart, shown by Open and hidden again by Close.
	/// </summary>
	private RectTransform xingxing;

	//-------------------- 方法 --------------------
	public BillingLevelPanel()
		:base("panel_billing_level")
	{
	}

	public override void DoStart()
	{
		base.DoStart ();

		Button_Back = GetComponentInNode<Button> ("Button_Back");
		Button_Next = GetComponentInNode<Button> ("Button_Next");
		Transform button_next_text = Button_Next.transform.Find ("Text");
		Button_Next_text = button_next_text.GetComponent<Text> ();
		Text_title = GetComponentInNode<Text>("Text_title");
		Text_reward_num= GetComponentInNode<Text>("Text_reward_num");
		Text_reward_text = GetComponentInNode<Text> ("Text_reward_text");
		Text_coin_num = GetComponentInNode<Text> ("Text_coin_num");

		xingxing = GetComponentInNode<RectTransform>("xingxing");
		xingxing.gameObject.SetActive (false);

		WEventTriggerListener.Get(Button_Back.gameObject).onClick =  OnClickBackButton;
		WEventTriggerListener.Get(Button_Next.gameObject).onClick =  OnClickNextButton;


	}

	public override void Open(bool direct = false, params object[] args)
	{
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_jiesuan);
		base.Open(direct, args);

		xingxing.gameObject.SetActive (true);

		// The title is built from the selected mid-level and the level index.
		string msg = Prefs.getLevelTitle (Prefs.curr_select_mid_lv, Prefs.Cur_select_lv_Index);
		setTitle (msg);

		LevelSheetData currentLevelData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<LevelSheetData>(string.Empty);
		LevelRowData currentLevelRowData = currentLevelData.GetRowData(Prefs.CurrSelectLvId);

		start_knowledge_points = Prefs.knowledgePoints;
		end_knowledeg_points = Prefs.knowledgePoints;

		// Only the level row's first_coins are paid here, and only while the status read before
		// Prefs.finishLevel equals unlock_status.
		int currLvStatus = Prefs.getLevelStatus (Prefs.Cur_select_lv_Index);
		if( currLvStatus == Prefs.unlock_status)
		{
			// The coins are saved to Prefs at once and the text shows the same amount, e.g.
			// first_coins 15 shows +15.
			Prefs.coinNum += currentLevelRowData.first_coins;
			Text_coin_num.text = "+"+ currentLevelRowData.first_coins.ToString ();
			Prefs.knowledgePoints += currentLevelRowData.knowledge_point;
			end_knowledeg_points = Prefs.knowledgePoints;
			WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_bijiexin);
		} 
		else
		{
			Text_coin_num.text = "+"+"0";
		}

		start_time = 0;
		end_time = 3f;

		Prefs.finishLevel ();
		last_time = 0;
	}

	public override void DoUpdate()
	{
		base.DoUpdate();

		// The fraction is 0 on open and 1 after end_time seconds; going from 40 to 46 with 1.5 of
		// 3 seconds gone gives 0.5, so 43.
		int now_knowledge_points = (int)(Mathf.Lerp(start_knowledge_points,end_knowledeg_points,start_time/end_time));
		string _message = System.String.Format( WTools.GetLanguageText(Config.languageType.getknowledge ,WEntry.instance.config.currentLanguage), now_knowledge_points.ToString() );

		setKnowledgePoint( _message);

		// Pinning start_time at end_time keeps the fraction at 1, so the text settles on the final
		// total.
		if (start_time >= end_time) 
		{
			start_time = end_time;
		} 
		else
		{
			start_time += Time.deltaTime;
		}
	}



	public override void Close(bool direct = false)
	{
		base.Close(direct);
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_dianjichuangkou);
		xingxing.gameObject.SetActive (false);
	}

	public override void UpdateLanguage (SystemLanguage currentLanguage)
	{
		base.UpdateLanguage (currentLanguage);

		Button_Next_text.text = WTools.GetLanguageText (Config.languageType.next, WEntry.instance.config.currentLanguage);
		Text_reward_text.text = WTools.GetLanguageText (Config.languageType.rewards, WEntry.instance.config.currentLanguage);
	}

	private void setTitle(string msg)
	{
		Text_title.text = msg;
	}

	private void setKnowledgePoint(string msg)
	{
		// Receives the formatted count text from DoUpdate every frame.
		Text_reward_num.text = msg;
	}

	//-------------------- 监听事件 --------------------
	private void OnClickBackButton(GameObject obj)
	{
		Debug.Log ("BillingPanel:OnClickBackButton()");
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_dianjianniu);
		// A second click within three seconds of the last accepted one returns here, after the
		// click sound has already played.
		if (Time.time - last_time < 3f)
			return;
		last_time = Time.time;

		// The analytics event is sent only for accepted clicks, since it comes after the guard.
		MagicSingleton<MagicSdk>.Instance.onEvent("result_quit");

		WEntry.instance.GetManager<WUIManager> ().ClosePanel<MainPanel> (false);

		WEntry.instance.GetManager<WUIManager> ().ClosePanel<BillingLevelPanel> (false, delegate(WPanel wpanel) {
			WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_choosemenu);
		    WEntry.instance.GetManager<WUIManager>().OpenPanel<SelectLevelPanel>(false);
		});
	}

	private void OnClickNextButton(GameObject obj)
	{
		Debug.Log ("BillingPanel:OnClickBackButton()");
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_dianjianniu);
		if (Time.time - last_time < 3f)
			return;
		last_time = Time.time;

		MagicSingleton<MagicSdk>.Instance.onEvent("result_next");
		// Starting the next level is deferred 0.1 seconds through WCallBackManager.
		WEntry.instance.GetManager<WCallBackManager>().AddCallBack(0.1f, OnClickNextButtonCB);
	}

	private void OnClickNextButtonCB(params object[] args)
	{
		MainPanel mp = WEntry.instance.GetManager<WUIManager> ().GetPanel<MainPanel> ();
		// The exit animation starts before the close, and the game start waits for the
		// close-completion callback.
		mp.PlayExitSwitchAnim ();

		WEntry.instance.GetManager<WUIManager> ().ClosePanel<BillingLevelPanel> (false, delegate(WPanel wpanel) {
			mp.startGame ();
			// Casts the current scene to PlayScene, so a play scene must be active here.
			FenvaNix.PlayScene ps = (FenvaNix.PlayScene)WEntry.instance.GetManager<WSceneManager> ().currentScene;
			ps.startGame ();

		});
	}

	/// <summary>
	/// Runs the same close-then-start sequence as OnClickNextButtonCB, but without the exit
	/// animation and with MainPanel looked up inside the callback.
	/// </summary>
	private void OnClickNextButtonCB_old(params object[] args)
	{
		WEntry.instance.GetManager<WUIManager> ().ClosePanel<BillingLevelPanel> (false, delegate(WPanel wpanel) {
			MainPanel mp = WEntry.instance.GetManager<WUIManager> ().GetPanel<MainPanel> ();
			mp.startGame ();

			FenvaNix.PlayScene  ps = (FenvaNix.PlayScene)WEntry.instance.GetManager<WSceneManager> ().currentScene;
			ps.startGame ();
		});
	}
}
