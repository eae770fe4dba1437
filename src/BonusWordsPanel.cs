/*
 * Lists the bonus words the player found in the current play scene. Open sizes the scroll content,
 * creates one ItemBonusWords for each entry of the PlayScene's condidate_thesaurus_list and keeps
 * them in list_item. Close destroys them all before closing the panel. The title and tip are set
 * in English on open, while the OK label follows the current language.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using FenvaNix;


public class BonusWordsPanel : WPanel
{
	private RectTransform GameObject_UI_RT;
	private Button Button_OK;
	private Text txt_Title;
	private Text text_award_tip;
	private Text txt_ok;

	private ScrollRect scroll;
	private Transform scroll_Content;
	private RectTransform scroll_Rect;

	/// <summary>
	/// Holds the items created by Open; it is emptied on Close, so a reopened panel starts with no
	/// leftover entries.
	/// </summary>
	private List<ItemBonusWords> list_item = new List<ItemBonusWords> ();

	public BonusWordsPanel()
		:base("Panel_BonusWords")
	{
	}

	public override void DoStart()
	{
		base.DoStart ();
		GameObject_UI_RT = GetComponentInNode<RectTransform> ("GameObject_UI");
		Transform buttonTf = GameObject_UI_RT.Find ("Button_OK");
		Button_OK = buttonTf.GetComponent<Button>();
		Button_OK.onClick.AddListener(OnClickCloseButton);

		txt_Title = GameObject_UI_RT.Find ("Text_title").GetComponent<Text> ();
		text_award_tip = GameObject_UI_RT.Find ("Text_award_tip").GetComponent<Text> ();
		txt_ok = buttonTf.Find ("text_bonous_count").GetComponent<Text> ();

		scroll =  GetComponentInNode<ScrollRect>("Image_bonous_content");
		scroll_Content = scroll.transform.Find ("Viewport").Find ("Content");
		scroll_Rect = scroll_Content.GetComponent<RectTransform> ();
	}

	public override void Open(bool direct = false, params object[] args)
	{
		base.Open(direct, args);

		txt_Title.text = "Bonus Words";
		text_award_tip.text = "Words found that aren't in the puzzle.";

		PlayScene ps = (PlayScene)WEntry.instance.GetManager<WSceneManager>().currentScene;
		int count = ps.condidate_thesaurus_list.Count;
		// The height is (count/2 + 1) rows of 40 using integer division: 5 words give 3 rows and a
		// height of 120, and 0 words still give 40.
		scroll_Rect.sizeDelta = new Vector2 (scroll_Rect.sizeDelta.x, (count/2 + 1) * 40);

		foreach (string str in ps.condidate_thesaurus_list) 
		{
			ItemBonusWords instance = new ItemBonusWords (scroll_Content);
			instance.setWord (str);
			list_item.Add (instance);
		}
	}

	public override void Close(bool direct = false)
	{
		// Each item is destroyed before base.Close runs, and the list is then cleared.
		for (int i = 0; i < list_item.Count; i++) 
		{
			list_item [i].DoDestroy ();
		}
		list_item.Clear ();

		base.Close(direct);
	}

	public override void DoUpdate()
	{
		base.DoUpdate();
	}

	public override void UpdateLanguage (SystemLanguage currentLanguage)
	{
		base.UpdateLanguage (currentLanguage);
		txt_ok.text = WTools.GetLanguageText (Config.languageType.ok, WEntry.instance.config.currentLanguage);

	}

	//-------------------- 监听事件 --------------------
	private void OnClickCloseButton()
	{
		Debug.Log("ShopPanel:OnClickPlayButton()");
	}

}
