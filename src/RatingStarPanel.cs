/*
 * Five-star rating dialog. Open resets each star to the "img_star_2" sprite and clears the closing
 * guard. The first tap on a star or on Back sets the guard, so later taps are ignored. That tap
 * also schedules OnCloseCB through the callback manager, which closes this panel and opens
 * RatingThanksPanel. A star tap also fills stars 1 through the chosen number and sends an event
 * whose name depends on whether the rating is at least 4.
 */
using UnityEngine;
using UnityEngine.UI;
using FenvaNix;

public class RatingStarPanel : WPanel
{
    private Text text_title;
    private Text text_desc;
    private Button Button_Back;

    private Button image1;
    private Button image2;
    private Button image3;
    private Button image4;
    private Button image5;
    // Set by the first star or Back tap, so one close is queued per opening.
    private bool closing;

    public RatingStarPanel() : base(UIPanelType.Panel_Rate_Star)
    {
    }

    public override void DoStart()
    {
        base.DoStart();

        text_title = GetComponentInNode<Text>(UIDefine.Text_title);
        text_desc = GetComponentInNode<Text>(UIDefine.Text_desc);

        Button_Back = GetComponentInNode<Button>(UIDefine.Button_Back);
        WEventTriggerListener.Get(Button_Back.gameObject).onClick = onClickClose;

        image1 = GetComponentInNode<Button>(UIDefine.Button_star_1);
        image2 = GetComponentInNode<Button>(UIDefine.Button_star_2);
        image3 = GetComponentInNode<Button>(UIDefine.Button_star_3);
        image4 = GetComponentInNode<Button>(UIDefine.Button_star_4);
        image5 = GetComponentInNode<Button>(UIDefine.Button_star_5);

        WEventTriggerListener.Get(image1.gameObject).onClick = onClickRating;
        WEventTriggerListener.Get(image2.gameObject).onClick = onClickRating;
        WEventTriggerListener.Get(image3.gameObject).onClick = onClickRating;
        WEventTriggerListener.Get(image4.gameObject).onClick = onClickRating;
        WEventTriggerListener.Get(image5.gameObject).onClick = onClickRating;
    }

    public override void Open(bool direct = false, params object[] args)
    {
        Prefs.IsRate = 1;
        WEntry.instance.GetManager<WAudioManager>().Play(10018);
        base.Open(direct, args);
        // Finds the stars by the names "Button_star_1" to "Button_star_5" rather than through the
        // image fields, and empties any that a previous rating filled.
        for (int i = 1; i <= 5; i++)
        {
            Button image = GetComponentInNode<Button>("Button_star_" + i);
            image.image.sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.sprite2dui, "img_star_2");
        }
        closing = false;
    }

    public override void Close(bool direct = false)
    {
        WEntry.instance.GetManager<WAudioManager>().Play(10021);
        base.Close(direct);
    }

    public void onClickClose(GameObject obj)
    {
        if (closing)
            return;
        closing = true;
        MagicSingleton<MagicSdk>.Instance.onEvent("Rate_close");
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        // The close is deferred through AddCallBack instead of happening at once; the guard stays
        // set until the next Open.
        WEntry.instance.GetManager<WCallBackManager>().AddCallBack(1, OnCloseCB);
    }

    public void onClickRating(GameObject obj)
    {
        if (closing)
            return;
        closing = true;
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        string headName = "Button_star_";
        // Strips the "Button_star_" prefix, so "Button_star_4" yields 4; setSelectedStatus then
        // schedules the close.
        string id = obj.name.Substring((headName).Length);
        Debug.Log("RatingPanel:onClickRating() name:" + obj.name);
        Debug.Log("RatingPanel:onClickRating() index:" + id);
        setSelectedStatus(int.Parse(id));
    }

    public void setSelectedStatus(int index)
    {
        Debug.Log("RatingPanel:setSelectedStatus() index:" + index);
        // Fills stars 1 through index. For example, index 3 sets stars 1 to 3 to "img_star" and
        // leaves 4 and 5 as Open reset them.
        for (int i = 1; i <= index; i++)
        {
            Button image = GetComponentInNode<Button>("Button_star_" + i);
            image.image.sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.sprite2dui, "img_star");
        }
        // Ratings of 4 or 5 send "Upper_4_rate" and call SendEmailToUS; ratings of 1 to 3 send
        // "Lower_4_rate".
        if (index >= 4)
        {
            MagicSingleton<MagicSdk>.Instance.onEvent("Upper_4_rate");
            MagicSDKUtil.SendEmailToUS();
        }
        else
        {
            MagicSingleton<MagicSdk>.Instance.onEvent("Lower_4_rate");
        }

        WEntry.instance.GetManager<WCallBackManager>().AddCallBack(1, OnCloseCB);
    }

    private void OnCloseCB(params object[] args) {
        // Both the Back tap and a star tap reach this callback, so both end on the thanks panel.
        WEntry.instance.GetManager<WUIManager>().ClosePanel<RatingStarPanel>();
        WEntry.instance.GetManager<WUIManager>().OpenPanel<RatingThanksPanel>();
    }

    public override void UpdateLanguage(SystemLanguage currentLanguage)
    {
        base.UpdateLanguage(currentLanguage);

        text_title.text = WTools.GetLanguageText(10024);
        text_desc.text = WTools.GetLanguageText(10025);
    }
}
