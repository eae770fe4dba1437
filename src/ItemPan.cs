/*
 * Pooled tile that shows one letter and remembers its index. getIndex and getLetter return the
 * stored values. setLetterAndShow changes the letter and its text together, so the two stay
 * matched.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemPan : WPoolUIComponent {
    private Button _select_btn;
    private Transform parentTf;
    private Text text;
    string letter;
    int index;
    public ItemPan(Transform parentTf, int index, string letter)
        : base("ItemPan", parentTf) {
        this.parentTf = parentTf;
        this.index = index;
        this.letter = letter;
        this.InitComponent();
    }

    private void InitComponent() {
        // The text shows the letter passed to the constructor until setLetterAndShow replaces it.
        text = GetComponentInNode<Text>("Text");
        text.text = letter;
    }

    private void OnSelected() {
        Debug.Log("ItemPan:OnSelected()");
    }

    public int getIndex() {
        return index;
    }
    public string getLetter() {
        return letter;
    }
    public void setLetterAndShow(string letter) {
        this.letter = letter;
        text.text = this.letter;
    }

}
