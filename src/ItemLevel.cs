/*
 * One entry in the level list. The constructor stores the world id, name index, level index and
 * level id. InitComponent then builds the title from the world's sheet row and picks one of three
 * looks by comparing the level index with Prefs.currentToSolveMaxLevelIndex: current (pulsing),
 * locked (dimmed, with the disabled button) or completed. All three buttons call OnSelected, which
 * either shakes a locked item or starts the chosen level. seq holds whichever tween this item
 * started, so DoDestroy can stop it.
 */
using DG.Tweening;
using FenvaNix;
using UnityEngine;
using UnityEngine.UI;

public class ItemLevel : WPoolUIComponent {
    private Transform parentTf;
    private Button _select_btn;
    private Button _disable_btn;
    private Text item_title;
    private Image Image_level_small_box;
    private Image Image_star;
    private Text Text_lv_status;
    private int selfLevelId = 0;
    private int self_level_index = 0;
    private int _nameIndex = 0;
    private int mid_lv = 0;
    private Sequence seq;
    public ItemLevel(Transform parentTf, int mid_lv, int nameIndex, int levelIndex, int levelId)
        : base("Panel_LevelItem", parentTf) {
        this.parentTf = parentTf;
        this.mid_lv = mid_lv;
        this._nameIndex = nameIndex;
        this.self_level_index = levelIndex;
        this.selfLevelId = levelId;
        seq = null;
        this.InitComponent();
    }

    private void InitComponent() {
        _select_btn = GetComponentInNode<Button>("Button_selected");
        // Listeners on the node are cleared before OnSelected is added, so a click calls it once.
        _select_btn.onClick.RemoveAllListeners();
        _select_btn.onClick.AddListener(this.OnSelected);

        _disable_btn = GetComponentInNode<Button>("Button_disable");
        _disable_btn.onClick.RemoveAllListeners();
        _disable_btn.onClick.AddListener(this.OnSelected);

        // A third clickable area, the small box, also leads to OnSelected.
        var Image_level_small_box = GetComponentInNode<Button>("Button_level_small_box");
        Image_level_small_box.onClick.RemoveAllListeners();
        Image_level_small_box.onClick.AddListener(this.OnSelected);

        item_title = GetComponentInNode<Text>("Text_lv_name");
        MidlvRowData midlv = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>().GetRowData(this.mid_lv);
        // Example: lvname "Forest" with nameIndex 0 gives the title "Forest 1".
        this.item_title.text = midlv.lvname + " " + (this._nameIndex + 1);

        this.Text_lv_status = GetComponentInNode<Text>("Text_lv_status");
        this.Image_star = GetComponentInNode<Image>("Image_star");
        // Alpha given to the title and status text of locked levels. The other two cases use full
        // alpha 1.
        float unenableRatio = 0.7058824f;

        float alpha_value = 1;
        if (self_level_index == Prefs.currentToSolveMaxLevelIndex) {//当前点击关卡
            Text_lv_status.text = WTools.GetLanguageText(10014, WEntry.instance.config.currentLanguage);
            this._select_btn.gameObject.SetActive(true);
            this._disable_btn.gameObject.SetActive(false);
            alpha_value = 1.0f;
            Sprite sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.sprite2dui, "img_star_uncompleted");
            this.Image_star.sprite = sprite;
            // The pulse scales from 1 to 1.1 in 0.5 s and back in 0.5 s, a 1 s cycle. The scale is
            // set to 1 first so each cycle starts from the rest size.
            var multiple = 0.1f;
            var scaleTime = 0.5f;
            this._select_btn.transform.localScale = new Vector3(1, 1, 1);
            Sequence loopSeq = DOTween.Sequence();
            loopSeq.Append(this._select_btn.transform.DOScale(1 + multiple, scaleTime));
            loopSeq.Append(this._select_btn.transform.DOScale(1, scaleTime));
            // -1 loops forever. It is kept in seq so that DoDestroy stops it.
            loopSeq.SetLoops(-1);
            seq = loopSeq;
        } else if (self_level_index > Prefs.currentToSolveMaxLevelIndex) {//大于当前可做的最高关卡
            Text_lv_status.text = WTools.GetLanguageText(10014, WEntry.instance.config.currentLanguage);
            this._select_btn.gameObject.SetActive(false);
            this._disable_btn.gameObject.SetActive(true);
            alpha_value = unenableRatio;
            Sprite sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.sprite2dui, "img_star_uncompleted");
            this.Image_star.sprite = sprite;
        } else {//可选的关卡
            Text_lv_status.text = WTools.GetLanguageText(10013, WEntry.instance.config.currentLanguage);
            this._select_btn.gameObject.SetActive(true);
            this._disable_btn.gameObject.SetActive(false);
            alpha_value = 1.0f;
            Sprite sprite = WEntry.instance.GetLogic<GameAtlasPool>().GetSprite(EAtlasType.sprite2dui, "img_star_completed");
            this.Image_star.sprite = sprite;
        }
        // Only the alpha changes; the text's existing RGB is kept.
        this.Text_lv_status.color = new Color(Text_lv_status.color.r, Text_lv_status.color.g, Text_lv_status.color.b, alpha_value);
        this.item_title.color = new Color(item_title.color.r, item_title.color.g, item_title.color.b, alpha_value);
    }

    private void OnSelected() {
        Debug.Log("ItemLevel:OnSelected()" + self_level_index);
        // Locked level: the disabled button rotates to 30°, then to -30°, then back to 0, taking
        // 0.15 s for each step and 0.45 s in all. Each click makes a new sequence, and seq keeps
        // only the latest one.
        if (self_level_index > Prefs.currentToSolveMaxLevelIndex) {
            float time = 0.15f;
            float offsetAngle = 30;
            seq = DOTween.Sequence();
            seq.Append(this._disable_btn.transform.DORotate(new Vector3(0, 0, offsetAngle), time));
            seq.Append(this._disable_btn.transform.DORotate(new Vector3(0, 0, -offsetAngle), time));
            seq.Append(this._disable_btn.transform.DORotate(new Vector3(0, 0, 0), time));
        } else {
            // The chosen index is stored before the game starts. Then the level list closes, the
            // current scene starts the game, and MainPanel opens. The scene is cast explicitly to
            // PlayScene, so a scene of another type throws.
            Prefs.Cur_select_lv_Index = self_level_index;
            WEntry.instance.GetManager<WAudioManager>().Play(10003);
            WEntry.instance.GetManager<WUIManager>().ClosePanel<SelectLevelPanel>();
            var p_scene = (FenvaNix.PlayScene)WEntry.instance.GetManager<WSceneManager>().currentScene;
            p_scene.startGame();
            Debug.Log("---->ItemLevel onSelected");
            WEntry.instance.GetManager<WUIManager>().OpenPanel<MainPanel>(true);
        }
    }
    public override void DoClean() {
        base.DoClean();
    }
    public override void DoDestroy() {
        // Both buttons are turned back on before the base teardown, which undoes the choice
        // InitComponent made between them.
        _select_btn.gameObject.SetActive(true);
        _disable_btn.gameObject.SetActive(true);
        // Only this item's own pulse or shake is stopped; other tweens run on.
        if (seq != null) {
            seq.Kill();
        }
        base.DoDestroy();
    }
}
