/*
 * List entry for one world set. Clicking it stores the set id in Prefs.currentMidLv, closes
 * SelectWorldPanel and opens SelectLevelPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemWorld : WPoolUIComponent {
    private Transform parentTf;
    private Button _select_btn;
    private Text item_title;
    private int world_set_id;
    private string world_set_name;

    public ItemWorld(Transform parentTf, int world_set_id, string worldsetName)
        : base("Panel_WorldItem", parentTf) {
        this.parentTf = parentTf;
        this.world_set_id = world_set_id;
        this.world_set_name = worldsetName;
        this.InitComponent();
    }

    private void InitComponent() {
        _select_btn = GetComponentInNode<Button>("Button_selected");
        _select_btn.onClick.RemoveAllListeners();
        _select_btn.onClick.AddListener(this.OnSelected);

        item_title = GetComponentInNode<Text>("Text");
        // Name and id are joined with no separator, so the name "World" and id 3 give "World3".
        // The title is set only here, so the setters below do not update it.
        this.item_title.text = world_set_name + world_set_id;
    }

    private void OnSelected() {
        Debug.Log("ItemWorld:OnSelected()" + world_set_id);
        Prefs.currentMidLv = this.world_set_id;
        WEntry.instance.GetManager<WUIManager>().ClosePanel<SelectWorldPanel>();
        WEntry.instance.GetManager<WUIManager>().OpenPanel<SelectLevelPanel>();
    }

    /// <summary>
    /// Changes the id that a later click stores in Prefs.currentMidLv.
    /// </summary>
    public void setWorldSetID(int world_set_id) {
        this.world_set_id = world_set_id;
    }

    public void setWorldSetName(string world_set_name) {
        this.world_set_name = world_set_name;
    }
}
