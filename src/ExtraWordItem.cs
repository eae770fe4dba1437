/*
 * A pooled UI item that shows a word as up to five letter images, taking each sprite from the word
 * atlas under the name "img_" followed by the letter.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraWordItem : WPoolUIComponent
{
	Transform parentTf;
	Transform _word_item_content;

	const int max_word_count = 5;
	Image[] _img_words = new Image [max_word_count];

	public ExtraWordItem(Transform parentTf)
		:base("extra_word_item", parentTf)
	{
		this.parentTf = parentTf;
		InitComponent();
	}

	private void InitComponent()
	{
		_word_item_content = GetComponentInNode<Transform> ("word_item_content");

		for (int i = 0; i < max_word_count; i++) 
		{
			_img_words [i] = GetComponentInNode<Image> ("img_word_" + i);
			_img_words [i].gameObject.SetActive (false);
		}
	}

	public void SetWord(string word)
	{
		// Letters past the fifth are dropped, so "banana" shows b, a, n, a, n. SetWord only turns
		// slots on; InitComponent and DoClean are what hide all five.
		int show_word_len = Mathf.Min(max_word_count, word.Length);
		for (int i = 0; i < show_word_len; i++) 
		{
			_img_words [i].gameObject.SetActive (true);

			Sprite spr = WEntry.instance.GetLogic<FenvaNix.GameAtlasPool> ().GetSprite (FenvaNix.EAtlasType.word, "img_" + word [i].ToString ());
			_img_words [i].sprite = spr;
		}
	}

	public override void DoClean ()
	{
		for (int i = 0; i < 5; i++) 
		{
			_img_words [i].gameObject.SetActive (false);
		}

		base.DoClean ();
	}
}
