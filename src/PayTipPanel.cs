/*
 * Shows the player's coin balance and offers a reward through the Go button, which plays a sound,
 * registers UpdateCoinsNum with the ad manager under "video" and shows a video. When that callback
 * runs, it reads Prefs.coinNum as the target. DoUpdate then counts the displayed number up by one
 * coin every two frames and pulses its scale. When the number equals the target it plays a sound
 * and closes the panel. Open has to run first so that coinsNum holds the starting balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class PayTipPanel : WPanel
{
    private Button goBtn;
    private Button closeBtn;
    private Text txtGo;
    private Text txtDesc;
    private Text Text_coins_box_num;
    private RectTransform GameObject_UI_RT;

    /// <summary>
    /// Set by UpdateCoinsNum and cleared in DoUpdate once the count reaches finalCoinsNum; while it
    /// is true, each frame runs one animation step.
    /// </summary>
    private bool isAddCoins = false;
    private bool isBig = false;
    private int addIndex = 0;
    private int coinsNum = 0;
    private int finalCoinsNum = 0;
    private float maxCoinsNumScale = 2f;
    private float scaleSpeed = 0.2f;

    public PayTipPanel() : base("Panel_PayTip")
    {
    }

    public override void DoStart()
    {
        base.DoStart();

        GameObject_UI_RT = GetComponentInNode<RectTransform>("GameObject_UI");

        Transform closeTf = GameObject_UI_RT.Find("Button_Close");
        closeBtn = closeTf.GetComponent<Button>();
        closeBtn.onClick.AddListener(OnClickCloseButton);

        Transform goTf = GameObject_UI_RT.Find("Button_Go");
        goBtn = goTf.GetComponent<Button>();
        goBtn.onClick.AddListener(OnClickGoButton);

        Text_coins_box_num = GameObject_UI_RT.Find("Text_coins_box_num").GetComponent<Text>();
        txtGo = goTf.Find("Text").GetComponent<Text>();
        txtDesc = GameObject_UI_RT.Find("Text_desc").GetComponent<Text>();
    }

    public override void Open(bool direct = false, params object[] args)
    {
        base.Open(direct, args);
        // Starting value of the count-up; the target is read later, when the reward callback
        // fires.
        coinsNum = Prefs.coinNum;
        Text_coins_box_num.text = coinsNum.ToString();
    }

    public override void Close(bool direct = false)
    {
        base.Close(direct);
    }

    public override void DoUpdate()
    {
        base.DoUpdate();
        if (isAddCoins)
        {
            // Frames alternate between scale 1.5 (isBig) and 1, and the count rises only on the
            // enlarged frames. For example, going from 100 to 102 shows 100 at 1, 101 at 1.5, 101
            // at 1 and 102 at 1.5, and then stops.
            Text_coins_box_num.transform.localScale = new Vector3(isBig ? 1.5f : 1, isBig ? 1.5f : 1, 1);
            if (isBig)
            {
                coinsNum++;
            }
            Text_coins_box_num.text = coinsNum.ToString();
            addIndex = 0;
            isBig = !isBig;
            // This check runs on every animated frame, so a target equal to the starting balance
            // closes the panel on the first frame.
            if (coinsNum == finalCoinsNum)
            {
                Text_coins_box_num.transform.localScale = new Vector3(1, 1, 1);
                isAddCoins = false;
                addIndex = 0;
                WEntry.instance.GetManager<WAudioManager>().Play(10009);
                WEntry.instance.GetManager<WUIManager>().ClosePanel<PayTipPanel>();
            }
        }
    }

    public override void UpdateLanguage(SystemLanguage currentLanguage)
    {
        base.UpdateLanguage(currentLanguage);

        txtGo.text = WTools.GetLanguageText(10042);
        txtDesc.text = WTools.GetLanguageText(10051);
    }

    private void OnClickCloseButton()
    {
        Debug.Log("PayTipPanel:OnClickPlayButton()");
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        WEntry.instance.GetManager<WUIManager>().ClosePanel<PayTipPanel>();
    }

    private void OnClickGoButton()
    {
        Debug.Log("PayTipPanel:OnClickSettingButton()");
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        MagicSingleton<AdManager>.Instance.AddAction("video", UpdateCoinsNum);
        MagicSingleton<AdManager>.Instance.ShowVideo("main");
    }

    public void UpdateCoinsNum()
    {
        finalCoinsNum = Prefs.coinNum;
        isAddCoins = true;
    }
}
