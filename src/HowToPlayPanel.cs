/*
 * Shows a three-page how-to-play guide. DoStart looks up the buttons, texts and images and binds
 * the click handlers. Open resets to page 1 and draws it through showText. Each Next click moves
 * to the next page and relabels the button on the last page; going past page 3 wraps back to 1 and
 * closes the panel. Back closes the panel at once, and both buttons play sound 10003.
 */
using DG.Tweening;
using FenvaNix;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HowToPlayPanel : WPanel {
    private Button backBtn;
    private Button nextBtn;

    private Text Text_title;
    private Text Text_desc;
    private Text txtNext;

    private Image help_1;
    private Image help_2;
    private Image help_3;

    /// <summary>
    /// Current page, from 1 to 3. Any other value makes showText change nothing.
    /// </summary>
    private int index = 1;

    public HowToPlayPanel() : base("Panel_HowToPlay", int.MinValue) { }
    public override void DoStart() {
        base.DoStart();

        // Open and the click handlers read every field set here, so these fields stay null until
        // DoStart has run.
        backBtn = GetComponentInNode<Button>("Button_Back");
        nextBtn = GetComponentInNode<Button>("Button_Next");
        Transform txtNextTF = nextBtn.transform.Find("Text");
        txtNext = txtNextTF.GetComponent<Text>();

        Text_desc = GetComponentInNode<Text>("Text_desc");
        Text_title = GetComponentInNode<Text>("Text_title");

        help_1 = GetComponentInNode<Image>("Image_help_1");
        help_2 = GetComponentInNode<Image>("Image_help_2");
        help_3 = GetComponentInNode<Image>("Image_help_3");

        // onClick is assigned rather than added to, which replaces any handler set earlier through
        // this listener.
        WEventTriggerListener.Get(backBtn.gameObject).onClick = OnClickBackButton;
        WEventTriggerListener.Get(nextBtn.gameObject).onClick = OnClickNextButton;
    }

    public override void Open(bool direct = false, params object[] args) {
        base.Open(direct, args);
        // Reset so that reopening always starts at page 1, whichever page the panel was closed on.
        index = 1;
        showText(index);
    }

    public override void Close(bool direct = false) {
        base.Close(direct);
    }

    public override void UpdateLanguage(SystemLanguage currentLanguage) {
        base.UpdateLanguage(currentLanguage);
        // The Next label gets the 10033 text, whatever page is showing.
        txtNext.text = WTools.GetLanguageText(10033, WEntry.instance.config.currentLanguage);
    }

    void OnClickBackButton(GameObject obj) {
        Debug.Log("HowToPlayPanel:OnClickPlayButton()");
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        WEntry.instance.GetManager<WUIManager>().ClosePanel<HowToPlayPanel>();
    }
    void OnClickNextButton(GameObject obj) {
        Debug.Log("HowToPlayPanel:OnClickNextButton()");
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        // Trace: going from page 2 to 3 shows page 3 and switches the label to the 10022 text.
        // Going from 3 to 4 resets the page to 1 and closes without redrawing, because Open
        // redraws page 1 on the next opening.
        index++;
        if (index == 4) {
            index = 1;
            WEntry.instance.GetManager<WUIManager>().ClosePanel<HowToPlayPanel>();
        } else {
            showText(index);
            if (index == 3) {
                txtNext.text = WTools.GetLanguageText(10022, WEntry.instance.config.currentLanguage);
            }
            else {
                txtNext.text = WTools.GetLanguageText(10033, WEntry.instance.config.currentLanguage);
            }
        }
    }
    /// <summary>
    /// The parameter hides the field. For each page it loads the matching help sprite into help_1.
    /// It sets the title and description from a pair of language keys: 10015/10016, 10017/10018 or
    /// 10019/10020.
    /// </summary>
    private void showText(int index) {
        if (index == 1) {
            Sprite sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.help, "img_help_1");
            help_1.sprite = sprite;
            Text_title.text = WTools.GetLanguageText(10015, WEntry.instance.config.currentLanguage);
            Text_desc.text = WTools.GetLanguageText(10016, WEntry.instance.config.currentLanguage);
        } else if (index == 2) {
            Sprite sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.help, "img_help_2");
            help_1.sprite = sprite;
            Text_title.text = WTools.GetLanguageText(10017, WEntry.instance.config.currentLanguage);
            Text_desc.text = WTools.GetLanguageText(10018, WEntry.instance.config.currentLanguage);
        } else if (index == 3) {
            Sprite sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.help, "img_help_3");
            help_1.sprite = sprite;
            Text_title.text = WTools.GetLanguageText(10019, WEntry.instance.config.currentLanguage);
            Text_desc.text = WTools.GetLanguageText(10020, WEntry.instance.config.currentLanguage);
        }
    }




}
