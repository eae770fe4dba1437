/*
 * Shows a vertical list with one ItemWorld entry for each row of the MidlvSheetData sheet. DoStart
 * finds the play button and the scroll content once. Each Open builds the entries again under the
 * content and resizes the content to fit them. Each Close destroys them and empties itemWs, so
 * Open and Close must alternate or entries are duplicated. The play button closes this panel and
 * opens HomePanel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SelectWorldPanel : WPanel
{
    private Button playBtn = null;
    private ScrollRect scroll = null;
    private Transform scroll_Content = null;
    private RectTransform scroll_Rect = null;


    private List<ItemWorld> itemWs = new List<ItemWorld>();
    /// <summary>
    /// Height given to each entry, used only to size the scroll content; for example, 5 rows give a
    /// content height of 600.
    /// </summary>
    private float itemHeight = 120;

    public SelectWorldPanel() : base("Panel_SelectWorld", WConstEnum.UIDepth.Bottom)
	{
    
    }

   
    public override void DoStart()
    {
        base.DoStart();

        this.playBtn = this.GetComponentInNode<Button>("Button_Play");
        WEventTriggerListener.Get(this.playBtn.gameObject).onClick = this.OnClickBackButton;

        this.scroll = this.GetComponentInNode<ScrollRect>("ScrollView_World");
        this.scroll_Content = this.scroll.transform.Find("Viewport/Content");
        this.scroll_Rect = this.scroll_Content.GetComponent<RectTransform>();

    }

    public override void Open(bool direct = false, params object[] args)
    {
        base.Open(direct, args);

        int dataCount = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>().rows.Count;
        int key = 0;
        for (int i = 0; i < dataCount; i++)
        {
            // Row keys are taken as consecutive from Prefs.defaultMidLv; with 3 rows the keys are
            // defaultMidLv, defaultMidLv + 1 and defaultMidLv + 2.
            key = Prefs.defaultMidLv + i;
            MidlvRowData row_data = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<MidlvSheetData>().GetRowData(key);

            ItemWorld item = new ItemWorld(this.scroll_Content,row_data.key, row_data.lvname);
            this.itemWs.Add(item);   
        }

        // With no rows the content keeps its previous height rather than shrinking to zero.
        if (dataCount > 0)
        {
            this.scroll_Rect.sizeDelta = new Vector2(this.scroll_Rect.sizeDelta.x, dataCount * this.itemHeight);
        }

    }

    public override void Close(bool direct = false)
    {
        base.Close(direct);
        for (int i = 0; i < this.itemWs.Count; i++)
        {
            this.itemWs[i].DoDestroy();
        }

        itemWs.Clear();

    }

    //== 按钮事件
    private void OnClickBackButton(GameObject obj)
    {
        Debug.Log("SelectWorldPanel:OnClickBackButton()");

        WEntry.instance.GetManager<WUIManager>().ClosePanel<SelectWorldPanel>();
        WEntry.instance.GetManager<WUIManager>().OpenPanel<HomePanel>();

    }
}
