/*
 * Letter tile with a selected flag that follows its background color. setSelectedStatus turns the
 * tile green and sets the flag; setOriginStatus turns it white and clears the flag. getStatus
 * reports the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemWord : WPoolUIComponent {
    private Text Text_Letter;
    private Image Image_Letter_bg;
    private Transform parentTf;
    private bool isSelected = false;
    /// <summary>
    /// Fixed at construction; no member here changes it.
    /// </summary>
    private string letter_str = string.Empty;
    public ItemWord(Transform parentTf, string letter_str)
        : base("ItemWord", parentTf) {
        this.parentTf = parentTf;
        this.letter_str = letter_str;
        this.InitComponent();
    }

    private void InitComponent() {
        Text_Letter = GetComponentInNode<Text>("Text");
        Image_Letter_bg = GetComponentInNode<Image>("Image");
        Text_Letter.text = letter_str;
        // Every new tile starts white and unselected.
        setOriginStatus();
    }

    public string getLetter() {
        return this.letter_str;
    }
    public bool getStatus() {
        return isSelected;
    }
    private void OnSelected() {
        Debug.Log("ItemWord:OnSelected()");
    }
    public void setSelectedStatus() {
        this.Image_Letter_bg.color = Color.green;
        isSelected = true;
    }

    public void setOriginStatus() {
        this.Image_Letter_bg.color = Color.white;
        isSelected = false;
    }
}
