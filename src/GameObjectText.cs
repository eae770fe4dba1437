/*
 * A pooled UI component that shows one letter in its Text child, set once in the constructor.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameObjectText : WPoolUIComponent
{
	public Transform parentTf;
	public Text text;
	public string letter;
	public GameObjectText(Transform parentTf,string letter)
		:base("GameObject_Text", parentTf)
	{
		this.parentTf = parentTf;
		this.letter = letter;
		InitComponent();
	}

	private void InitComponent()
	{
		text = GetComponentInNode<Text> ("Text");
		text.text = letter;
		// Shrinks the text uniformly by a fixed factor on all three axes.
		text.transform.localScale = Vector3.one * 0.009024139f;
	}
}
