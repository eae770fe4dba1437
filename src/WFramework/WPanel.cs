/*
 * Wraps a UI object that WUIManager creates and then assigns to gameObject, transform and
 * wAnimator. Open shows the object and moves it to the last sibling, and Close hides it.
 * Subclasses override hooks for start, per-frame update, language change and the asset lists to
 * preload. FindNode searches a transform tree depth-first, and GetComponentInNode uses it starting
 * from the panel root.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 面板的动画控制。
/// </summary>
public class WAnimator
{
    public Animator animator;

    public WAnimator(Animator animator)
    {
        this.animator = animator;
    }
}

/// <summary>
/// 面板：由WUIManager从预设创建一次，打开时显示，关闭时隐藏。
/// </summary>
public class WPanel
{
    public string name;
    public int depth;
    public GameObject gameObject;
    public Transform transform;
    public WAnimator wAnimator;

    /// <summary>
    /// DoStart是否已调用。
    /// </summary>
    internal bool started;

    public WPanel(string name) : this(name, 0)
    {
    }

    /// <summary>
    /// The UIDepth value is stored as its integer.
    /// </summary>
    public WPanel(string name, WConstEnum.UIDepth depth) : this(name, (int) depth)
    {
    }

    public WPanel(string name, int depth)
    {
        this.name = name;
        this.depth = depth;
    }

    public virtual void DoStart()
    {
    }

    /// <summary>
    /// The base ignores direct and args and shows the object at once.
    /// </summary>
    public virtual void Open(bool direct = false, params object[] args)
    {
        gameObject.SetActive(true);
        // Under a UI canvas later siblings draw on top, so the most recently opened panel covers
        // the others.
        transform.SetAsLastSibling();
    }

    public virtual void Close(bool direct = false)
    {
        gameObject.SetActive(false);
    }

    public virtual void DoUpdate()
    {
    }

    /// <summary>
    /// Destroys the panel's object outright; it is not handed back to the panel pool.
    /// </summary>
    public virtual void DoDestroy()
    {
        Object.Destroy(gameObject);
    }

    public virtual void UpdateLanguage(SystemLanguage currentLanguage)
    {
    }

    /// <summary>
    /// The base returns empty lists, so MakePanel preloads nothing unless a subclass overrides
    /// these; MakePanel calls them with no arguments.
    /// </summary>
    public virtual List<string> ParsePreLoadTextures(params object[] args)
    {
        return new List<string>();
    }

    public virtual List<string> ParsePreLoadUIEffects(params object[] args)
    {
        return new List<string>();
    }

    public virtual List<string> ParsePreLoadComponents(params object[] args)
    {
        return new List<string>();
    }

    /// <summary>
    /// 在面板的节点树（含根节点）中按名字查找节点上的组件。
    /// </summary>
    public T GetComponentInNode<T>(string nodeName) where T : Component
    {
        // Gives null when no node has that name or that node has no T.
        Transform node = FindNode(transform, nodeName);
        return node == null ? null : node.GetComponent<T>();
    }

    /// <summary>
    /// Pre-order search: the root is checked first, then each child's whole subtree in order, so
    /// with repeated names the first found in that order wins. root must not be null.
    /// </summary>
    internal static Transform FindNode(Transform root, string nodeName)
    {
        if (root.name == nodeName)
            return root;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform node = FindNode(root.GetChild(i), nodeName);
            if (node != null)
                return node;
        }
        return null;
    }
}
