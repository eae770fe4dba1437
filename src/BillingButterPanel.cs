/*
 * Reward screen after a level is cleared. Open looks up the current level and mid-level rows. If
 * the level's status equals Prefs.unlock_status, it adds both first_coins values to the coin total
 * and the level's knowledge points; otherwise it shows +0. It then calls Prefs.finishLevel.
 * DoUpdate counts the displayed knowledge points from the old total to the new one over end_time
 * seconds. Back and Next share a 3-second guard through last_time: Back returns to
 * SelectLevelPanel, and Next, after a 0.1 s delay, plays MainPanel's exit animation, closes this
 * panel and restarts the game in MainPanel and the PlayScene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BillingButterPanel : WPanel
{
  Button Button_Back;
  Button Button_Next;
  Text Button_Next_text;
	Text Text_title;
	Text Text_reward_text;
	Text Text_coin_num;
  int start_knowledge_points;
  int end_knowledeg_points;
  /// <summary>
  /// start_time grows by deltaTime each DoUpdate until it reaches end_time; their ratio drives the
  /// count-up.
  /// </summary>
  float end_time = 3f;
  float start_time = 0;

  //烟花
  Transform yanhua;

  /// <summary>
  /// Time of the last accepted Back or Next press. It is reset to 0 in Open, so the first press
  /// counts once the game has run for at least 3 s.
  /// </summary>
  float last_time = 0;

  //闪烁的星星
  RectTransform xingxing;

  static Action<WPanel> callback;

  public BillingButterPanel() : base("panel_billing_butter", -2147483648)
  {
  }

  public override void DoStart()
  {
    base.DoStart();
    Button_Back = GetComponentInNode<Button>("Button_Back");
		Button_Next = GetComponentInNode<Button>("Button_Next");
    Button_Next_text = Button_Next.transform.Find("Text").GetComponent<Text>();
		Text_title = GetComponentInNode<Text>("Text_title");
		Text_reward_text = GetComponentInNode<Text>("Text_reward_text");
		Text_coin_num = GetComponentInNode<Text>("Text_coin_num");
    WEventTriggerListener.Get(Button_Back.gameObject).onClick = new WEventTriggerListener.VoidDelegate(OnClickBackButton);
    WEventTriggerListener.Get(Button_Next.gameObject).onClick = new WEventTriggerListener.VoidDelegate(OnClickNextButton);
    yanhua = GetComponentInNode<Transform>("yanhua");
    yanhua.gameObject.SetActive(false);
    xingxing = GetComponentInNode<RectTransform>("xingxing");
    xingxing.gameObject.SetActive(false);
  }

  public override void Open(bool direct = false, params object[] args)
  {
    WEntry.instance.GetManager<WAudioManager>().Play(10018);
    base.Open(direct, args);
    yanhua.gameObject.SetActive(true);
    xingxing.gameObject.SetActive(true);
    LevelRowData currCookieRow =
      WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<LevelSheetData>(string.Empty).GetRowData(Prefs.CurrSelectLvId);
    MidlvRowData currMidlv =
      WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>(string.Empty).GetRowData(Prefs.curr_select_mid_lv);

    // Start and end are equal unless a reward is paid, so the counter stays still when there is no
    // reward.
    this.start_knowledge_points = Prefs.knowledgePoints;
    this.end_knowledeg_points = Prefs.knowledgePoints;

    int lock_status = Prefs.getLevelStatus(Prefs.Cur_select_lv_Index);

    if (lock_status == Prefs.unlock_status)
    {
      //add coins
      int coins = currCookieRow.first_coins + currMidlv.first_coins;
      Prefs.coinNum = Prefs.coinNum + coins;
			Text_coin_num.text = "+" + coins.ToString();
			//add level knowledgePoint
			Prefs.knowledgePoints = Prefs.knowledgePoints + currCookieRow.knowledge_point;

      // With 100 points before and knowledge_point 20, the counter runs from 100 to 120 over 3 s.
      this.end_knowledeg_points = Prefs.knowledgePoints;

      WEntry.instance.GetManager<WAudioManager>().Play(10011);
    }
    else
    {
			Text_coin_num.text = "+0";
    }
    
    this.start_time = 0f;
    this.end_time = 3f;
    //设置级别完成
    Prefs.finishLevel();

    Text_title.text = currMidlv.lvname;
    last_time = 0f;
  }

  public override void Close(bool direct = false)
  {
    base.Close(direct);
    WEntry.instance.GetManager<WAudioManager>().Play(10021);
    yanhua.gameObject.SetActive(false);
    xingxing.gameObject.SetActive(false);
  }

  public override void DoUpdate()
  {
    base.DoUpdate();

    // Mathf.Lerp clamps the ratio to 0..1 and the cast truncates. For example, 1.5 s into 100→120
    // gives 110.
    int val = (int)Mathf.Lerp(this.start_knowledge_points, this.end_knowledeg_points, this.start_time / this.end_time);

    string text = string.Format(WTools.GetLanguageText(10023, WEntry.instance.config.currentLanguage), val.ToString());
    this.setKnowledgePoint(text);

    // Clamps start_time at end_time so the ratio stays at 1 and the final value stays on screen.
    if (this.start_time >= this.end_time)
    {
      this.start_time = this.end_time;
    }
    else
    {
      this.start_time += Time.deltaTime;
    }
  }

  public override void UpdateLanguage(SystemLanguage currentLanguage)
  {
    base.UpdateLanguage(currentLanguage);
    Button_Next_text.text = WTools.GetLanguageText(10005, WEntry.instance.config.currentLanguage);
		Text_reward_text.text = WTools.GetLanguageText(10008, WEntry.instance.config.currentLanguage);
  }

  public void setKnowledgePoint(string msg)
  {
  }

  private void OnClickBackButton(GameObject obj)
  {
    Debug.Log("BillingButterPanel:OnClickBackButton()");

    WEntry.instance.GetManager<WAudioManager>().Play(10003);

    // Presses within 3 s of the last accepted one are ignored; the click sound still plays.
    if (Time.time - last_time < 3f)
      return;

    last_time = Time.time;

    WEntry.instance.GetManager<WUIManager>().ClosePanel<MainPanel>();
    // The SelectLevelPanel opens only in the close callback, after this panel has finished
    // closing.
    WEntry.instance.GetManager<WUIManager>().ClosePanel<BillingButterPanel>(false, delegate(WPanel wpanel)
    {
      WEntry.instance.GetManager<WAudioManager>().Play(10001);

      //绘制选择大关卡页面
      WEntry.instance.GetManager<WUIManager>().OpenPanel<SelectLevelPanel>();
    });
  }

  /// <summary>
  /// 打开下一关
  /// </summary>
  /// <param name="obj"></param>
  private void OnClickNextButton(GameObject obj)
  {
    WEntry.instance.GetManager<WAudioManager>().Play(10003);

    if (Time.time - last_time < 3f)
      return;

    last_time = Time.time;

    // The transition runs 0.1 s later through WCallBackManager instead of inside the click.
    WEntry.instance.GetManager<WCallBackManager>().AddCallBack(0.1f, OnClickNextButtonCB);
  }

  /// <summary>
  /// 打开游戏
  /// </summary>
  /// <param name="args"></param>
  private void OnClickNextButtonCB(params object[] args)
  {
    //关闭主界面
    MainPanel mp = WEntry.instance.GetManager<WUIManager>().GetPanel<MainPanel>();

    mp.PlayExitSwitchAnim();

    //关闭计费界面
    WEntry.instance.GetManager<WUIManager>().ClosePanel<BillingButterPanel>(false, delegate (WPanel wpanel)
    {
      //重置游戏场景
      mp.startGame();

      //引发游戏场景
      FenvaNix.PlayScene ps = (FenvaNix.PlayScene)WEntry.instance.GetManager<WSceneManager>().currentScene;
      // The explicit cast needs the current scene to be FenvaNix.PlayScene and throws
      // InvalidCastException otherwise.
      ps.startGame();
    });
  }
}
