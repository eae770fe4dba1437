/*
 * Rating prompt with Rate, No and an idea button that is hidden at start. When
 * Prefs.isGotRateCoins is 0, Rate registers UpdateCoinsNum with the ad manager under "rate" and
 * opens the store. That callback sets the target balance, refreshes HomePanel's coins if that
 * panel is about to open, and starts a frame-by-frame count-up in steps of 5. The No button and
 * the end of the count-up both close the panel. Each then opens billing if
 * Prefs.isNeedShowBillingAfterRate is set and clears that flag.
 */
using UnityEngine;
using UnityEngine.UI;
using FenvaNix;

public class RatingPanel : WPanel
{
    private Text text_title;
    private Text text_desc;
    private Button Button_idear;
    private Button Button_rate;
    private Button Button_no;

    private Text Text_Button_idear;
    private Text Text_Button_rate;
    private Text Text_Button_no;

    /// <summary>
    /// Drives DoUpdate: set by UpdateCoinsNum and cleared when coinsNum equals finalCoinsNum.
    /// </summary>
    private bool isAddCoins = false;
    private bool isBig = false;
    private int addIndex = 0;
    private Text Text_coins_box_num;
    private int coinsNum = 0;
    private int finalCoinsNum = 0;
    private float maxCoinsNumScale = 1.5f;
    private float scaleSpeed = 0.2f;

    public RatingPanel() : base(UIPanelType.Panel_Rate)
    {
    }

    public override void DoStart()
    {
        base.DoStart();

        text_title = GetComponentInNode<Text>(UIDefine.Text_title);
        text_desc = GetComponentInNode<Text>(UIDefine.Text_desc);
        Button_idear = GetComponentInNode<Button>(UIDefine.Button_idear);
        // Hidden once at start; nothing in this class makes it active again.
        Button_idear.gameObject.SetActive(false);
        Button_rate = GetComponentInNode<Button>(UIDefine.Button_rate);
        Button_no = GetComponentInNode<Button>(UIDefine.Button_no);

        Text_Button_idear = Button_idear.transform.Find("Text").GetComponent<Text>();
        Text_Button_rate = Button_rate.transform.Find("Text").GetComponent<Text>();
        Text_Button_no = Button_no.transform.Find("Text").GetComponent<Text>();

        // These clicks go through WEventTriggerListener, so each handler receives the clicked
        // GameObject.
        WEventTriggerListener.Get(Button_idear.gameObject).onClick = onClickIdear;
        WEventTriggerListener.Get(Button_rate.gameObject).onClick = onClickRate;
        WEventTriggerListener.Get(Button_no.gameObject).onClick = onClickNo;
        Text_coins_box_num = GetComponentInNode<Text>(UIDefine.Text_coins_box_num);
    }

    public override void DoUpdate()
    {
        base.DoUpdate();
        if (isAddCoins)
        {
            // Same pulse as the pay tip, but each enlarged frame adds 5. From 100 to 110 the text
            // shows 100, 105, 105 and 110 over four frames, and then the panel closes.
            Text_coins_box_num.transform.localScale = new Vector3(isBig ? maxCoinsNumScale : 1, isBig ? maxCoinsNumScale : 1, 1);
            if (isBig)
            {
                coinsNum += 5;
            }
            Text_coins_box_num.text = coinsNum.ToString();
            addIndex = 0;
            isBig = !isBig;
            if (coinsNum == finalCoinsNum)
            {
                Text_coins_box_num.transform.localScale = new Vector3(1, 1, 1);
                isAddCoins = false;
                addIndex = 0;
                WEntry.instance.GetManager<WAudioManager>().Play(10009);
                WEntry.instance.GetManager<WUIManager>().ClosePanel<RatingPanel>();
                // The billing step runs after ClosePanel. The flag is reset whether or not billing
                // was shown, so one setting of the flag leads to at most one billing opening.
                if (Prefs.isNeedShowBillingAfterRate)
                {
                    Prefs.showBilling();
                }
                Prefs.isNeedShowBillingAfterRate = false;
            }
        }
    }

    public override void Open(bool direct = false, params object[] args)
    {
        // Marks the prompt as shown and captures the balance as the count-up start, both before
        // base.Open runs.
        Prefs.IsRate = 1;
        WEntry.instance.GetManager<WAudioManager>().Play(10018);
        coinsNum = Prefs.coinNum;
        Text_coins_box_num.text = coinsNum.ToString();
        base.Open(direct, args);
    }

    public override void Close(bool direct = false)
    {
        WEntry.instance.GetManager<WAudioManager>().Play(10021);
        base.Close(direct);
    }

    public void onClickIdear(GameObject obj)
    {
        Debug.Log("RatingPanel:onClickIdear() name:" + obj.name);
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        MagicSDKUtil.SendEmailToUS();
    }

    public void onClickNo(GameObject obj)
    {
        Debug.Log("RatingPanel:onClickNo() name:" + obj.name);
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        WEntry.instance.GetManager<WUIManager>().ClosePanel<RatingPanel>();
        if (Prefs.isNeedShowBillingAfterRate)
        {
            Prefs.showBilling();
        }
        Prefs.isNeedShowBillingAfterRate = false;
    }

    public void onClickRate(GameObject obj)
    {
        Debug.Log("RatingPanel:onClickRate() name:" + obj.name);
        // Once the rate coins are recorded as given, a tap does nothing, not even the click sound.
        if (Prefs.isGotRateCoins == 0)
        {
            WEntry.instance.GetManager<WAudioManager>().Play(10003);
            MagicSingleton<AdManager>.Instance.AddAction("rate", UpdateCoinsNum);
            MagicSingleton<AdManager>.Instance.GotoMarket();
        }
    }

    public void onClickRating(GameObject obj)
    {
        // Takes the text after "Button" as the number, so "Button3" gives 3; a suffix that is not
        // a number makes int.Parse throw.
        string id = obj.name.Substring("Button".Length);
        Debug.Log("RatingPanel:onClickRating() name:" + obj.name);
        Debug.Log("RatingPanel:onClickRating() index:" + id);
        setSelectedStatus(int.Parse(id));
    }

    public void setSelectedStatus(int index)
    {
        // Only logs the index; nothing is highlighted.
        Debug.Log("RatingPanel:setSelectedStatus() index:" + index);
    }

    public override void UpdateLanguage(SystemLanguage currentLanguage)
    {
        base.UpdateLanguage(currentLanguage);

        text_title.text = WTools.GetLanguageText(10024);
        text_desc.text = WTools.GetLanguageText(10025);

        Text_Button_rate.text = WTools.GetLanguageText(10026);
        Text_Button_idear.text = WTools.GetLanguageText(10027);
        Text_Button_no.text = WTools.GetLanguageText(10028);
    }

    public void UpdateCoinsNum()
    {
        finalCoinsNum = Prefs.coinNum;
        isAddCoins = true;
        // Refreshes HomePanel only when the UI manager reports it is about to open, and skips the
        // refresh if GetPanel returns null.
        if (WEntry.instance.GetManager<WUIManager>().IsPanelWillOpened<HomePanel>())
        {
            HomePanel homePanel = WEntry.instance.GetManager<WUIManager>().GetPanel<HomePanel>();
            if (homePanel != null)
            {
                homePanel.RefreshUIUpdateConisUI();
            }
        }
    }
}
