/*
 * Shows the result screen after a level is finished from the home flow. On open it grants
 * first-clear coins from the level, mid-level and big-level rows together, adds the level's
 * knowledge points and marks the level finished through Prefs. Each frame DoUpdate counts the
 * knowledge total from its old value to its new one over end_time seconds and formats it with the
 * localized getknowledge text. The Back and Next buttons share last_time as a three-second guard.
 * Back returns to SelectLevelPanel, while Next waits 0.1 seconds, closes this panel, then starts
 * the next game on MainPanel and on the current PlayScene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class BillingHomePanel : WPanel
{
	private Button Button_Back;
	private Button Button_Next;
	private Text Text_title;
	private Text Text_coin_num;
	private Text Text_reward_text;
	private Text Button_Next_text;

	/// <summary>
	/// Length in seconds of the knowledge-point count-up; Open sets it back to 3 each time.
	/// </summary>
	private float end_time = 3f;

	private int start_knowledge_points;
	private int end_knowledeg_points;

	/// <summary>
	/// Seconds elapsed in the count-up, advanced and clamped to end_time by DoUpdate.
	/// </summary>
	private float start_time;

	private Transform yanhua;
	private RectTransform xingxing;

	/// <summary>
	/// Time.time of the last accepted Back or Next click; Open resets it to 0.
	/// </summary>
	float last_time = 0;

	//-------------------- 方法 --------------------
	public BillingHomePanel()
		:base("panel_billing_home_backer")
	{
	}

	public override void DoStart()
	{
		base.DoStart ();

		Button_Back = GetComponentInNode<Button> ("Button_Back");
		Button_Next = GetComponentInNode<Button> ("Button_Next");
		Transform button_next_text = Button_Next.transform.Find ("Text");
		Button_Next_text = button_next_text.GetComponent<Text> ();
		Text_title = GetComponentInNode<Text> ("Text_title");
		Text_reward_text = GetComponentInNode<Text> ("Text_reward_text");
		Text_coin_num = GetComponentInNode<Text> ("Text_coin_num");
		yanhua = GetComponentInNode<Transform>("yanhua");
		xingxing = GetComponentInNode<RectTransform>("xingxing");

		// The effects start hidden and are switched on by Open and off again by Close.
		yanhua.gameObject.SetActive (false);
		xingxing.gameObject.SetActive (false);

		WEventTriggerListener.Get(Button_Back.gameObject).onClick =  OnClickBackButton;
		WEventTriggerListener.Get(Button_Next.gameObject).onClick =  OnClickNextButton;
	}

	public override void Open(bool direct = false, params object[] args)
	{
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_jiesuan);
		base.Open (direct, args);
		xingxing.gameObject.SetActive (true);
		yanhua.gameObject.SetActive (true);

		LevelSheetData currentLevelData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<LevelSheetData>(string.Empty);
		LevelRowData currentLevelRowData = currentLevelData.GetRowData(Prefs.CurrSelectLvId);

		MidlvSheetData currentMidLvData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>(string.Empty);
		MidlvRowData midLvRowData = currentMidLvData.GetRowData(Prefs.curr_select_mid_lv);

		BiglvSheetData currentBigLvData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<BiglvSheetData>(string.Empty);
		BiglvRowData currBigLvData = currentBigLvData.GetRowData(Prefs.curr_select_big_lv);

		// Both ends start at the current total, so when no reward is granted the animated count
		// stays constant.
		start_knowledge_points = Prefs.knowledgePoints;
		end_knowledeg_points = Prefs.knowledgePoints;

		int currLvStatus = Prefs.getLevelStatus (Prefs.Cur_select_lv_Index);
		// The status is read before Prefs.finishLevel is called below, and rewards are granted
		// only when it equals unlock_status.
		if( currLvStatus == Prefs.unlock_status)
		{
			// Coins are the sum of first_coins from the three rows, e.g. 10 + 20 + 30 gives +60;
			// knowledge points come from the level row alone.
			int coins = currentLevelRowData.first_coins + midLvRowData.first_coins + currBigLvData.first_coins;
			Prefs.coinNum += coins;
			Text_coin_num.text =  "+"+ coins.ToString ();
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
		string  msg = currBigLvData.lvname;
		Text_title.text = msg;

		Prefs.finishLevel ();

		yanhua.gameObject.SetActive (true);

		last_time = 0;
	}

	public override void Close(bool direct = false)
	{
		base.Close(direct);
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_dianjichuangkou);
		yanhua.gameObject.SetActive (false);
		xingxing.gameObject.SetActive (false);
	}

	public override void DoUpdate()
	{
		base.DoUpdate();

		// Mathf.Lerp clamps its fraction to 0..1 and the cast truncates: going from 20 to 30 with
		// 1.5 of 3 seconds gone gives 0.5, so 25.
		int now_knowledge_points = (int)(Mathf.Lerp(start_knowledge_points,end_knowledeg_points,start_time/end_time));
		string _message = System.String.Format( WTools.GetLanguageText(Config.languageType.getknowledge ,WEntry.instance.config.currentLanguage), now_knowledge_points.ToString() );
		setKnowledgePoint( _message);


		// Once the elapsed time reaches end_time it is pinned there, so the count holds at
		// end_knowledeg_points.
		if (start_time >= end_time) 
		{
			start_time = end_time;
		} 
		else
		{
			start_time += Time.deltaTime;
		}
	}

	public void setKnowledgePoint(string msg)
	{
	}

	public override void UpdateLanguage (SystemLanguage currentLanguage)
	{
		base.UpdateLanguage (currentLanguage);
		Text_reward_text.text = WTools.GetLanguageText (Config.languageType.reward_text, WEntry.instance.config.currentLanguage);
		Button_Next_text.text = WTools.GetLanguageText (Config.languageType.next, WEntry.instance.config.currentLanguage);
	}

	//-------------------- 监听事件 --------------------
	private void OnClickBackButton(GameObject obj)
	{
		Debug.Log ("BillingHomePanel:OnClickBackButton()");
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_dianjianniu);
		// The click sound plays even for an ignored click; after a click accepted at 10, one at 12
		// returns early and one at 13.5 goes through.
		if (Time.time - last_time < 3f)
			return;
		last_time = Time.time;
		// MainPanel closes first; SelectLevelPanel opens only from the close-completion callback
		// of this panel.
		WEntry.instance.GetManager<WUIManager> ().ClosePanel<MainPanel> (false);

		WEntry.instance.GetManager<WUIManager> ().ClosePanel<BillingHomePanel> (false, delegate(WPanel wpanel) {
			WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_choosemenu);
		    WEntry.instance.GetManager<WUIManager>().OpenPanel<SelectLevelPanel>(false);
		});
	}

	private void OnClickNextButton(GameObject obj)
	{
		Debug.Log ("BillingHomePanel:OnClickBackButton()");
		WEntry.instance.GetManager<WAudioManager>().Play (AudioDefine.au_dianjianniu);
		if (Time.time - last_time < 3f)
			return;
		last_time = Time.time;
		// The panel switch is deferred 0.1 seconds through WCallBackManager instead of running
		// inside the click.
		WEntry.instance.GetManager<WCallBackManager>().AddCallBack(0.1f, OnClickNextButtonCB);
	}

	private void OnClickNextButtonCB(params object[] args)
	{
		Debug.Log ("BillingHomePanel:OnClickBackButton()");

		MainPanel mp = WEntry.instance.GetManager<WUIManager> ().GetPanel<MainPanel> ();
		// MainPanel is fetched before the close so the completion callback can start its game
		// after this panel is gone.
		mp.PlayExitSwitchAnim ();

		WEntry.instance.GetManager<WUIManager> ().ClosePanel<BillingHomePanel> (false, delegate(WPanel wpanel) {
			mp.startGame();

			// Casts the current scene to PlayScene, so this path expects a play scene to be
			// active.
			FenvaNix.PlayScene  ps = (FenvaNix.PlayScene)WEntry.instance.GetManager<WSceneManager> ().currentScene;
			ps.startGame ();
		});
	}
}
