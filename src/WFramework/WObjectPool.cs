/*
 * Loads each asset once from an AssetBundle file under StreamingAssets and caches it by path.
 * Spawn turns GameObject assets into instances, reusing a parked one from that path's free stack
 * when it can. Recycle deactivates an instance and parks it under one shared root object for later
 * reuse. Preload fills a path's free stack ahead of time, and subclasses can react to every first
 * load by overriding OnAssetLoadBack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 资源缓冲区：从AssetBundle加载并缓存资源，GameObject实例可回收复用。
/// </summary>
public class WObjectPool
{
    /// <summary>
    /// Static, so every pool and every subclass parks its free instances under the same root, which
    /// PoolRoot creates on first need.
    /// </summary>
    private static Transform _poolRoot;

    private Dictionary<string, Object> _assets = new Dictionary<string, Object>();
    private Dictionary<string, Stack<GameObject>> _free = new Dictionary<string, Stack<GameObject>>();

    /// <summary>
    /// 取得资源（同步加载）。
    /// </summary>
    public void GetObjectNoSync(string path, Action<Object> callback)
    {
        Object asset = GetAsset(path);
        if (callback != null)
            callback(asset);
    }

    /// <summary>
    /// 预先加载资源，并准备count个实例。
    /// </summary>
    public void Preload(string path, int count)
    {
        // An asset that is not a GameObject, or a failed load, makes Preload return without
        // creating anything.
        GameObject asset = GetAsset(path) as GameObject;
        if (asset == null)
            return;
        Stack<GameObject> free = GetFree(path);
        // Only tops the stack up to count: with 3 already free and count 5, two instances are
        // made; with 6 free, none.
        while (free.Count < count)
        {
            GameObject go = Object.Instantiate(asset, PoolRoot());
            go.SetActive(false);
            free.Push(go);
        }
    }

    /// <summary>
    /// 取出一个实例放到parent下。
    /// </summary>
    public GameObject Spawn(string path, Transform parent)
    {
        Stack<GameObject> free = GetFree(path);
        // With nothing free, a fresh instance goes straight under parent. The cast requires the
        // cached asset to be a GameObject.
        if (free.Count == 0)
            return Object.Instantiate((GameObject) GetAsset(path), parent);
        GameObject go = free.Pop();
        // Passing false keeps the instance's local position, rotation and scale rather than its
        // world placement.
        go.transform.SetParent(parent, false);
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// 回收实例。
    /// </summary>
    public void Recycle(string path, GameObject go)
    {
        // Nothing here checks which path the instance came from or whether it is already stacked,
        // so each instance must be recycled once, under the path it was spawned from.
        go.SetActive(false);
        go.transform.SetParent(PoolRoot(), false);
        GetFree(path).Push(go);
    }

    protected Object GetAsset(string path)
    {
        Object asset;
        // A failed load still stores null under the path, so later calls return that null without
        // trying the file again.
        if (!_assets.TryGetValue(path, out asset))
        {
            AssetBundle bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + path);
            if (bundle != null)
            {
                // Only the first asset the bundle returns is kept.
                asset = bundle.LoadAllAssets()[0];
                // Unload(false) releases the bundle but leaves the assets already loaded from it
                // alive, so the cached asset stays usable.
                bundle.Unload(false);
                // Runs only on the first successful load of a path, before the asset is put in the
                // cache.
                OnAssetLoadBack(path, asset);
            }
            _assets[path] = asset;
        }
        return asset;
    }

    /// <summary>
    /// 资源加载回调。
    /// </summary>
    protected virtual void OnAssetLoadBack(string interim, Object asset)
    {
    }

    /// <summary>
    /// Creates and registers an empty stack the first time a path is seen, so callers never get
    /// null.
    /// </summary>
    private Stack<GameObject> GetFree(string path)
    {
        Stack<GameObject> free;
        if (!_free.TryGetValue(path, out free))
        {
            free = new Stack<GameObject>();
            _free.Add(path, free);
        }
        return free;
    }

    private static Transform PoolRoot()
    {
        if (_poolRoot == null)
            _poolRoot = new GameObject("WPoolRoot").transform;
        return _poolRoot;
    }
}

/// <summary>
/// These types add nothing to the base, so each acts as a separate pool with its own cache and free
/// stacks; all of them share the one static root.
/// </summary>
public class WAudioPool : WObjectPool
{
}

public class WComponentPool : WObjectPool
{
}

public class WPanelPool : WObjectPool
{
}

public class WEntityPool : WObjectPool
{
}

public class WEffectPool : WObjectPool
{
}

public class WUIEffectPool : WObjectPool
{
}

public class WTexturePool : WObjectPool
{
}

public class WShaderPool : WObjectPool
{
}

public class WGameObjectPool : WObjectPool
{
}
