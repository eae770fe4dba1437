/*
 * Settings dialog with music and sound toggles, a how-to-play button and a rate button. DoStart
 * finds the widgets, shows both toggles as off, and only then attaches the toggle listeners. Open
 * reads the volumes from WAudioManager and brings each toggle's state, sprite and volume into
 * line. Each toggle maps directly to a volume of 1 or 0, so the audio manager holds the real
 * setting and the dialog mirrors it. The rate button is hidden while rating is not allowed or the
 * rate coins were already granted.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using FenvaNix;

public class SettingDialogPanel : WPanel
{

    private Toggle Toggle_Sound = null;
    private Toggle Toggle_Music = null;

    /// <summary>
    /// Background images of the toggles, switched between the btn_on and btn_off sprites to show
    /// their state.
    /// </summary>
    private Image Toggle_Sound_Background = null;
    private Image Toggle_Music_Background = null;

    private Button _close_btn = null;

    private Button _how_btn = null;
    private Button Button_Rate = null;
    private Text Button_how_text = null;
    private Text Button_Rate_text = null;


    private Text Text_title = null;
    private Text Text_Sound = null;
    private Text Text_Music = null;



    public SettingDialogPanel() : base("Panel_SettingDialog", WConstEnum.UIDepth.Bottom)
	{
    
    }
    
    

    public override void DoStart()
    {
        base.DoStart();

        
        this.Toggle_Music = this.GetComponentInNode<Toggle>("Toggle_Music");
        this.Toggle_Music_Background = this.Toggle_Music.transform.Find("Background").GetComponent<Image>();
        // Set before the listener is attached further down, so this first off state plays no sound
        // and leaves the music volume unchanged.
        Toggle_Music.isOn = false;


        Sprite stemp_off = WEntry.instance.GetLogic<FenvaNix.GameAtlasPool>().GetSprite(FenvaNix.EAtlasType.sprite2dui, "btn_off");
        this.Toggle_Music_Background.sprite = stemp_off;


        this.Toggle_Sound = this.GetComponentInNode<Toggle>("Toggle_Sound");
        this.Toggle_Sound_Background = this.Toggle_Sound.transform.Find("Background").GetComponent<Image>();
        Toggle_Sound.isOn = false;
        this.Toggle_Sound_Background.sprite = stemp_off; ;



        // Attached after the first isOn assignments; from here on, any change to isOn, including
        // those made in Open, runs the handler.
        Toggle_Music.onValueChanged.AddListener(OnToggleMusic);
        Toggle_Sound.onValueChanged.AddListener(OnToggleSound);

        

        this._close_btn = this.GetComponentInNode<Button>("Button_Close");
        // Removes listeners added in code to the Button's onClick; clicks are handled by the
        // WEventTriggerListener callback set next.
        this._close_btn.onClick.RemoveAllListeners();
        WEventTriggerListener.Get(this._close_btn.gameObject).onClick = this.onClosed;

        this._how_btn = this.GetComponentInNode<Button>("Button_how_to_play");
        this._how_btn.onClick.RemoveAllListeners();
        WEventTriggerListener.Get(this._how_btn.gameObject).onClick = this.onClickHowToPlay;

        Transform T = this._how_btn.transform.Find("Text");
        this.Button_how_text = T.GetComponent<Text>();

        this.Button_Rate = this.GetComponentInNode<Button>("Button_Rate");
        if (!AdManager.Instance.CanRate() || Prefs.isGotRateCoins == 1) {
            this.Button_Rate.gameObject.SetActive(false);
        }
        this.Button_Rate.onClick.RemoveAllListeners();
        WEventTriggerListener.Get(this.Button_Rate.gameObject).onClick = this.onClickRate;

        T = this.Button_Rate.transform.Find("Text");
        Button_Rate_text = T.GetComponent<Text>();


        this.Text_title = this.GetComponentInNode<Text>("Text_title");
        this.Text_Sound = this.GetComponentInNode<Text>("Text_Sound");
        this.Text_Music = this.GetComponentInNode<Text>("Text_Music");

    }

    public override void Open(bool direct = false, params object[] args)
    {
        // The open sound is played before base.Open runs.
        WEntry.instance.GetManager<WAudioManager>().Play(10018);

        base.Open(direct, args);

        float music_volume = WEntry.instance.GetManager<WAudioManager>().music_volume;
        // Any positive volume counts as on, and setToggleMusic then sets it to exactly 1, so a
        // stored 0.4 becomes 1 once the dialog opens.
        if (WEntry.instance.GetManager<WAudioManager>().music_volume > 0)
        {
            Toggle_Music.isOn = true;
        }
        else
        {
            Toggle_Music.isOn = false;
        }
        // Called directly because assigning isOn fires OnToggleMusic only when the value changes;
        // if it was already true, this call is what updates the sprite and volume. When the value
        // did change, the handler has also run and played the toggle sound.
        setToggleMusic(Toggle_Music.isOn);


        float effect_volume = WEntry.instance.GetManager<WAudioManager>().effect_volume;
        if (WEntry.instance.GetManager<WAudioManager>().effect_volume > 0)
        {
            Toggle_Sound.isOn = true;
        }
        else
        {
            Toggle_Sound.isOn = false;
        }
        setToggleSound(Toggle_Sound.isOn);

        // Checked again on every Open because the rate state can change after DoStart; once
        // hidden, the button is not shown again here.
        if (!AdManager.Instance.CanRate() || Prefs.isGotRateCoins == 1) {
            this.Button_Rate.gameObject.SetActive(false);
        }

    }

    public override void Close(bool direct = false)
    {
        base.Close(direct);
        WEntry.instance.GetManager<WAudioManager>().Play(10021);
    }

    public override void UpdateLanguage(SystemLanguage currentLanguage)
    {
        base.UpdateLanguage(currentLanguage);

        // Texts are looked up by numeric id for WEntry.instance.config.currentLanguage; the
        // currentLanguage parameter goes only to base.UpdateLanguage.
        this.Button_how_text.text = WTools.GetLanguageText(10029, WEntry.instance.config.currentLanguage);
        this.Button_Rate_text.text = WTools.GetLanguageText(10026, WEntry.instance.config.currentLanguage);

        this.Text_title.text = WTools.GetLanguageText(10030, WEntry.instance.config.currentLanguage);
        this.Text_Sound.text = WTools.GetLanguageText(10031, WEntry.instance.config.currentLanguage);
        this.Text_Music.text = WTools.GetLanguageText(10032, WEntry.instance.config.currentLanguage);

    }

    
    /// <summary>
    /// Toggle listener: plays the click sound, then applies the new state through setToggleMusic.
    /// </summary>
    public void OnToggleMusic(bool isOn)
    {
        Debug.Log("SettingDialogPanel:OnToggleMusic() isOn:" + isOn );
        WEntry.instance.GetManager<WAudioManager>().Play(10004);
        this.setToggleMusic(isOn);
    }
    /// <summary>
    /// Keeps the sprite and the music volume in step: true shows btn_on and sets the volume to 1,
    /// false shows btn_off and sets it to 0.
    /// </summary>
    public void setToggleMusic(bool isOn)
    {
        if (isOn)
        {
            Sprite stemp = WEntry.instance.GetLogic<FenvaNix.GameAtlasPool>().GetSprite(FenvaNix.EAtlasType.sprite2dui, "btn_on");
            this.Toggle_Music_Background.sprite = stemp;
            WEntry.instance.GetManager<WAudioManager>().music_volume = 1;
        }
        else
        {
            Sprite stemp = WEntry.instance.GetLogic<FenvaNix.GameAtlasPool>().GetSprite(FenvaNix.EAtlasType.sprite2dui, "btn_off");
            this.Toggle_Music_Background.sprite = stemp;
            WEntry.instance.GetManager<WAudioManager>().music_volume = 0;
        }
    }



    public void OnToggleSound(bool isOn)
    {
        Debug.Log("SettingDialogPanel:OnToggleSound() isOn:" + isOn);
        WEntry.instance.GetManager<WAudioManager>().Play(10004);
        this.setToggleSound(isOn);
    }

    /// <summary>
    /// Same scheme as setToggleMusic, applied to the sound toggle and WAudioManager.effect_volume.
    /// </summary>
    public void setToggleSound(bool isOn)
    {
        if (isOn)
        {
            Sprite stemp = WEntry.instance.GetLogic<FenvaNix.GameAtlasPool>().GetSprite(FenvaNix.EAtlasType.sprite2dui, "btn_on");
            this.Toggle_Sound_Background.sprite = stemp;
            WEntry.instance.GetManager<WAudioManager>().effect_volume = 1;
        }
        else
        {
            Sprite stemp = WEntry.instance.GetLogic<FenvaNix.GameAtlasPool>().GetSprite(FenvaNix.EAtlasType.sprite2dui, "btn_off");
            this.Toggle_Sound_Background.sprite = stemp;
            WEntry.instance.GetManager<WAudioManager>().effect_volume = 0;
        }
    }

    //== 按钮事件
    private void onClosed(GameObject obj)
    {
        Debug.Log("SettingDialogPanel:onClosed()");
        WEntry.instance.GetManager<WUIManager>().ClosePanel<SettingDialogPanel>();
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
    }

    //== 按钮事件
    private void onClickHowToPlay(GameObject obj)
    {
        Debug.Log("SettingDialogPanel:onClickHowToPlay()");
        WEntry.instance.GetManager<WAudioManager>().Play(10003);
        WEntry.instance.GetManager<WUIManager>().OpenPanel<HowToPlayPanel>();
    }
    private void onClickRate(GameObject obj)
    {
        Debug.Log("SettingDialogPanel:onClickRate()");
        WEntry.instance.GetManager<WAudioManager>().Play(10003);

        // When isGotRateCoins is anything other than 0, the click only plays the sound and opens
        // nothing.
        if (Prefs.isGotRateCoins == 0)
        {
            WEntry.instance.GetManager<WUIManager>().OpenPanel<RatingPanel>();
        }
    }




}
