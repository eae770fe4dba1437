/*
 * Loads the AssetBundle manifest of each resource project after Min and before Max from
 * StreamingAssets, and keeps two lookups: project to manifest, and manifest to all of its bundle
 * names.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AssetBundle清单缓冲区。
/// </summary>
public class WMainfestPool : WObjectPool
{
    public Dictionary<EResourcesProject, AssetBundleManifest> project2manifest = new Dictionary<EResourcesProject, AssetBundleManifest>();

    public Dictionary<AssetBundleManifest, string[]> manifest2allbundlenames = new Dictionary<AssetBundleManifest, string[]>();

    /// <summary>
    /// 加载全部资源项目的清单。
    /// </summary>
    public void PreLoadAllManifest()
    {
        for (EResourcesProject p = EResourcesProject.Min + 1; p < EResourcesProject.Max; p++)
        {
            string prefix = WTools.GetAssetPathPrefix(p);
            // The manifest bundle for each project sits at streamingAssetsPath/prefix/prefix,
            // using the same prefix for the folder and the file.
            AssetBundle bundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/" + prefix + "/" + prefix);
            AssetBundleManifest manifest = bundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
            // Unload(false) frees the bundle but keeps the manifest object already loaded from it,
            // which the two dictionaries still hold.
            bundle.Unload(false);
            project2manifest[p] = manifest;
            manifest2allbundlenames[manifest] = manifest.GetAllAssetBundles();
        }
    }
}
