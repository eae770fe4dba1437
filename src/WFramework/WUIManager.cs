/*
 * Base UI manager. Initialize creates a canvas object that survives scene loads. MakePanel builds
 * each panel type once from the panel pool under that canvas and preloads the assets the panel
 * lists. OpenPanel and ClosePanel move panels into and out of openedPanels, whose last entry is
 * the top, and DoUpdate runs DoUpdate on every open panel. Subclasses supply the asset path for
 * each UI name and type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI管理：面板从预设创建一次（放在UI画布下），打开的面板按打开顺序成栈。
/// </summary>
public abstract class WUIManager : WManager
{
    /// <summary>
    /// UI画布。
    /// </summary>
    protected Canvas canvas;

    /// <summary>
    /// 打开的面板，栈底在前。
    /// </summary>
    public List<WPanel> openedPanels = new List<WPanel>();

    /// <summary>
    /// One panel per type for the manager's whole life; closing only hides it, so reopening reuses
    /// the same object.
    /// </summary>
    private Dictionary<Type, WPanel> _panels = new Dictionary<Type, WPanel>();

    public override void Initialize()
    {
        base.Initialize();
        GameObject go = new GameObject(WDefine.UI_CANVAS_NAME);
        UnityEngine.Object.DontDestroyOnLoad(go);
        canvas = go.AddComponent<Canvas>();
    }

    public override void DoUpdate()
    {
        base.DoUpdate();
        // Loops over a copy so a panel's DoUpdate can open or close panels; the Contains check
        // skips a panel that was closed earlier in the same pass.
        WPanel[] panels = openedPanels.ToArray();
        for (int i = 0; i < panels.Length; i++)
        {
            if (openedPanels.Contains(panels[i]))
                panels[i].DoUpdate();
        }
    }

    public abstract string GetUIAssetShortPath(string name, UIAssetType type);

    /// <summary>
    /// 从预设创建面板（只创建一次）。
    /// </summary>
    protected WPanel MakePanel(Type type)
    {
        WPanel panel;
        if (_panels.TryGetValue(type, out panel))
            return panel;

        // The type needs a public parameterless constructor, and the name it sets gives both the
        // asset path and the object name.
        panel = (WPanel) Activator.CreateInstance(type);
        GameObject go = WEntry.instance.GetLogic<WPanelPool>().Spawn(GetUIAssetShortPath(panel.name, UIAssetType.Panel), canvas.transform);
        go.name = panel.name;
        // Starts hidden; only OpenPanel shows it, through Open.
        go.SetActive(false);
        panel.gameObject = go;
        panel.transform = go.transform;
        panel.wAnimator = new WAnimator(go.GetComponent<Animator>());
        // Added to the cache before the preloads run, so a repeated call returns this panel
        // without preloading again.
        _panels.Add(type, panel);

        // Each listed path gets at least one pooled instance ready.
        foreach (string path in panel.ParsePreLoadComponents())
            WEntry.instance.GetLogic<WComponentPool>().Preload(path, 1);
        foreach (string path in panel.ParsePreLoadTextures())
            WEntry.instance.GetLogic<WTexturePool>().Preload(path, 1);
        foreach (string path in panel.ParsePreLoadUIEffects())
            WEntry.instance.GetLogic<WUIEffectPool>().Preload(path, 1);
        return panel;
    }

    public T GetPanel<T>() where T : WPanel
    {
        WPanel panel;
        _panels.TryGetValue(typeof(T), out panel);
        return (T) panel;
    }

    /// <summary>
    /// 打开面板：首次打开时调用DoStart，每次打开更新语言并调用Open。已打开的面板不再打开。
    /// </summary>
    public void OpenPanel<T>(bool direct = false, Action<WPanel> callback = null, params object[] args) where T : WPanel
    {
        WPanel panel = MakePanel(typeof(T));
        // A panel that is already open is neither reopened nor moved to the top, but the callback
        // still runs.
        if (!openedPanels.Contains(panel))
        {
            openedPanels.Add(panel);
            if (!panel.started)
            {
                panel.started = true;
                panel.DoStart();
            }
            // Language is applied on every open, before Open, so the panel shows current text each
            // time.
            panel.UpdateLanguage(WEntry.instance.config.currentLanguage);
            panel.Open(direct, args);
        }
        if (callback != null)
            callback(panel);
    }

    /// <summary>
    /// 关闭面板，关闭后调用回调。
    /// </summary>
    public void ClosePanel<T>(bool direct = false, Action<WPanel> callback = null) where T : WPanel
    {
        WPanel panel = GetPanel<T>();
        // Remove returns false for a panel that is not open, so closing twice or closing a type
        // that was never made does nothing and skips the callback.
        if (panel == null || !openedPanels.Remove(panel))
            return;
        // Close runs after removal, so IsPanelOnTop already sees the next panel as the top during
        // Close.
        panel.Close(direct);
        if (callback != null)
            callback(panel);
    }

    public bool IsPanelWillOpened<T>() where T : WPanel
    {
        // True for any open panel of type T or a subclass of it.
        return openedPanels.Exists(p => p is T);
    }

    public bool IsPanelOnTop(WPanel panel)
    {
        // False on an empty stack.
        return openedPanels.Count > 0 && openedPanels[openedPanels.Count - 1] == panel;
    }
}
