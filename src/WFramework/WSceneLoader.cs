/*
 * Enter reads the scene and its sheet row ID from args and queues three batches. Successive
 * DoUpdate calls then spawn the scene object, run LoadOtherAssets, and finally make the scene
 * current and call its Enter.
 */
using UnityEngine;

/// <summary>
/// 场景加载器：参数为场景与场景表ID；加载场景预设，加载其他资源，再进入场景。
/// </summary>
public class WSceneLoader : WMultBatchLoader
{
    private WScene _scene;
    private int _sceneId;

    public override bool Enter(params object[] args)
    {
        // args[0] must be a WScene and args[1] a boxed int, otherwise the casts throw.
        _scene = (WScene) args[0];
        _sceneId = (int) args[1];
        // The three weights add up to 1.
        AddLoader(new WBatchLoader(0.4f, LoadScene));
        AddLoader(new WBatchLoader(0.5f, LoadOtherAssets));
        AddLoader(new WBatchLoader(0.1f, EnterScene));
        return base.Enter(args);
    }

    private void LoadScene()
    {
        // Needs the scene sheet already loaded, since GetSheet returns null until then.
        SceneRowData row = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<SceneSheetData>().GetRowData(_sceneId);
        string path = WTools.GetAssetPathPrefix(EResourcesProject.Resources) + "/" + row.scenePath;
        // A null parent puts the scene object at the root of the hierarchy.
        _scene.sceneObject = WEntry.instance.GetLogic<WGameObjectPool>().Spawn(path, null);
    }

    /// <summary>
    /// 加载场景需要的其他资源。
    /// </summary>
    protected virtual void LoadOtherAssets()
    {
    }

    private void EnterScene()
    {
        WEntry.instance.GetManager<WSceneManager>().currentScene = _scene;
        // The scene is made current before its Enter runs, so DoUpdate on the scene manager
        // reaches it from then on.
        _scene.Enter(this);
    }
}
