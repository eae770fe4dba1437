/*
 * Runs the in-level play screen. DoStart caches node references and wires button clicks. Open
 * resets the counters, loads the current level's title, tip cost and row data, and subscribes to
 * PlayScene events. Close unsubscribes those events and tears down bonus-word items. Scene events
 * drive most behaviour: onLineTipEvent lays out letter images for the word being traced, and
 * onAnswerEvent sends each answer to one of three paths: coin flights and streak banners, a
 * bonus-word fly-in, or a wrong-answer shake. Shared state ties the handlers together: count_right
 * and count_wrong for streaks, last_time as a timing gate for back clicks and the end-of-level
 * screen, and _bIsInAnimationState, which together with the open bonus popup makes IsInteractable
 * return false. The references cached in DoStart must exist before Open or any handler runs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using FenvaNix;

public class MainPanel : WPanel
{
    private Button switchButton;
    private Button backButton;
    private Button tipButton;
	private Button bonusWordsButton;

	private Text Text_bonus_words;
	private Text txt_bonous_title;
	private Text text_award_tip;
    private Text Text_title;

    /// <summary>
    /// RectTransform of the "Panel_Main" node; flying coins are parented to it, and its world
    /// position is projected into screenPos in initMainData.
    /// </summary>
    private Transform thiz;
    private Image Image_Word_Center;
    private Image Image_Pan_Center;
    private Image Image_word_spell_box_brown;
    private Image Image_word_spell_box_red;
    private Image Image_amazing;
    private Transform _guideFinger;
    private Animator Image_amazing_animator;
    private Text Text_coins_box_num;
    private Text Text_hint_coins_box;

    //pig 相机用的
    Vector3 screenPos; //猪猪 世界转ui  
    /// <summary>
    /// Assigned in Open from the current scene; Close, RefreshUi, CoinAnim and WorldToUIPoint
    /// dereference it, so they rely on Open having run first.
    /// </summary>
    private PlayScene playScene;

    private ScrollRect scroll;
    private Transform scroll_Content;
    private RectTransform scroll_Rect;

    /// <summary>
    /// Row of the level sheet for Prefs.CurrSelectLvId; OnClickTipButton reads its tip_coin as the
    /// hint price.
    /// </summary>
    private LevelRowData level_row_data;
    /// <summary>
    /// Animator on the "zhuanchang" node; PlayEnterSwitchAnim deactivates and reactivates it to
    /// restart it.
    /// </summary>
    private Animator zhuanchang;

    private int count_wrong = 0; // 错误计数
    private int count_right = 0; // 连续正确计数
    /// <summary>
    /// When count_wrong reaches this value, the tip button shake plays and count_wrong goes back to
    /// 0.
    /// </summary>
    private int max_error = 3;   // 最大错误

    // 切换动画
    private float last_time;
    /// <summary>
    /// Set true by startGame and false by OnBillingEvent; the back, switch and tip handlers return
    /// at once while it is false.
    /// </summary>
    private bool isGameStatus;
    private Animator mainAnimator;

    private Transform GameObject_HowToPlay_tf;
	private Transform HowToPlay_Img1;
	private Transform HowToPlay_Img2;
	/// <summary>
	/// Local positions the guide finger loops through linearly over 2 s in step 1; the first point
	/// is also where the finger is placed before the loop starts.
	/// </summary>
	public Vector3[] Guide1_Path = new Vector3[]
	{
		new Vector3(50f, -305),
		new Vector3(-75, -505),
		new Vector3(200, -505),
	};
	/// <summary>
	/// Same three points as Guide1_Path with the first two swapped, used for guide step 2.
	/// </summary>
	public Vector3[] Guide2_Path = new Vector3[]
	{
		new Vector3(-75, -505),
		new Vector3(50f, -305),
		new Vector3(200, -505),
	};
	private Transform GameObject_UI_tf;

	private RectTransform _guideTipBG;
	private Text _guideText;
	private Transform BonousWords_BG;
	private Transform Image_bonous_bg;
	private RectTransform extra_word_content;
	private Transform bonous_scroll_Content;

    /// <summary>
    /// Keyed by bonus word so reopening the popup only builds items for words not seen yet; Close
    /// detaches and cleans every item, then empties it.
    /// </summary>
    private Dictionary<string, ExtraWordItem> _extraWordItemDic = new Dictionary<string, ExtraWordItem>();

    /// <summary>
    /// Counts accepted back clicks; it is reset only in DoStart, so the every-second-click
    /// interstitial parity carries across level openings.
    /// </summary>
    private int closeTime = 0;

	/// <summary>
	/// The current infinite finger loop; it must be killed when the guide is hidden or when step 2
	/// replaces it, or it keeps running.
	/// </summary>
	private Tween _guideFingerTween;

    /// <summary>
    /// Set true when a bonus word starts flying and set false when any coin flight completes; while
    /// true, IsInteractable returns false.
    /// </summary>
    private bool _bIsInAnimationState = false;

	/// <summary>
	/// Seeds last_time with the construction time, so a back click within 3 s of construction is
	/// ignored by the gate in OnClickBackButton.
	/// </summary>
	public MainPanel() : base("Panel_Main") 
    {
		last_time = Time.time;
	}

    /// <summary>
    /// Raised by an accepted switch-button click; it is only invoked when at least one handler is
    /// attached.
    /// </summary>
    public event System.Action onClickSwitchBtn;
    /// <summary>
    /// Raised after a hint has been paid for in OnClickTipButton.
    /// </summary>
    public event System.Action onClickHelpBtn;

    /// <summary>
    /// Called from Open. mainAnimator must be assigned before PlayEnterSwitchAnim, because that
    /// method schedules a callback that fires its trigger 3 s later.
    /// </summary>
    public void startGame()
    {
        Debug.Log("MainPanel:startGame()");
        isGameStatus = true;
		mainAnimator = this.wAnimator.animator;
        //主界面广告条显示
        showAds();
        count_wrong = 0;
        count_right = 0;
        initMainData();
        PlayEnterSwitchAnim();
        // The bonus counter starts at 0 for each opening; only the bonus-word fly-in or RefreshUi
        // writes the real count.
        Text_bonus_words.text = "0";
    }
    public void closeGame()
    {
        Debug.Log("MainPanel:closeGame()");
    }

	/// <summary>
	/// Caches every node the handlers use. Transform.Find returns null for a missing child, so a
	/// renamed node surfaces as a NullReferenceException on the following GetComponent call.
	/// </summary>
	public override void DoStart() 
    {
		base.DoStart();
        // Resets the parity counter used by the back-button interstitial.
        closeTime = 0;

		this.thiz = this.GetComponentInNode<RectTransform>("Panel_Main");
		GameObject_UI_tf = this.GetComponentInNode<RectTransform>("GameObject_UI");

		GameObject_HowToPlay_tf = this.GetComponentInNode<RectTransform>("GameObject_HowToPlay");

        // The coin box button is wired to a toast handler rather than a shop.
        Button b = GameObject_UI_tf.Find("Image_coins_box").GetComponent<Button>();
        WEventTriggerListener.Get(b.gameObject).onClick = this.OnClickShopCB;

        switchButton = GameObject_UI_tf.Find("Button_Switch").GetComponent<Button>();
		WEventTriggerListener.Get(switchButton.gameObject).onClick = this.OnClickSwitchButton;

		backButton = GameObject_UI_tf.Find("Button_Back").GetComponent<Button>();
		WEventTriggerListener.Get(backButton.gameObject).onClick = this.OnClickBackButton; 

		tipButton = GameObject_UI_tf.Find("Button_Tip").GetComponent<Button>();
		WEventTriggerListener.Get(tipButton.gameObject).onClick = this.OnClickTipButton; 

		{
			BonousWords_BG = this.GetComponentInNode<Transform>("BonousWords_BG");

			Image_bonous_bg = this.GetComponentInNode<Transform>("Image_bonous_bg");

			extra_word_content = this.GetComponentInNode<RectTransform>("extra_word_content");


			bonusWordsButton = GameObject_UI_tf.Find("Button_bonus_words").GetComponent<Button>();
			WEventTriggerListener.Get(bonusWordsButton.gameObject).onClick = this.OnClickBonusWordsButton;
			Text_bonus_words = bonusWordsButton.transform.Find("Text").GetComponent<Text>();
			Text_bonus_words.text = "0";

			txt_bonous_title = Image_bonous_bg.Find("Text_title").GetComponent<Text>();
			text_award_tip = Image_bonous_bg.Find("Text_award_tip").GetComponent<Text>();

			txt_bonous_title.text = "Bonus Words";
			text_award_tip.text = "Words found that aren't in the puzzle.";

			// The bonus-words popup stays hidden until the bonus button toggles it.
			BonousWords_BG.gameObject.SetActive(false);
		}

        Text_title = this.GetComponentInNode<Text>("Text_title");
		Text_title = GameObject_UI_tf.Find("Text_title").GetComponent<Text>();

        Text_coins_box_num = GameObject_UI_tf.Find("Text_coins_box_num").GetComponent<Text>();
        Text_hint_coins_box = GameObject_UI_tf.Find("Text_hint_coins_box").GetComponent<Text>();
        //阴影部分 未点击
        Image_Word_Center = GameObject_UI_tf.Find("Image_Word_Center").GetComponent<Image>();
        Image_Pan_Center = this.GetComponentInNode<Image>("Image_Pan_Center");
        Image_Pan_Center = GameObject_UI_tf.Find("Image_Pan_Center").GetComponent<Image>();
        Image_word_spell_box_brown = GameObject_UI_tf.Find("Image_word_spell_box_brown").GetComponent<Image>();
        Image_word_spell_box_red = GameObject_UI_tf.Find("Image_word_spell_box_red").GetComponent<Image>();

        scroll = GameObject_UI_tf.Find("ScrollView_Hints").GetComponent<ScrollRect>();
        // Parent of the hint letter images; onLineTipEvent fills it, onClearTipEvent empties it,
        // and the answer animations move or rotate its children.
        scroll_Content = scroll.transform.Find("Viewport").Find("Content");
        scroll_Rect = scroll_Content.GetComponent<RectTransform>();
        zhuanchang = this.GetComponentInNode<Animator>("zhuanchang");

        Image_amazing = GameObject_UI_tf.Find("Image_amazing").GetComponent<Image>();
        Image_amazing_animator = Image_amazing.GetComponent<Animator>();

        {
            HowToPlay_Img1 = GameObject_HowToPlay_tf.Find("Img_1");
            HowToPlay_Img2 = GameObject_HowToPlay_tf.Find("Img_2");
            _guideTipBG = GameObject_HowToPlay_tf.Find("GuideTipBG").GetComponent<RectTransform>();
            _guideText = _guideTipBG.Find("GuideText").GetComponent<Text>();
            _guideFinger = GameObject_HowToPlay_tf.Find("GuideFinger");
        }
	}

    public void setUpCoinNum(int num)
    {
        Text_coins_box_num.text = num.ToString();
    }
    public void setBottomCoinNum(int num)
    {
        Text_hint_coins_box.text = num.ToString();
    }
    public void setTitle(string msg)
    {
        Text_title.text = msg;
    }
    // 初始化主菜单数据
    public void initMainData()
    {
        // Projects the panel root through the UI manager's camera into screen coordinates and
        // keeps the result in screenPos.
        screenPos = WEntry.instance.GetManager<UIManager>().camera.WorldToScreenPoint(thiz.position);
        
        // The title comes from the selected mid-level and the level index, while the tip cost and
        // row data below use CurrSelectLvId.
        string title = Prefs.getLevelTitle(Prefs.curr_select_mid_lv, Prefs.Cur_select_lv_Index);
        setTitle(title);

        //提示操作的代价，即提示后需要减掉的金币数
        int tip_coin = Prefs.getLevelTipCoin(Prefs.CurrSelectLvId);
        setBottomCoinNum(tip_coin);
        //当前的金币数
        int curr_coin_num = Prefs.coinNum;
        setUpCoinNum(curr_coin_num);

		// The bonus button appears once enableShowExtraWords is 1 or the level index is at least
		// 13. The flag is then written as 1, so the first condition holds afterwards even on a
		// lower index; for example, index 13 sets it, and a later index 2 still shows the button.
		if(Prefs.enableShowExtraWords == 1 || Prefs.Cur_select_lv_Index >= 13)
		{
			bonusWordsButton.gameObject.SetActive(true);
			Prefs.enableShowExtraWords = 1;
		}
		else
		{	
			bonusWordsButton.gameObject.SetActive(false);
		}

        WSheetDataPool pool = WEntry.instance.GetLogic<WSheetDataPool>();

        //当前选择的关卡ID 要从这里面取一些数据出来的 WORD
        level_row_data = pool.GetSheet <LevelSheetData>().GetRowData(Prefs.CurrSelectLvId);
        // Removes hint letters left from a previous word or level and hides the spell boxes.
        onClearTipEvent();
    }

    /// <summary>
    /// 面板打开时候调用
    /// </summary>
    /// <param name="direct"></param>
    /// <param name="args"></param>
    public override void Open(bool direct = false, params object[] args) 
    {
		// Order matters: startGame resets state before the scene handlers are attached. The cast
		// throws an InvalidCastException if the current scene is not a PlayScene. The same
		// handlers are removed in Close, so each Open must be paired with one Close to avoid
		// double subscriptions.
		base.Open(direct, args);
        //需要完成面板交互的相关逻辑
        startGame();
        playScene = (PlayScene)WEntry.instance.GetManager<WSceneManager>().currentScene;

        playScene.onLineTipEvent += onLineTipEvent;
        playScene.onClearTipEvent += onClearTipEvent;
        playScene.OnBillingEvent += OnBillingEvent;
        //答案事件触发动作
        playScene.onAnswerEvent += onAnswerEvent;

        playScene.onRewardEvent += onRewardEvent;
        playScene.onCoinAnimEntity += this.onCoinAnimEntity;

        // Runs after startGame, so the guide's 1 s callback and the ad callback are scheduled in
        // the same opening.
        showHowToPlay();

		AdManager.Instance.HideBanner ();
    }

    private void showAds()
    {
        Debug.Log("MainPanel:showAds()");
        // With ads enabled, onShowAds runs after a 1 s callback delay; otherwise only a log line
        // is written.
        if (Prefs.needShowAds)
        {
            Debug.Log("MainPanel:showAds() true");
            WEntry.instance.GetManager<WCallBackManager>().AddCallBack(1.0f, onShowAds);
        }else
        {
            Debug.Log("MainPanel:showAds() false");
        }
    }
    /// <summary>
    /// Increments PlayTimeTrack, which OnBillingEventCB later passes to the rate-board check, then
    /// shows an interstitial and reports the level start. The level name is relative to defaultLv;
    /// for example, CurrSelectLvId 1005 with defaultLv 1001 gives "level_5".
    /// </summary>
    private void onShowAds(params object[] args)
    {
        int track = Prefs.PlayTimeTrack;
        Prefs.PlayTimeTrack++;
        //需要完成面板交互的相关逻辑
		MagicSingleton<MagicSdk>.Instance.onEvent("Interstitial_AD");
        MagicSDKUtil.MagicShowInterstitial();

        string lv_event_name = "level_" + (Prefs.CurrSelectLvId - Prefs.defaultLv + 1);
        Debug.Log("MainPanel:onShowAds() lv_event_name:" + lv_event_name);

		AdManager.Instance.StartLevel(lv_event_name);
		MagicSingleton<MagicSdk>.Instance.startLevel(lv_event_name);
		MagicSingleton<MagicSdk>.Instance.onEvent("Game_start");
    }

    // 展示说明界面
    private void showHowToPlay()
    {
        // A new-player value of 0 shows the guide after 1 s; any other value hides it.
        if(Prefs.getIsNewPlayer() == 0)
        {
            WEntry.instance.GetManager<WCallBackManager>().AddCallBack(1.0f, onShowHowToPlay);
        }else
        {
            setHowToPlayStatus(false);
        }
    }
    public void setHowToPlayStatus(bool status)
    {
        GameObject_HowToPlay_tf.gameObject.SetActive(status);
        // Hiding the guide also stops its looping finger.
        if (!status && _guideFingerTween != null)
        {
            // Kill(false) stops the tween where it is, without jumping to its end position.
            _guideFingerTween.Kill(false);
        }
    }
    // 第一界面
    private void onShowHowToPlay(params object[] args)
	{
		GameObject_HowToPlay_tf.gameObject.SetActive (true);
		onShowHowToPlayStep1 (1);
	}
    // 步骤 第一次和第二次两个步骤
	public void onShowHowToPlayStep1(int step)
	{
        if (step == 1)
        {
			// Slides the tip background to x = -110 over 1 s with an overshoot ease.
			_guideTipBG.DOLocalMoveX(-110f,1f).SetEase(Ease.OutBack);
            _guideFinger.gameObject.SetActive(true);
            // Places the finger on the first path point so the loop does not start with a jump.
            _guideFinger.localPosition = Guide1_Path[0];
            HowToPlay_Img1.gameObject.SetActive(true);
            HowToPlay_Img2.gameObject.SetActive(false);
			_guideText.text = WTools.GetLanguageText(10048, WEntry.instance.config.currentLanguage);
            // SetLoops(-1) repeats forever; the tween is kept so step 2 or
            // setHowToPlayStatus(false) can kill it.
            _guideFingerTween = _guideFinger.DOLocalPath(Guide1_Path, 2f, PathType.Linear).SetLoops(-1);
        }
        else if (step == 2)
        {
            // Stops the step 1 loop before the step 2 loop takes over the same finger.
            _guideFingerTween.Kill(false);
            _guideFinger.gameObject.SetActive(true);
            _guideFinger.localPosition = Guide2_Path[0];
            HowToPlay_Img1.gameObject.SetActive(false);
            HowToPlay_Img2.gameObject.SetActive(true);
            _guideText.text = WTools.GetLanguageText(10049, WEntry.instance.config.currentLanguage);
            _guideFingerTween = _guideFinger.DOLocalPath(Guide2_Path, 2f, PathType.Linear).SetLoops(-1);
        }
    }
    /// <summary>
    /// Mirrors Open: it removes exactly the handlers Open added, resets the bonus label and
    /// animation flag, tears down popup items, and hides the popup and guide before base.Close.
    /// </summary>
    public override void Close(bool direct = false) 
    {
        playScene.onLineTipEvent -= onLineTipEvent;
        playScene.onClearTipEvent -= onClearTipEvent;
        playScene.OnBillingEvent -= OnBillingEvent;
        //答案事件触发动作
        playScene.onAnswerEvent -= onAnswerEvent;

        playScene.onRewardEvent -= onRewardEvent;
        playScene.onCoinAnimEntity -= this.onCoinAnimEntity;

        Text_bonus_words.text = "0";

        foreach (var e in _extraWordItemDic.Values)
        {
            // Each item is detached from the popup content before DoClean, so nothing is left
            // under extra_word_content when the dictionary is cleared.
            e.gameObject.transform.SetParent(null);
            e.DoClean();
        }
        _bIsInAnimationState = false;
        _extraWordItemDic.Clear();
        BonousWords_BG.gameObject.SetActive(false);
        setHowToPlayStatus(false);

        base.Close(direct);
    }
    public override void DoDestroy() 
    {
        base.DoDestroy();
    }

    /// <summary>
    /// ui 重新调整
    /// </summary>
    public void RefreshUi()
    {
        Text_bonus_words.text = playScene.condidate_thesaurus_list.Count > 0 ? playScene.condidate_thesaurus_list.Count.ToString() : "0";
    }

    //提示词汇回调事件
    public void onLineTipEvent(string word)
    {
        Debug.Log("MainPanel:onLineTipEvent() word:" + word);
        onClearTipEvent();
        float scale = 1.0f;
        for (int i = 0; i < word.Length; i++)
        {
            // The new object is created with an Image component, so GetComponent<Image> below
            // finds one.
            GameObject image = new GameObject("Image" + i, typeof(Image));
            image.transform.SetParent(scroll_Content);
            image.transform.localPosition = new Vector3(0, 0, 0);
            Vector2 spellbg_size = new Vector2((i+1) * 67.0f + 30.0f, Image_word_spell_box_brown.GetComponent<RectTransform>().sizeDelta.y);

            image.transform.localScale = new Vector3(scale, scale, scale);
            Sprite sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.word, "img_" + word[i]);
            image.GetComponent<Image>().sprite = sprite;
            // Restores the scale that HideWordSpellBG set to zero, making the boxes visible again.
            Image_word_spell_box_brown.transform.localScale = Vector3.one;
            Image_word_spell_box_red.transform.localScale = Vector3.one;
            Image_word_spell_box_brown.GetComponent<RectTransform>().sizeDelta = spellbg_size;
            Image_word_spell_box_red.GetComponent<RectTransform>().sizeDelta = spellbg_size;
        }
    }

    /// <summary>
    /// Destroy is deferred until the end of the frame, so childCount stays the same during the loop
    /// and every index stays valid.
    /// </summary>
    public void onClearTipEvent()
    {
        //移除所有子对象 
        for (int i = 0; i < scroll_Content.childCount; i++)
        {
            GameObject.Destroy(scroll_Content.GetChild(i).gameObject);
        }

        HideWordSpellBG();
    }

    /// <summary>
    /// Hides the boxes by scaling them to zero rather than deactivating them. The brown box is left
    /// active and the red one inactive, so the next word shows brown until a wrong answer swaps
    /// them.
    /// </summary>
    private void HideWordSpellBG()
    {
        Vector3 empty = new Vector3(0, 0, 0);
        Image_word_spell_box_brown.transform.localScale = empty;
        Image_word_spell_box_red.transform.localScale = empty;
        Image_word_spell_box_brown.gameObject.SetActive(true);
        Image_word_spell_box_red.gameObject.SetActive(false);
    }

    //答案提示回调事件
    public void onAnswerEvent(bool isAnswerRight, bool isAnswerRightCondidateThesaurus, bool isRepeatAnswer, string word)
    {
        Debug.Log("MainPanel:onAnswerEvent()");

		if (isAnswerRight)
        {
            // Any correct word, repeated or not, ends the run of wrong answers.
            count_wrong = 0;

            //重复的答案不加金币
            if (!isRepeatAnswer)
            {
                // Only new correct words extend the streak and start coin flights.
                this.count_right++;
                CoinAnim(word);
                WEntry.instance.GetManager<WAudioManager>().Play(10006);
            }
            else
            {
                WEntry.instance.GetManager<WAudioManager>().Play(10008);
            }

            // A banner plays only at streaks of exactly 3, 4 and 5. Bonus words leave count_right
            // unchanged, and only a wrong answer or startGame resets it. Each banner also moves
            // last_time, which delays the back-button gate and the end-of-level screen.
            if (count_right == 3)
            {
                WEntry.instance.GetManager<WAudioManager>().Play(10014);
                //nice
                var sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.sprite2dui, "img_nice");
                Image_amazing.sprite = sprite;
                Image_amazing_animator.SetTrigger("opening");
                last_time = Time.time;
            }
            else if (count_right == 4)
            {
                WEntry.instance.GetManager<WAudioManager>().Play(10015);
                //great
                var sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.sprite2dui, "img_great");
                Image_amazing.sprite = sprite;
                Image_amazing_animator.SetTrigger("opening");
                last_time = Time.time;
            }
            else if (count_right == 5)
            {
                WEntry.instance.GetManager<WAudioManager>().Play(10016);
                //amazing
                var sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.sprite2dui, "img_amazing");
                Image_amazing.sprite = sprite;
                Image_amazing_animator.SetTrigger("opening");
                last_time = Time.time;
            }
            else if (count_right == 6)
            {
                
            }
        }
        else
        {
            // Persists the full bonus list for the level as one comma-joined string; for example,
            // a list of "ART" and "RAT" is stored as "ART,RAT".
            if (isAnswerRightCondidateThesaurus)
            {
                // 存储当前已经收集的扩展句子
                PlayScene playScene = (PlayScene)WEntry.instance.GetManager<WSceneManager>().currentScene;
                string need_to_save_str = string.Join(",", playScene.condidate_thesaurus_list.ToArray());
                Debug.Log("MainPanel:onAnswerEvent() need_to_save_str:" + need_to_save_str);

                // 存储
                Prefs.setLevelGotStatus(Prefs.CurrSelectLvId, need_to_save_str);

                // The count is captured now and written to the label only when the delayed call
                // runs.
                int cnt = playScene.condidate_thesaurus_list.Count;

                if (cnt > 0)
                {
                    // 如果不是重复的就要播放
                    if (!isRepeatAnswer)
                    {
                        WEntry.instance.GetManager<WAudioManager>().Play(10006);
                        // Blocks IsInteractable until the coin flight started in the delayed call
                        // completes.
                        _bIsInAnimationState = true;
                        #region
                        {
                            bonusWordsButton.gameObject.SetActive(true);
                            Vector3 world_pos = bonusWordsButton.transform.position;
                            // The coin lands 7 units to the right of the coin-count text.
                            Vector3 target_pos = new Vector3(Text_coins_box_num.transform.position.x + 7f,
                                                              Text_coins_box_num.transform.position.y,
                                                              Text_coins_box_num.transform.position.z);


                            // The first letter flies for 0.8 s and each later letter is shorter by
                            // 0.8/(n+1). With 3 letters the step is 0.2, giving 0.8, 0.6 and 0.4
                            // s. totalTime stays 0.8, so the delayed call fires after the longest
                            // flight.
                            var offset = 0.8f;
                            var totalTime = offset;

                            // The children are copied first because reparenting in the next loop
                            // removes them from scroll_Content and changes childCount.
                            List<Transform> wordTransformList = new List<Transform>();
                            for (int i = 0; i < scroll_Content.childCount; i++)
                            {
                                var obj = scroll_Content.GetChild(i).gameObject.transform;
                                wordTransformList.Add(obj);
                            }

                            var wordExpand = 0.8f / (wordTransformList.Count + 1);
                            for (int i = 0; i < wordTransformList.Count; i++)
                            {
                                // Moving the letters out of scroll_Content means a later
                                // onClearTipEvent will not destroy them mid-flight. Making each
                                // the first sibling draws it behind the other UI under
                                // GameObject_UI_tf.
                                wordTransformList[i].SetParent(GameObject_UI_tf);
                                wordTransformList[i].SetAsFirstSibling();
                                PlayWordFlyToPigAnim(wordTransformList[i], offset);
                                offset -= wordExpand;
                            }

                            HideWordSpellBG();
                            // After the flights, this destroys the letters, pulses the bonus
                            // button to 1.1x and back over 0.1 s each, shows the count, and flies
                            // a coin from near the button to the coin box. That coin's completion
                            // adds 1 to Prefs.coinNum and clears _bIsInAnimationState.
                            DOVirtual.DelayedCall(totalTime, () =>
                            {
                                for (int i = 0; i < wordTransformList.Count; i++)
                                {
                                    GameObject.Destroy(wordTransformList[i].gameObject);
                                }
                                wordTransformList.Clear();

                                bonusWordsButton.transform.DOScale(Vector3.one * 1.1f, .1f).
                                OnComplete(() =>
                                {
                                    bonusWordsButton.transform.DOScale(Vector3.one, .1f);
                                });

                                Text_bonus_words.text = cnt.ToString();
                                flyCoinAnim(world_pos + new Vector3(4, -4, 0), target_pos);
                            });
                        }
                        #endregion
                    }
                    else
                    {
                        // A repeated bonus word only gets a sound and a button pulse, with no save
                        // animation or coin.
                        WEntry.instance.GetManager<WAudioManager>().Play(10008);
                        bonusWordsButton.transform.DOScale(Vector3.one * 1.1f, .1f).
                        OnComplete(() =>
                        {
                            bonusWordsButton.transform.DOScale(Vector3.one, .1f);
                        });
                    }
                }
                else
                {
                    Text_bonus_words.text = "0";
                }
            }
            else
            {
                // Wrong answer: the sound plays, the wrong count grows and the streak is broken.
                WEntry.instance.GetManager<WAudioManager>().Play(10007);
                count_wrong++;
                count_right = 0; // 错误之后连续正确清空

                // On the third consecutive wrong answer, the tip button rocks between -25 and 25
                // degrees in 0.15 s steps. The five appended rotations plus the final scale-back
                // to 1 take 6 * 0.15 = 0.9 s.
                if (count_wrong >= max_error)
                {
                    count_wrong = 0;
                    float speed = 0.15f;
                    var seq = DOTween.Sequence();
                    seq.Append(tipButton.transform.DORotate(new Vector3(0f, 0f, -25f), speed))
                        .Insert(0.0f, tipButton.transform.DOScale(1.08f, speed))
                        .Append(tipButton.transform.DORotate(new Vector3(0f, 0f, 25f), speed))
                        .Insert(speed, tipButton.transform.DOScale(0.92f, speed))
                        .Append(tipButton.transform.DORotate(new Vector3(0f, 0f, -25f), speed))
                        .Insert(0.0f, tipButton.transform.DOScale(1.08f, speed))
                        .Append(tipButton.transform.DORotate(new Vector3(0f, 0f, 25f), speed))
                        .Insert(2 * speed, tipButton.transform.DOScale(0.92f, speed))
                        .Append(tipButton.transform.DORotate(new Vector3(0f, 0f, 0f), speed))
                        .Append(tipButton.transform.DOScale(1.0f, speed));
                }

                // Swaps the brown spell box for the red one; HideWordSpellBG swaps them back when
                // the hint row is cleared.
                Image_word_spell_box_brown.gameObject.SetActive(false);
                Image_word_spell_box_red.gameObject.SetActive(true);
                //增加动画
                for (int i = 0; i < scroll_Content.childCount; i++)
                {
                    var tran = scroll_Content.GetChild(i).gameObject.transform;
                    // From() makes each letter start rotated 20 degrees and turn back to its
                    // current rotation over 0.25 s.
                    tran.DORotate(new Vector3(0f, 0f, 20f), 0.25f, RotateMode.FastBeyond360).From();
                }
            }
        }
    }
    // 回调增加的奖励
	public void onRewardEvent(int add_reward_num, string word)
    {
        WEntry.instance.GetManager<WAudioManager>().Play(10009);
        // 回调设置
        setUpCoinNum(Prefs.coinNum);
    }
    /// <summary>
    /// The click sound plays even when the 3 s gate then rejects the click. For example, with
    /// last_time at 10.0, a click at 11.5 gives a spare time of 1.5 and is ignored. An accepted
    /// click closes this panel, opens level selection and reports the level as failed.
    /// </summary>
    private void OnClickBackButton(GameObject obj)
    {
        Debug.Log("MainPanel:OnClickBackButton()");
        if (!isGameStatus)
        {
            return;
        }

        WEntry.instance.GetManager<WAudioManager>().Play(10003);

		float spare_time =  Time.time - last_time;
		if(spare_time < 3.0f)
		{
			return;
		}

		last_time = Time.time;

        closeTime++;

        WEntry.instance.GetManager<WUIManager>().ClosePanel<MainPanel>(false);
		WEntry.instance.GetManager<WUIManager>().OpenPanel<SelectLevelPanel>(false, null);
        WEntry.instance.GetManager<WAudioManager>().Play(10001);

        string lv_event_name = "level_" + (Prefs.CurrSelectLvId - Prefs.defaultLv + 1);
        Debug.Log("MainPanel:OnClickBackButton() lv_event_name:" + lv_event_name);

		AdManager.Instance.FailLevel (lv_event_name);
		MagicSingleton<MagicSdk>.Instance.failLevel(lv_event_name);
		MagicSingleton<MagicSdk>.Instance.onEvent("Game_end");

        // Shows an interstitial on every second accepted back click: the 2nd, 4th and so on.
        if (closeTime % 2 == 0)
        {
            Debug.Log("----->2 times,show the interstitial ad");
			AdManager.Instance.ShowInterstitial("main");
        }
    }

	/// <summary>
	/// Opens level selection only; it is reached through OnPlayExitSwitchAnimCB.
	/// </summary>
	private void OnClickBackButtonCB()
	{
		WEntry.instance.GetManager<WUIManager>().OpenPanel<SelectLevelPanel>(false, null);
	}


    // 金币框点击，弹出提示
    private void OnClickShopCB(GameObject obj)
    {
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");

        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");

        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>

        {
            AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", WTools.GetLanguageText(10050, WEntry.instance.config.currentLanguage));

            AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString, Toast.GetStatic<int>("LENGTH_SHORT"));

            toast.Call("show");

        })); 
    }

    // 切换按钮回调
    private void OnClickSwitchButton(GameObject obj)
    {
        Debug.Log("MainPanel:OnClickSwitchButton()");
        if (!isGameStatus)
        {
            return;
        }

        WEntry.instance.GetManager<WAudioManager>().Play(10012);

        if (onClickSwitchBtn != null)
        {
            this.onClickSwitchBtn();
        }  
    }

    // 播放makegif里的切关卡等待动画--猪猪
    private void PlayEnterSwitchAnim()
    {
		
        zhuanchang.gameObject.SetActive(false);
        zhuanchang.gameObject.SetActive(true);
		WEntry.instance.GetManager<WCallBackManager>().AddCallBack(3f, PlayEnterSwitchAnimCB); 
    }

    private void PlayEnterSwitchAnimCB(params object[] args)
    {
        mainAnimator.SetTrigger("opening");
    }

    // 播放退出动画
    public void PlayExitSwitchAnim()
    {
        // Fires the "closing" trigger on the animator cached in startGame, so startGame must have
        // run first.
        mainAnimator.SetTrigger("closing");
    }

    private void OnPlayExitSwitchAnimCB(params object[] args)
    {
        OnClickBackButtonCB();
    }

	/// <summary>
	/// Toggles the popup by passing the opposite of its current active state.
	/// </summary>
	private void OnClickBonusWordsButton(GameObject obj)
    {
		OpenExtraWordUI(!BonousWords_BG.gameObject.activeSelf);
		WEntry.instance.GetManager<WAudioManager>().Play(10003);
    }

    // 点击了提示
    private void OnClickTipButton(GameObject obj)
    {
        Debug.Log("MainPanel:OnClickTipButton()");
        if (!isGameStatus)
        {
            return;
        }

        if (level_row_data.tip_coin > Prefs.coinNum)
        {
            Debug.Log("MainPanel:OnClickTipButton() coin not enough!!!");
            WEntry.instance.GetManager<WUIManager>().OpenPanel<PayTipPanel>(false);
            //此处需要添加视频广告的调用 注册回调方法

            AdManager.Instance.AddAction("video", UpdateCoinsNum);

			MagicSingleton<MagicSdk>.Instance.onEvent("hint_fail");
        }
        else
        {
			MagicSingleton<MagicSdk>.Instance.onEvent("hint_click");
            WEntry.instance.GetManager<WAudioManager>().Play(10013);
            Prefs.coinNum = Prefs.coinNum - level_row_data.tip_coin;
            int curr_coin_num = Prefs.coinNum;
            setUpCoinNum(curr_coin_num);

            if (onClickHelpBtn != null)
            {
                this.onClickHelpBtn(); // 点击提示，触发点击事件，回调给playscene做处理！！！
            }
        }
    }

    /// <summary>
    /// 更新现在有的金币数量
    /// </summary>
    private void UpdateCoinsNum()
    {
        Debug.Log("----->MainPanel::UpdateCoinsNum()");
    }

    /// <summary>
    /// Handles the end of a level. Clearing isGameStatus blocks the buttons, then the result screen
    /// is scheduled. Within 3 s of last_time the delay is 0.8 + (2 - spare): a spare time of 1.0
    /// gives 1.8 s and 2.5 gives 0.3 s. Otherwise the delay is 1 s and last_time is moved to now.
    /// The finish events are reported at once.
    /// </summary>
    private void OnBillingEvent()
    {
        isGameStatus = false;

		float spare_time =  Time.time - last_time;

		if(spare_time < 3.0f)
		{
			WEntry.instance.GetManager<WCallBackManager>().AddCallBack(0.8f + (2f - spare_time), OnBillingEventCB);
		}else{
			last_time = Time.time;
			WEntry.instance.GetManager<WCallBackManager>().AddCallBack(1.0f, OnBillingEventCB);
		}

        //关卡通过埋点触发逻辑
        string lv_event_name = "level_" + (Prefs.CurrSelectLvId - Prefs.defaultLv + 1);
        Debug.Log("MainPanel:OnBillingEvent () lv_event_name:" + lv_event_name);
		AdManager.Instance.FinishLevel (lv_event_name);
		MagicSingleton<MagicSdk>.Instance.finishLevel(lv_event_name);
		MagicSingleton<MagicSdk>.Instance.onEvent("Game_end");
			
    }

    // 显示过关评价界面
    private void OnBillingEventCB(params object[] args)
    {
        Debug.Log("---------------------------------------------------------");
        Prefs.isNeedShowBillingAfterRate = false;
        bool showShareCardBool = false;
        bool showRate = MagicSDKUtil.ShowRateBoard(Prefs.PlayTimeTrack, Prefs.isNeedShowBillingAfterRate, out showShareCardBool);
        //开启评分大斧面板
        if (showRate)
        {
            if (showShareCardBool)
            {
                Prefs.isNeedShowBillingAfterRate = true;
                WEntry.instance.GetManager<WUIManager>().OpenPanel<RatingStarPanel>(false);
            }
            else
            {
                Prefs.isNeedShowBillingAfterRate = true;
                WEntry.instance.GetManager<WUIManager>().OpenPanel<RatingPanel>(false);
            }
        }
        else
        {
            Debug.Log("----->MainPannel Prefs.showBilling index : " + Prefs.currentToSolveMaxLevelIndex);

            Prefs.showBilling(); // 显示billing

            if (Prefs.currentToSolveMaxLevelIndex < 8)
            {
                if (Prefs.currentToSolveMaxLevelIndex % 2 == 0)
                {
					AdManager.Instance.ShowInterstitial("main");
                }
            }
            else
            {
				AdManager.Instance.ShowInterstitial("main");
            }
        }
    }

    /// <summary>
    /// Polls the shared flag once per frame. Clearing it before the update means each raise
    /// refreshes the label once.
    /// </summary>
    public override void DoUpdate()
    {
        base.DoUpdate();
        if (Prefs.isUpdateCoinNum)
        {
            Prefs.isUpdateCoinNum = false;
            setUpCoinNum(Prefs.coinNum);
        }
    }

    public void onTouchedBegan()
    {
    }
    public void onTouchedMoved()
    {
    }
    public void onTouchedEnded()
    {
    }

    // 金币动画
    private void CoinAnim(string word)
    {
		int count = 0;
		var we_list = playScene.word_dict[word];
		foreach (WordEntity we in we_list)
		{
			if(we.isCoinStatus() &&  !we.isPlayCoinAnimStatus())
			{
				CoinAnimEntity(we, count);
				count++;
			}

		}
    }

    /// <summary>
    /// Scene event handler that forwards to CoinAnimEntity with the index the scene supplies.
    /// </summary>
    public void onCoinAnimEntity(WordEntity we, int index)
    {
        CoinAnimEntity(we, index);
    }

	/// <summary>
	/// The status check plus setIsPlayCoinAnimAsTrue lets each entity launch its coin once, whether
	/// it comes through CoinAnim or the scene event. The start point is converted from the game
	/// camera into the UI plane, and the target is 10 units right of the coin text.
	/// </summary>
	private void CoinAnimEntity(WordEntity we, int index)
	{
		if(we.isCoinStatus() &&  !we.isPlayCoinAnimStatus())
		{
			we.setIsPlayCoinAnimAsTrue(); // 标示播放金币成功了

			Vector3 world_pos = WorldToUIPoint(we.transform.position);
			Vector3 target_pos = new Vector3(Text_coins_box_num.transform.position.x + 10,
				Text_coins_box_num.transform.position.y,
				Text_coins_box_num.transform.position.z);

			flyCoinAnim(world_pos, index, target_pos);
			//飞出来的金币
		}
	}

    /// <summary>
    /// Both the letter (after reparenting) and the bonus button are direct children of
    /// GameObject_UI_tf, so the button's local position is in the letter's space. The letter starts
    /// tilted 60 degrees and follows a Catmull-Rom curve through a midpoint raised by (20, 100) to
    /// 20 left and 50 above the button. From 0.1 s in, it turns to -60 degrees and shrinks to 0.2x.
    /// </summary>
    private void PlayWordFlyToPigAnim(Transform trans, float time)
    {
        trans.localRotation = Quaternion.Euler(new Vector3(0, 0, 60));
        Vector3 endPos = bonusWordsButton.transform.localPosition + new Vector3(-20, 50);
        Vector3 middle = (trans.localPosition + endPos) / 2 + new Vector3(20, 100, 0);
        var actionSeq = DOTween.Sequence();
        actionSeq.Append(trans.transform.DOLocalPath(new Vector3[] { middle, endPos }, time, PathType.CatmullRom).SetEase(Ease.Linear))
            .Insert(.1f, trans.transform.DOLocalRotate(new Vector3(0, 0, -60), time).SetEase(Ease.Linear))
            .Insert(.1f, trans.transform.DOScale(Vector3.one * 0.2f, time).SetEase(Ease.Linear));
    }

    /// <summary>
    /// The world position is set before SetParent, and SetParent keeps world placement by default,
    /// so the coin starts where requested. The coin grows from 0.3x to 1x while moving for 0.5 s.
    /// It is then destroyed, and the sequence completion adds one coin to Prefs.coinNum and clears
    /// _bIsInAnimationState.
    /// </summary>
    private void flyCoinAnim(Vector3 world_pos, Vector3 target_pos)
    {
        WEntry.instance.GetManager<WAudioManager>().Play(10009);
        GameObject go = new GameObject("coin_obj_1", typeof(Image));

        float _speed = 0.5f;

        go.transform.position = world_pos;
        go.transform.SetParent(this.thiz);
        go.transform.localScale = Vector3.one * 0.3f;

        go.transform.localRotation = Quaternion.identity;
        //这里不能设置 localPosition 因为是UI 会导致偏移

        Image obj_image = go.GetComponent<Image>();
        Sprite sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.sprite2dui, "img_coin");
        obj_image.sprite = sprite;

        float times = _speed;
        float _speed_1 = 1.0f;

        var seq = DOTween.Sequence();
        seq.Append(go.transform.DOMove(target_pos, times).SetEase(Ease.Flash));
        seq.Insert(0f,go.transform.DOScale(new Vector3(_speed_1, _speed_1, _speed_1), times).SetEase(Ease.Linear));

        seq.AppendCallback(() => 
        {
            GameObject.DestroyImmediate(go);
        }).OnComplete(() =>
        {
            Prefs.coinNum += 1;
            _bIsInAnimationState = false;
        });
    }

	/// <summary>
	/// Indexed variant for word coins: each coin waits index * 0.2 s before its 0.5 s move, so
	/// index 2 starts after 0.4 s. Completion clears _bIsInAnimationState but does not change
	/// Prefs.coinNum.
	/// </summary>
	private void flyCoinAnim(Vector3 world_pos, int index, Vector3 target_pos)
	{
        WEntry.instance.GetManager<WAudioManager>().Play(10009);
        GameObject go = new GameObject("coin_obj_" + index, typeof(Image));

        float _speed = 0.5f;

		go.transform.position = world_pos;
		go.transform.SetParent(this.thiz);
		go.transform.localScale = Vector3.one;
		go.transform.localRotation = Quaternion.identity;


		Image obj_image = go.GetComponent<Image>();
		Sprite sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.sprite2dui, "img_coin");
		obj_image.sprite = sprite;

        float times = _speed;
        float _speed_1 = 0.5f;
        var seq = DOTween.Sequence();
        //延迟几秒播放
        seq.AppendInterval(index * 0.2f);
        seq.Append(go.transform.DOMove(target_pos, times).SetEase(Ease.Flash));
        seq.Insert(0f, go.transform.DOScale(new Vector3(_speed_1, _speed_1, _speed_1), times).SetEase(Ease.Flash));

        seq.AppendCallback(() => 
        {
            GameObject.DestroyImmediate(go);
        
        }).OnComplete(() => 
        {
            _bIsInAnimationState = false;
        });
    }

    /// <summary>
    /// Converts a game-world position to a UI-camera world position. The depth passed to
    /// ScreenToWorldPoint is the z distance from the UI camera to the coin text, so the result lies
    /// in that text's plane and DOMove toward the coin box stays at the same depth.
    /// </summary>
    private Vector3 WorldToUIPoint(Vector3 world_pos)
    {
        float uip_z_dis = this.Text_coins_box_num.transform.position.z - WEntry.instance.GetManager<UIManager>().camera.transform.position.z;
        Vector3 v_v3 = playScene.gamingCamera.camera.WorldToScreenPoint(world_pos); // 世界转屏幕
        Vector3 v_ui_v3 = new Vector3(v_v3.x, v_v3.y, uip_z_dis);
        Vector3 v_ui = WEntry.instance.GetManager<UIManager>().camera.ScreenToWorldPoint(v_ui_v3);

        Debug.Log("world_pos:" + world_pos.ToString());
        Debug.Log("v_v3:" + v_v3.ToString());
        Debug.Log("v_ui:" + v_ui.ToString());

        return v_ui;
    }

    /// <summary>
    /// 是否可以响应点击
    /// </summary>
    /// <returns></returns>
    public bool IsInteractable()
    {
        bool bIsTop = WEntry.instance.GetManager<WUIManager>().IsPanelOnTop(this);
        return bIsTop && !BonousWords_BG.gameObject.activeSelf && !_bIsInAnimationState;
    }

	/// <summary>
	/// When showing, the popup scales from 0 to 1 over 0.25 s, and the content height is (count/2 +
	/// 1) * 40 using integer division: 5 words give 120 and 0 words give 40. Items are built only
	/// for words not yet in the dictionary. Hiding scales the popup to 0, then deactivates it when
	/// the tween completes.
	/// </summary>
	private void OpenExtraWordUI(bool bIsShow)
    {
        if (bIsShow)
        {
            BonousWords_BG.gameObject.SetActive(true);
            Image_bonous_bg.localScale = Vector3.zero;
            Image_bonous_bg.DOScale(Vector3.one, 0.25f);

			var playScene = (PlayScene)WEntry.instance.GetManager<WSceneManager>().currentScene;

			var bonus_words_cnt = playScene.condidate_thesaurus_list.Count;
            extra_word_content.sizeDelta = new Vector2(extra_word_content.sizeDelta.x, (bonus_words_cnt / 2 + 1) * 40);
			foreach (var eachWord in playScene.condidate_thesaurus_list)
			{
                if (_extraWordItemDic.ContainsKey(eachWord)) continue;
                // The item is built with scroll_Content, then moved under extra_word_content at
                // scale one.
                ExtraWordItem item = new ExtraWordItem(scroll_Content);
                item.SetWord(eachWord);
                item.gameObject.transform.SetParent(extra_word_content);
                item.gameObject.transform.localScale = Vector3.one;
                _extraWordItemDic.Add(eachWord, item);
			}
        }
        else
        {
            Image_bonous_bg.localScale = Vector3.one;
            Image_bonous_bg.DOScale(Vector3.zero, 0.25f).OnComplete(() =>
            {
                BonousWords_BG.gameObject.SetActive(false);
            });
        }
    }
}
