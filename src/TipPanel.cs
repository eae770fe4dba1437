/*
 * Shows a one-button message panel whose title text comes from a language id passed to Open,
 * defaulting to 10045. When it closes while the shop panel is opening or open, it turns the shop's
 * coin particles back on, undoing what ShopPanel does before showing it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using FenvaNix;
using DG.Tweening;
using System.Xml.Serialization;
using Object = UnityEngine.Object;

public class TipPanel : WPanel
{
    RectTransform GameObject_UI_RT;
    Button Button_OK;
    Text txt_Title;
    Text txt_ok;
    /// <summary>
    /// Language id of the title; reset to 10045 whenever Open gets fewer than three args.
    /// </summary>
    int language_id;

    public TipPanel() : base("Panel_Tip")
	{
	}
	
	public override void DoStart ()
	{
		base.DoStart ();
		GameObject_UI_RT = GetComponentInNode<RectTransform> ("GameObject_UI");

        Transform t5 = GameObject_UI_RT.Find("Button_OK");
        Button_OK = t5.GetComponent<Button>();
        Button_OK.onClick.AddListener(OnClickCloseButton);

        txt_Title = GameObject_UI_RT.Find("Text_title").GetComponent<Text>();
		txt_ok = t5.Find("Text").GetComponent<Text>();

        language_id = 10045;
    }

    public override void Open(bool direct = false, params object[] args)
    {
        base.Open(direct, args);
        int code = 0;
        string err_msg = string.Empty;

        // Expected args are a code, an error message and a language id, in that order; only the
        // third changes the display, the first two are just logged.
        if (args.Length >= 3)
        {
            code = Convert.ToInt32(args[0]);
            err_msg = Convert.ToString(args[1]);
            language_id = Convert.ToInt32(args[2]);
        }
        else
        {
            language_id = 10045;
        }

        Debug.Log("TipPanel:Open() code:" + code + ",err_msg:" + err_msg);

        txt_Title.text = WTools.GetLanguageText(language_id, WEntry.instance.config.currentLanguage);
    }

    public override void Close(bool direct = false)
    {
        base.Close(direct);

        // Pairs with ShopPanel calling setParticleStatus(false) before opening this panel.
        bool isShow = WEntry.instance.GetManager<WUIManager>().IsPanelWillOpened<ShopPanel>();
        if (isShow)
        {
            Debug.Log("isShow is true");
            ShopPanel panel = WEntry.instance.GetManager<WUIManager>().GetPanel<ShopPanel>();
            if (panel != null)
            {
                panel.setParticleStatus(true);
            }
        }
        else
        {
            Debug.Log("isShow is false");
        }

    }

    public override void DoUpdate ()
	{
		base.DoUpdate ();
	}

	public override void UpdateLanguage (SystemLanguage currentLanguage)
	{
		base.UpdateLanguage (currentLanguage);
        // Only the OK label is set here; the title is set in Open from language_id.
        txt_ok.text = WTools.GetLanguageText(10022, WEntry.instance.config.currentLanguage);
    }

	void OnClickCloseButton()
	{
		Debug.Log ("ShopPanel:OnClickPlayButton()");

        WEntry.instance.GetManager<WUIManager>().ClosePanel<TipPanel>();
	}

}
