/*
 * Pooled UI tile that shows one bonus word. Its text starts empty and setWord replaces it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBonusWords : WPoolUIComponent {
    private Transform parentTf;
    private Text txt_word;

    public ItemBonusWords(Transform parentTf)
        : base("Image_BonusWords", parentTf) {
        this.parentTf = parentTf;
        this.InitComponent();
    }

    private void InitComponent() {
        // Cleared at creation so no leftover text shows before setWord is called.
        this.txt_word = GetComponentInNode<Text>("Text");
        this.txt_word.text = string.Empty;
    }

    public void setWord(string word) {
        this.txt_word.text = word;
    }
}
