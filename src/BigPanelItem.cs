/*
 * Builds one pooled row for a big level. The title comes from row_data, and refresh fills slots
 * Item_1 to Item_5 with the mid levels startlv through endlv, hiding any unused slots. Each slot
 * is styled by comparing its id with Prefs.currentMidLv: current (pulsing play button), passed
 * (Image_A shown) or locked (dimmed, disabled button shown). Slot numbers key the dictionaries
 * that the OnClickN handlers read. playAnim fades and bounces the title and slots around resting
 * positions recorded earlier, and counts running slot tweens in iAnim.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class BigPanelItem : WPoolUIComponent
{
	Text Text_title;
  Transform parentTf;
  int level_id;
  BiglvRowData row_data;
  /// <summary>
  /// Number of slot tweens still running. playAnim adds one per slot, each tween's OnComplete
  /// subtracts one, and playAnim does nothing while this is not zero.
  /// </summary>
  int iAnim = 0;
  /// <summary>
  /// Resting local y of Image_level_name_box and of Text_title, captured once in InitComponent
  /// before any tween moves them; playAnim bounces around these values.
  /// </summary>
  float level_bg_y = 0f;
  float level_txt_y = 0f;

  //一排最多有几个
  const int MAX_ROW_ONE_PAGE = 5;

  //index-midlv id
  Dictionary<int, int> index_midlv_dict = new Dictionary<int, int>();

  //每一个位置的初始值
  Dictionary<int, float> old_pos = new Dictionary<int, float>();

  //每一个位置的禁用按钮
  Dictionary<int, Transform> dict_disable = new Dictionary<int, Transform>();

  public BigPanelItem(Transform parentTf, int level_id, BiglvRowData row_data) : base("Panel_BigItem", parentTf)
  {
    this.parentTf = parentTf;
    this.level_id = level_id;
    this.row_data = row_data;
		iAnim = 0;
		level_bg_y = 0f;
		level_txt_y = 0f;
		old_pos.Clear();
		index_midlv_dict.Clear();
		dict_disable.Clear();
    InitComponent();
  }

  private void InitComponent()
  {
		Text_title = GetComponentInNode<Text>("Text_title");
		if (Text_title == null)
		{
			Debug.LogError("null Text_title");
		}
		else if (row_data == null)
		{
			Debug.LogError("null row_data");
		}

		Text_title.text = row_data.lvname;

		// Positions are read here, before refresh or playAnim can move anything, so the bounce
		// always returns to the layout position.
		Transform trans1 = GetComponentInNode<Transform>("Text_title");
		level_txt_y = trans1.localPosition.y;

		Transform trans2 = GetComponentInNode<Transform>("Image_level_name_box");
		level_bg_y = trans2.localPosition.y;

    refresh();
  }

  /// <summary>
  /// 刷新关卡项
  /// </summary>
  public void refresh()
  {
    // Read once per refresh. The btnClick closures capture this value, so their locked or unlocked
    // decision reflects progress as of the last refresh, not the moment of the click.
    int curr_mid_lv = Prefs.currentMidLv;

    //设置Item
    float disable_a = 180f / 255f;

		//最多5个关卡
		int onePageMaxItemNum = 1;
    //中级关卡ID
    int midLevelId = row_data.startlv;
    // The slot counter starts at 1 and maps to startlv. For example, startlv 6 and endlv 9 fill
    // Item_1 to Item_4 with levels 6 to 9, and the loop at the end hides Item_5.
    for (onePageMaxItemNum = 1, midLevelId = row_data.startlv; midLevelId <= row_data.endlv; midLevelId++)
    {
      MidlvRowData midRow = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>(string.Empty).GetRowData(midLevelId);

      Transform trans = GetComponentInNode<Transform>("Item_" + onePageMaxItemNum);
      this.old_pos[onePageMaxItemNum] = trans.localPosition.y;

      Transform imgTf = trans.Find("Image_level_doctoral_cap");
      Image img = imgTf.GetComponent<Image>();

      Transform textLvNameTf = trans.Find("Text_level_name");
      Text textLvName = textLvNameTf.GetComponent<Text>();
      textLvName.text = midRow.lvname;
      
      Transform textLetterNum = trans.Find("Text_level_max_letters_num");
      Text textLettersNum = textLetterNum.GetComponent<Text>();
      int max_letters_num = Prefs.dict_max_cookies[midLevelId];
      // Language text 10011 is a format string whose placeholder receives the stored maximum for
      // this mid level.
      textLettersNum.text = string.Format(WTools.GetLanguageText(10011, WEntry.instance.config.currentLanguage),
        max_letters_num);

      Transform textknowledgeNum = trans.Find("Text_level_id");
      Text textknowledge = textknowledgeNum.GetComponent<Text>();
      textknowledge.text = Prefs.dict_sum_knowledge[midLevelId] + "";

      Transform tagATf = trans.Find("Image_A");
      // Hidden first so that only passed levels show the tag after the state branch below, even on
      // a repeated refresh.
      tagATf.gameObject.SetActive(false);

      Transform btnPlayTf = trans.Find("Button_Item_Play");
      Transform btnPlayDisableTf = trans.Find("Button_Item_Play_disable");
      Transform btnClickTf = trans.Find("Button_level_big_box");
      this.dict_disable[onePageMaxItemNum] = btnPlayDisableTf;
      Button btnPlay = btnPlayTf.GetComponent<Button>();
      // All three buttons drop their old listeners before new ones are added, so calling refresh
      // again does not stack duplicate handlers.
      btnPlay.onClick.RemoveAllListeners();
      Button btnPlayDisable = btnPlayDisableTf.GetComponent<Button>();
      btnPlayDisable.onClick.RemoveAllListeners();
      Button btnClick = btnClickTf.GetComponent<Button>();
      btnClick.onClick.RemoveAllListeners();
      
      this.index_midlv_dict[onePageMaxItemNum] = midLevelId;
      // midLevelId is declared outside the loop and shared by every closure, so each closure needs
      // this per-iteration copy; without it, every button would see the value left after the loop.
      int _midlevid = midLevelId;

      //绑定按钮点击回调
      {
				// The slot number picks the handler set; the final else covers slot 5 and anything
				// above it.
				if (onePageMaxItemNum == 1)
				{
					btnPlay.onClick.AddListener(delegate() { OnClick1(); });
          btnClick.onClick.AddListener(delegate () { if (_midlevid <= curr_mid_lv) OnClick1(); else OnClick1Disable(); });
          btnPlayDisable.onClick.AddListener(delegate() { OnClick1Disable(); });
        }
				else if (onePageMaxItemNum == 2)
				{
					btnPlay.onClick.AddListener(delegate() { OnClick2(); });
          btnClick.onClick.AddListener(delegate () { if (_midlevid <= curr_mid_lv) OnClick2(); else OnClick2Disable(); });
          btnPlayDisable.onClick.AddListener(delegate() { OnClick2Disable(); });
        }
				else if (onePageMaxItemNum == 3)
				{
					btnPlay.onClick.AddListener(delegate() { OnClick3(); });
          btnClick.onClick.AddListener(delegate () { if (_midlevid <= curr_mid_lv) OnClick3(); else OnClick3Disable(); });
          btnPlayDisable.onClick.AddListener(delegate() { OnClick3Disable(); });
        }
				else if (onePageMaxItemNum == 4)
				{
					btnPlay.onClick.AddListener(delegate() { OnClick4(); });
          btnClick.onClick.AddListener(delegate () { if (_midlevid <= curr_mid_lv) OnClick4(); else OnClick4Disable(); });
          btnPlayDisable.onClick.AddListener(delegate() { OnClick4Disable(); });
        }
				else
				{
					btnPlay.onClick.AddListener(delegate() { OnClick5(); });
          btnPlayDisable.onClick.AddListener(delegate() { OnClick5Disable(); });
          btnClick.onClick.AddListener(delegate () { if (_midlevid <= curr_mid_lv) OnClick5(); else OnClick5Disable(); });
        }
      }

			// Three states by comparing with the current mid level: equal gives the active button
			// plus a pulse, greater gives locked and dimmed, less gives passed and tagged.
			float a = 1f;
			if (midLevelId == curr_mid_lv)
			{
				btnPlayTf.gameObject.SetActive(true);
				btnPlayDisableTf.gameObject.SetActive(false);
				a = 1f;
        float scale = 0.2f;
        float duration = 0.5f;
        
        // The sequence scales the play button up to 1.2 over 0.5 s and back again, looping with no
        // end (-1, Yoyo); it is not stored or killed here.
        Sequence s = DOTween.Sequence();        
        s.Append(btnPlayTf.transform.DOScale(1f + scale, duration).SetEase(Ease.InBounce));
        s.SetLoops(-1, LoopType.Yoyo);
      }
			else if (midLevelId > curr_mid_lv)
			{
				btnPlayTf.gameObject.SetActive(false);
				btnPlayDisableTf.gameObject.SetActive(true);
				a = disable_a;
			}
			else
			{
				btnPlayTf.gameObject.SetActive(true);
				btnPlayDisableTf.gameObject.SetActive(false);
        tagATf.gameObject.SetActive(true);
        a = 1f;
			}
			// Only alpha changes; the stored RGB of each element is kept.
			img.color = new Color(img.color.r, img.color.g, img.color.b, a);
			textLvName.color = new Color(textLvName.color.r, textLvName.color.g, textLvName.color.b, a);
			textLettersNum.color = new Color(textLettersNum.color.r, textLettersNum.color.g, textLettersNum.color.b, a);
      textknowledge.color = new Color(textknowledge.color.r, textknowledge.color.g, textknowledge.color.b, a);
      onePageMaxItemNum++;
    }

    // Continues from the slot after the last one filled, up to MAX_ROW_ONE_PAGE, hiding the
    // leftover slots.
    for (; onePageMaxItemNum <= MAX_ROW_ONE_PAGE; onePageMaxItemNum++)
    {
      Transform trans = GetComponentInNode<Transform>("Item_" + onePageMaxItemNum);
      GameObject go = trans.gameObject;
      go.SetActive(false);
    }
  }

  /// <summary>
  /// 点击关卡
  /// </summary>
  private void OnClick1()
  {
    WEntry.instance.GetManager<WAudioManager>().Play(10003);
    // Resolves the slot's mid level id from the mapping recorded by refresh; the other OnClickN
    // handlers do the same for their slot.
    OnClick(index_midlv_dict[1]);
  }

	private void OnClick2()
	{
    WEntry.instance.GetManager<WAudioManager>().Play(10003);
    OnClick(index_midlv_dict[2]);
	}

	private void OnClick3()
	{
    WEntry.instance.GetManager<WAudioManager>().Play(10003);
    OnClick(index_midlv_dict[3]);
	}

	private void OnClick4()
	{
    WEntry.instance.GetManager<WAudioManager>().Play(10003);

    OnClick(index_midlv_dict[4]);
	}

	private void OnClick5()
	{
    WEntry.instance.GetManager<WAudioManager>().Play(10003);
    OnClick(index_midlv_dict[5]);
	}

  private void OnClick1Disable()
  {
    WEntry.instance.GetManager<WAudioManager>().Play(10003);
    // Passes the slot's disabled button recorded by refresh, which is what gets shaken.
    OnClickDisable(dict_disable[1]);
  }
  
  private void OnClick2Disable()
  {
    WEntry.instance.GetManager<WAudioManager>().Play(10003);
    OnClickDisable(dict_disable[2]);
  }
  
  private void OnClick3Disable()
  {
    WEntry.instance.GetManager<WAudioManager>().Play(10003);
    OnClickDisable(dict_disable[3]);
  }
  
  private void OnClick4Disable()
  {
    WEntry.instance.GetManager<WAudioManager>().Play(10003);
    OnClickDisable(dict_disable[4]);
  }
  
  private void OnClick5Disable()
  {
    WEntry.instance.GetManager<WAudioManager>().Play(10003);
    OnClickDisable(dict_disable[5]);
  }

	/// <summary>
	/// Stores the choice in Prefs first, then closes SelectLvSetPanel and opens SelectLevelPanel.
	/// </summary>
	private void OnClick(int midlv)
	{
    Prefs.curr_select_mid_lv = midlv;
    WEntry.instance.GetManager<WUIManager>().ClosePanel<SelectLvSetPanel>();

    WEntry.instance.GetManager<WUIManager>().OpenPanel<SelectLevelPanel>();
  }
  
  /// <summary>
  /// Shakes the button: it rotates to +30°, then −30°, then back to 0°, each step taking 0.15 s,
  /// for 0.45 s in total.
  /// </summary>
  private void OnClickDisable(Transform tf)
  {
    float time = 0.15f;
    float angle = 30f;

    Sequence s = DOTween.Sequence();
    s.Append(tf.transform.DORotate(new Vector3(0f, 0f, angle), time));
    s.Append(tf.transform.DORotate(new Vector3(0f, 0f, -angle), time));
    s.Append(tf.transform.DORotate(new Vector3(0f, 0f, 0f), time));
  }

  /// <summary>
  /// 计算大关下所有中级关卡 最大曲奇数量
  /// </summary>
  /// <param name="startLv"></param>
  /// <param name="endLv"></param>
  /// <returns></returns>
  private int calcMaxLettersNum(int startLv, int endLv)
  {
		int maxLettersNum = 0;
		int currLettersNum = 0;
		for (int i = startLv; i < endLv; i++)
    {
      LevelRowData row_data =
        WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<LevelSheetData>(string.Empty).GetRowData(i);
			currLettersNum = row_data.letters.Length;
			if (currLettersNum > maxLettersNum)
			{
				maxLettersNum = currLettersNum;
			}
    }

    return maxLettersNum;
  }

  public void playAnim()
  {
    if (this.iAnim != 0)
      return;

    // The title background is set transparent and fades in over 1 s while moving to y−5, then y+5,
    // then back to rest, about 1.05 s in total; the title text below does the same.
    float offset1 = 5f;
    Transform trans1 = GetComponentInNode<Transform>("Image_level_name_box");
    Image imgsBg = trans1.GetComponent<Image>();
    imgsBg.color = new Color(imgsBg.color.r, imgsBg.color.g, imgsBg.color.b,0f);
    imgsBg.DOFade(1f, 1.0f).SetEase(Ease.InCubic);    
    
    Sequence s1 = DOTween.Sequence();
    s1.Append(trans1.DOLocalMoveY(this.level_bg_y - offset1, 0.25f));
    s1.Append(trans1.DOLocalMoveY(this.level_bg_y + offset1, 0.4f));
    s1.Append(trans1.DOLocalMoveY(this.level_bg_y, 0.4f));


    float offset2 = 5f;
    Transform trans2 = GetComponentInNode<Transform>("Text_title");
    Text imgsTitle = trans2.GetComponent<Text>();
    imgsTitle.color = new Color(imgsTitle.color.r, imgsTitle.color.g, imgsTitle.color.b, 0f);
    imgsTitle.DOFade(1.0f, 1.0f).SetEase(Ease.InCubic);    
    
    Sequence s2 = DOTween.Sequence();
    s2.Append(trans2.DOLocalMoveY(this.level_txt_y - offset2, 0.25f));
    s2.Append(trans2.DOLocalMoveY(this.level_txt_y + offset2, 0.4f));
    s2.Append(trans2.DOLocalMoveY(this.level_txt_y, 0.4f));


    float ypos = 0f;
    int onePageMaxItemNum = 1;

    //中级关卡ID
    int midLevelId = row_data.startlv;
    // Uses the same slot-to-level mapping as refresh, so old_pos already holds every slot it
    // reads.
    for (onePageMaxItemNum = 1, midLevelId = row_data.startlv; midLevelId <= row_data.endlv; midLevelId++, onePageMaxItemNum++)
    {
      Transform trans = GetComponentInNode<Transform>("Item_" + onePageMaxItemNum);
      CanvasGroup cg = trans.GetComponent<CanvasGroup>();
      cg.alpha = 0f;
      cg.DOFade(1f, 1.0f).SetEase(Ease.InCubic);

      ypos = old_pos[onePageMaxItemNum];
      // Both the bounce size and the start delay grow with the slot: slot 1 moves ±8 after 0.05 s,
      // and slot 5 moves ±20 after 0.25 s, so the row ripples.
      float offset3 = 5 + onePageMaxItemNum * 3;
      this.iAnim++;

      Sequence s5 = DOTween.Sequence();
      s5.AppendInterval(onePageMaxItemNum * 0.05f);
      s5.Append(trans.transform.DOLocalMoveY((ypos - offset3), 0.25f));
      s5.Append(trans.transform.DOLocalMoveY((ypos + offset3), 0.4f));
      s5.Append(trans.transform.DOLocalMoveY(ypos, 0.4f));
      // Once every slot's sequence has finished, iAnim returns to 0 and playAnim can run again.
      s5.OnComplete(() => 
      { 
        this.iAnim--;
      });
    }
  }

  void OnTweenComplete()
  {
    Debug.Log("BigPanelItem:OnTweenComplete()");
  }

  public override void DoDestroy()
  {
    base.DoDestroy();
  }
}
