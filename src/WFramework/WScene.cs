/*
 * Holds the instance of the scene's object. Enter, DoUpdate and DoClean are hooks for subclasses,
 * and DoDestroy destroys the instance and clears the reference.
 */
using UnityEngine;

/// <summary>
/// 场景：由WSceneLoader加载后进入。
/// </summary>
public class WScene
{
    /// <summary>
    /// 场景预设的实例。
    /// </summary>
    public GameObject sceneObject;

    public virtual bool Enter(WSceneLoader loader)
    {
        return true;
    }

    public virtual void DoUpdate()
    {
    }

    public virtual void DoClean()
    {
    }

    public virtual void DoDestroy()
    {
        if (sceneObject != null)
            Object.Destroy(sceneObject);
        sceneObject = null;
    }
}
