#define __2021_New__
#define __Script__

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class SelectLvSetPanel : WPanel
{
    private Button Button_coins_box = null;
    private Button Button_back = null;
    private Button Button_left = null;
    private Button Button_right = null;


    private Text Text_title = null;
    private Text Text_coins_box_num = null;
    private Image Image_medal = null;

    private ScrollRect scroll = null;
    private Transform scroll_Content = null;
    private RectTransform scroll_Rect = null;
    private PageView scroll_PageView = null;
    private int currentPage;
    private int maxPage;

    private Dictionary<int, BigPanelItem> dict_ItemBigPanel = new Dictionary<int, BigPanelItem>();

    private Animator book_anim_r;
    private Image Image_book_animator;

    private List<BigPanelItem> ItemBigPanelList = new List<BigPanelItem>();

    public SelectLvSetPanel() : base("Panel_SelectLvSet", WConstEnum.UIDepth.Bottom)
	{
    
    }
    
    
    private void init_data()
    {
        this.dict_ItemBigPanel.Clear();

        int dataCount = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<BiglvSheetData>().rows.Count;
        this.maxPage = dataCount;
        this.scroll_Rect.sizeDelta = new Vector2(610 * this.maxPage,860); ;
        int key = 0;
        float pos_x = 0;
        float pos_y = 0;
        int firstKey = Prefs.defaultBigLvID;
        for (int i = 0; i < dataCount; i++)
        {
            key = firstKey + i;
            
            BiglvRowData row_data = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<BiglvSheetData>().GetRowData(key);

            BigPanelItem item = new BigPanelItem(this.scroll_Content,key, row_data);
            pos_x = (i + 0.5f) * 610;
            pos_y = ( - item.rectTf.sizeDelta.y/2) + 100;
            Debug.Log("SelectLvSetPanel:Open() pos_x:" + pos_x + ",pos_y:" + pos_y);
            item.rectTf.localPosition = new Vector3(pos_x, pos_y,0);
            this.ItemBigPanelList.Add(item);
            this.dict_ItemBigPanel[key] = item;
        }

    }


#if __2021_New__
    public override List<string> ParsePreLoadTextures(params object[] args)
    {
        return base.ParsePreLoadTextures(args);
    }

    public override List<string> ParsePreLoadUIEffects(params object[] args)
    {
        return base.ParsePreLoadUIEffects(args);
    }

    public override List<string> ParsePreLoadComponents(params object[] args)
    {
        List<string> _arr = base.ParsePreLoadComponents(args);
        _arr.Add(WEntry.instance.GetManager<FenvaNix.UIManager>().GetUIAssetShortPath("Panel_BigItem", UIAssetType.Component));
        return _arr;
    }
#endif


    public override void DoStart()
    {
        base.DoStart();
        this.wAnimator.animator.runtimeAnimatorController = null;

        this.Image_book_animator = this.GetComponentInNode<Image>("Image_book_animator");
        this.book_anim_r = this.Image_book_animator.GetComponent<Animator>();


        this.Button_coins_box = this.GetComponentInNode<Button>("Button_coins_box");
        WEventTriggerListener.Get(this.Button_coins_box.gameObject).onClick = this.OnClickCoinsButton;

        this.Button_back = this.GetComponentInNode<Button>("Button_back");
        WEventTriggerListener.Get(this.Button_back.gameObject).onClick = this.OnClickBackButton;


        this.Button_left = this.GetComponentInNode<Button>("Button_left");
        WEventTriggerListener.Get(this.Button_left.gameObject).onClick = this.OnClickLeftButton;

        
        this.Button_right = this.GetComponentInNode<Button>("Button_right");
        WEventTriggerListener.Get(this.Button_right.gameObject).onClick = this.OnClickRightButton;


        this.Image_medal = this.GetComponentInNode<Image>("Image_medal");



        this.Text_title = this.GetComponentInNode<Text>("Text_title");
        this.Text_coins_box_num = this.GetComponentInNode<Text>("Text_coins_box_num");

        this.scroll = this.GetComponentInNode<ScrollRect>("ScrollView_Set");
        this.scroll_Content = this.scroll.transform.Find("Viewport/Content");

        this.scroll_Rect = this.scroll_Content.GetComponent<RectTransform>();


        this.scroll_PageView = this.scroll.gameObject.AddComponent<PageView>(); ;

        this.scroll_PageView.smooting = 0f;
        this.scroll_PageView.sensitivity = 0f;
        this.scroll_PageView.OnPageChanged += OnPageChanged;

        setCoinNum(Prefs.coinNum.ToString());

        this.init_data();

        this.scroll.gameObject.SetActive(false);

    }

    

    public override void Open(bool direct = false, params object[] args)
    {
        base.Open(direct, args);

        this.scroll.gameObject.SetActive(true);

        int ketTemp = 0;
        int key = Prefs.defaultBigLvID;
        int curr_big_lv = Prefs.currentBigLv;

        for (int i = 0; i < this.maxPage; i++)
        {
            ketTemp = key + i;
            if (ketTemp > curr_big_lv)
            {
                break;
            }


            BiglvRowData row_data = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<BiglvSheetData>().GetRowData(ketTemp);

            BigPanelItem item = this.dict_ItemBigPanel[ketTemp];

            item.refresh();

          
        }

        

        this.isFirstOpen = true;

        this.currentPage = 0;
        this.scroll_PageView.calc();
        this.scroll_PageView.pageTo(currentPage);
        this.ItemBigPanelList[currentPage].playAnim();
        setMedalStatus(currentPage);
        setCoinNum(Prefs.coinNum.ToString());

        AdManager.Instance.ShowBanner(AdManager.BANNER_1_POS_type.MAIN_PANEL, AdManager.BANNER_1_LOCATION_type.main);
    }

    public override void Close(bool direct = false)
    {
        base.Close(direct);
        this.scroll.gameObject.SetActive(false);

    }

    public override void DoDestroy()
    {
        for (int i = 0; i < this.ItemBigPanelList.Count; i++)
        {
            this.ItemBigPanelList[i].DoDestroy();
        }

        this.ItemBigPanelList.Clear();

        this.scroll_PageView.OnPageChanged -= OnPageChanged;

        base.DoDestroy();
    }

    public override void UpdateLanguage(SystemLanguage currentLanguage)
    {
        base.UpdateLanguage(currentLanguage);
        string str1 = WTools.GetLanguageText(10021, WEntry.instance.config.currentLanguage);
        setTittle(str1);
    }

    private void initUI()
    {

    }




    bool isFirstOpen = true;
    private void OnPageChanged(int curr_page) {
        this.currentPage = curr_page;
        if (isFirstOpen)
        {
            isFirstOpen = false;
            ItemBigPanelList[currentPage].playAnim();
        }
        else
        {
            ItemBigPanelList[currentPage].playAnim();
        }
     

        Prefs.curr_select_big_lv = Prefs.defaultBigLvID + curr_page;

        if (this.currentPage == 0)
        {
            this.Button_left.gameObject.SetActive(false);
            this.Button_right.gameObject.SetActive(true);
        }
        else if (this.currentPage == this.maxPage - 1)
        {
            this.Button_left.gameObject.SetActive(true);
            this.Button_right.gameObject.SetActive(false);
        }
        else
        {
            this.Button_left.gameObject.SetActive(true);
            this.Button_right.gameObject.SetActive(true);
        }

        this.setMedalStatus(currentPage);

    }

    private void setTittle(string txt)
    {
        this.Text_title.text = txt;
    }

    public void setCoinNum(string txt)
    {
        this.Text_coins_box_num.text = txt;
    }


    //== 按钮事件
    private void OnClickBackButton(GameObject obj)
    {
        Debug.Log("SelectLvSetPanel:OnClickBackButton()");
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        WEntry.instance.GetManager<WUIManager>().ClosePanel<SelectLvSetPanel>();
        WEntry.instance.GetManager<WUIManager>().OpenPanel<HomePanel>();

    }

    private void OnClickCoinsButton(GameObject obj)
    {
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");

        var appContext = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {

            AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", WTools.GetLanguageText(10050, WEntry.instance.config.currentLanguage));
            AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", appContext, javaString, Toast.GetStatic<int>("LENGTH_SHORT"));
            toast.Call("show");
        }));
    }




    private void OnClickLeftButton(GameObject obj) {
        Debug.Log("SelectLvSetPanel:OnClickRightButton()");
        WEntry.instance.GetManager<WAudioManager>().Play(10019);
        book_anim_r.SetTrigger("open_right");
        this.currentPage--;
        if(this.currentPage < 0)
        {
            this.currentPage = 0;
        }
        this.scroll_PageView.pageTo(currentPage);


    }

    private void OnClickRightButton(GameObject obj) {
        Debug.Log("SelectLvSetPanel:OnClickLeftButton()");
        WEntry.instance.GetManager<WAudioManager>().Play(10019);
        book_anim_r.SetTrigger("open_left");

        this.currentPage++;

        if (this.currentPage > maxPage - 1)
        {
            this.currentPage = maxPage - 1;
        }
        this.scroll_PageView.pageTo(currentPage);

    }


    void setMedalStatus(int page) {
        int bigLv = Prefs.defaultBigLvID + page;
        int status = Prefs.getBigLevelStatus(bigLv);
       
        if (status == Prefs.finish_status)
        {
            WEntry.instance.GetManager<WAudioManager>().Play(10020);
            this.Image_medal.gameObject.SetActive(true);
        }
        else
        {
            this.Image_medal.gameObject.SetActive(false);
        }
    }



}
