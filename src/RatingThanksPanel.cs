/*
 * Final step after the star rating: shows localized thanks text and an OK button. OK closes the
 * panel and opens billing if Prefs.isNeedShowBillingAfterRate is set; the flag is cleared either
 * way.
 */
using UnityEngine;
using UnityEngine.UI;
using FenvaNix;

public class RatingThanksPanel : WPanel
{
    private Text text_title;
    private Text text_desc;
    private Button Button_ok;
    
    private Text Text_Button_ok;

    public RatingThanksPanel() : base(UIPanelType.Panel_Rate_Thanks)
    {
    }

    public override void DoStart()
    {
        base.DoStart();

        text_title = GetComponentInNode<Text>(UIDefine.Text_title);
        text_desc = GetComponentInNode<Text>(UIDefine.Text_desc);
        Button_ok = GetComponentInNode<Button>(UIDefine.Button_ok);

        // The OK label is the button's child named "Text"; UpdateLanguage writes to it, so DoStart
        // must run first.
        Text_Button_ok = Button_ok.transform.Find("Text").GetComponent<Text>();

        WEventTriggerListener.Get(Button_ok.gameObject).onClick = onClickOk;
    }

    public override void Open(bool direct = false, params object[] args)
    {
        WEntry.instance.GetManager<WAudioManager>().Play(10018);
        base.Open(direct, args);
    }

    public override void Close(bool direct = false)
    {
        WEntry.instance.GetManager<WAudioManager>().Play(10021);
        base.Close(direct);
    }

    public void onClickOk(GameObject obj)
    {
        Debug.Log("RatingPanel:onClickNo() name:" + obj.name);
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        WEntry.instance.GetManager<WUIManager>().ClosePanel<RatingThanksPanel>();
        // Same billing step as the rating panel's No path: it happens at most once per setting of
        // the flag, because the flag is reset right after the check.
        if (Prefs.isNeedShowBillingAfterRate)
        {
            Prefs.showBilling();
        }
        Prefs.isNeedShowBillingAfterRate = false;
    }

    public override void UpdateLanguage(SystemLanguage currentLanguage)
    {
        base.UpdateLanguage(currentLanguage);

        text_title.text = WTools.GetLanguageText(10024);
        text_desc.text = WTools.GetLanguageText(10035);

        Text_Button_ok.text = WTools.GetLanguageText(10034);
    }
}
