/*
 * A UI piece taken from the component pool. The constructor asks the UI manager for the asset path
 * of name, spawns an instance under parentTf and keeps its RectTransform. DoClean returns the
 * instance to the pool under the same path and drops both references, and DoDestroy does the same.
 */
using UnityEngine;

/// <summary>
/// 缓冲区中的UI组件：从组件缓冲区取出放到父节点下，清理时回收。
/// </summary>
public class WPoolUIComponent
{
    private string _path;

    public GameObject gameObject;
    public RectTransform rectTf;

    public WPoolUIComponent(string name, Transform parentTf)
    {
        _path = WEntry.instance.GetManager<WUIManager>().GetUIAssetShortPath(name, UIAssetType.Component);
        gameObject = WEntry.instance.GetLogic<WComponentPool>().Spawn(_path, parentTf);
        gameObject.name = name;
        rectTf = gameObject.GetComponent<RectTransform>();
    }

    public T GetComponentInNode<T>(string nodeName) where T : Component
    {
        Transform node = WPanel.FindNode(gameObject.transform, nodeName);
        return node == null ? null : node.GetComponent<T>();
    }

    /// <summary>
    /// 回收到缓冲区。
    /// </summary>
    public virtual void DoClean()
    {
        // A second call finds gameObject already null and recycles nothing, so the instance is
        // pushed back only once.
        if (gameObject != null)
            WEntry.instance.GetLogic<WComponentPool>().Recycle(_path, gameObject);
        gameObject = null;
        rectTf = null;
    }

    public virtual void DoDestroy()
    {
        DoClean();
    }
}
