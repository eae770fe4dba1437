/*
 * Lists the levels of the selected level group (Prefs.curr_select_mid_lv) in a scroll view. Open
 * reads the group's startlv and endlv from sheet data, sizes the scroll content, creates one
 * ItemLevel per level and slides each one in from the left with a tween. It then shows the coin
 * count, the group name and a banner. Close destroys the items and hides the banner. Open adds a
 * new set each time, so Close has to run between openings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SelectLevelPanel : WPanel
{
    private Button playBtn;
    private Text Text_coins_box;
    private Text Text_level_name_box;
    private Text Text_title;

    private ScrollRect scroll;
    private Transform scroll_Content;
    private RectTransform scroll_Rect;
    /// <summary>
    /// Filled in Open and emptied in Close; holds the items whose DoDestroy must be called.
    /// </summary>
    private List<ItemLevel> itemLevelList = new List<ItemLevel>();

    private float itemHeight = 150;

    public SelectLevelPanel() : base(UIPanelType.Panel_SelectLevel)
    {
    }

    public override void DoStart()
    {
        base.DoStart();
        playBtn = GetComponentInNode<Button>(UIDefine.Button_Play);
        // Although it is named playBtn, this button goes back to SelectLvSetPanel.
        WEventTriggerListener.Get(playBtn.gameObject).onClick = OnClickBackSelectWorldPanelButton;

        Button Image_coins_box = GetComponentInNode<Button>(UIDefine.Image_coins_box);
        WEventTriggerListener.Get(Image_coins_box.gameObject).onClick = OnClickShopCB;

        scroll = GetComponentInNode<ScrollRect>(UIDefine.ScrollView_Level);
        scroll_Content = scroll.transform.Find("Viewport").Find("Content");
        scroll_Rect = scroll_Content.GetComponent<RectTransform>();

        Text_title = GetComponentInNode<Text>(UIDefine.Text_title);
        Text_coins_box = GetComponentInNode<Text>(UIDefine.Text_coins_box);
        Text_level_name_box = GetComponentInNode<Text>(UIDefine.Text_level_name_box);
    }

    public void setCoinNum(string txt)
    {
        Text_coins_box.text = txt;
    }

    public override void Open(bool direct = false, params object[] args)
    {
        base.Open(direct, args);

        MidlvRowData curMidData = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>().GetRowData(Prefs.curr_select_mid_lv);
        // The range is inclusive: startlv 1 and endlv 10 give 10 levels. The content height stays
        // unchanged when count is not positive.
        int count = curMidData.endlv - curMidData.startlv + 1;
        int curMid = Prefs.curr_select_mid_lv;

        if (count > 0)
        {
            scroll_Rect.sizeDelta = new Vector2(scroll_Rect.sizeDelta.x, count * itemHeight);
        }

        for (int i = curMidData.startlv; i <= curMidData.endlv; i++)
        {
            LevelRowData curData = Prefs.GetLevelDataByIndex(i);
            ItemLevel itemLevel = new ItemLevel(scroll_Content, curMid, i - curMidData.startlv, curData.level_index, curData.key);

            // Rows start at x -720 and are spaced 140 apart going down. With 10 levels the first
            // row sits at y = 1500/2 - 0.5*140 = 680, and the last at 750 - 9.5*140 = -580.
            itemLevel.rectTf.anchoredPosition = new Vector2(-720, count * itemHeight/2 - (i - curMidData.startlv + 0.5f) * (140));
            // The duration is 2 minus 0.15 for each level after this one, so earlier rows arrive
            // first. With 10 levels the first row takes 0.65 s and the last takes 2 s.
            itemLevel.rectTf.DOLocalMoveX(0, 2 - (curMidData.endlv - i) * 0.15f);
            itemLevelList.Add(itemLevel);
        }
        setCoinNum(Prefs.coinNum.ToString());

        string name = curMidData.lvname;

        Text_level_name_box.text = name;


        AdManager mgr = MagicSingleton<AdManager>.Instance;
        mgr.ShowBanner(1, "main");
    }

    public override void Close(bool direct = false)
    {
        base.Close(direct);

        // Destroys every item the last Open created and clears the list, so the next Open starts
        // empty.
        for (int i = 0; i < itemLevelList.Count; i++)
        {
            itemLevelList[i].DoDestroy();
        }
        itemLevelList.Clear();

        AdManager mgr = MagicSingleton<AdManager>.Instance;
        mgr.HideBanner();
    }

    public override void UpdateLanguage(SystemLanguage currentLanguage)
    {
        base.UpdateLanguage(currentLanguage);

        string txt = WTools.GetLanguageText(10021);
        Text_title.text = txt;
    }

    private void OnClickShopCB(GameObject obj)
    {
        // Shows a short Android Toast with language text 10050. The Toast is built inside
        // runOnUiThread because Android expects UI calls on its UI thread.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = jo.Call<AndroidJavaObject>("getApplicationContext");
        jo.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", new object[] { WTools.GetLanguageText(10050) });
            Toast.CallStatic<AndroidJavaObject>("makeText", new object[3] { context, javaString, Toast.GetStatic<int>("LENGTH_SHORT") }).Call("show");
        }
        ));
    }

    private void OnClickBackSelectWorldPanelButton(GameObject obj)
    {
        Debug.Log("SelectLevelPanel:OnClickBackSelectWorldPanelButton()");
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        WEntry.instance.GetManager<WUIManager>().ClosePanel<SelectLevelPanel>();
        WEntry.instance.GetManager<WUIManager>().OpenPanel<SelectLvSetPanel>();

    }

    /// <summary>
    /// Goes straight to HomePanel, without the click sound the other back handler plays.
    /// </summary>
    private void OnClickBackHomePanelButton(GameObject obj)
    {
        Debug.Log("SelectLevelPanel:OnClickBackHomePanelButton()");
        WEntry.instance.GetManager<WUIManager>().ClosePanel<SelectLevelPanel>();
        WEntry.instance.GetManager<WUIManager>().OpenPanel<HomePanel>();
    }
}
