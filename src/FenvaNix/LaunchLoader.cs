/*
 * Startup loader that splits boot work into four batch tasks. They load all AssetBundle manifests,
 * request every shader bundle, request every static data sheet bundle, and preload prefabs and
 * atlases. The shader and data tasks find their bundles by scanning the bundle-name lists that
 * WMainfestPool keeps per manifest. They therefore depend on those manifests being present when
 * they run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace FenvaNix
{
	/// <summary>
	/// 启动加载器。
	/// </summary>
	public class LaunchLoader : WMultBatchLoader
	{
		public override bool Enter(params object[] args)
		{
			//添加清单加载任务。
			this.AddLoader(new WBatchLoader(0.1f, this.LoadAllMainfest));
			//添加Shader任务。
			this.AddLoader(new WBatchLoader(0.3f, this.LoadAllShader));
			//添加静态数据加载。
			this.AddLoader(new WBatchLoader(0.4f, this.LoadAllStaticData));
			//添加其他任务。
			this.AddLoader(new WBatchLoader(0.2f, this.LoadOthers));

			if (base.Enter(args))
				return true;

			return false;
		}

		/// <summary>
		/// 加载所有清单。
		/// </summary>
		private void LoadAllMainfest()
		{
			//完全预加载全部清单。
			WEntry.instance.GetLogic<WMainfestPool>().PreLoadAllManifest();
		}

		/// <summary>
		/// 加载所有Shader。
		/// </summary>
		private void LoadAllShader()
		{
			//加载所有Shader。
			string searchSuffix = ".shader.bundle";
			// The manifest keys are copied into a list before the loop. TryGetValue plus the null
			// check skips any project that has no manifest or a null one.
			List<EResourcesProject> allProjs = WTools.ToDynList<EResourcesProject>(WEntry.instance.GetLogic<WMainfestPool>().project2manifest.Keys);
			EResourcesProject perP;
			AssetBundleManifest refM;
			string[] allAssets;
			string fileName;
			for (int i = 0, iMax = allProjs.Count; i < iMax; ++i)
			{
				perP = allProjs[i];
				if (WEntry.instance.GetLogic<WMainfestPool>().project2manifest.TryGetValue(perP, out refM) && refM != null)
				{
					if (WEntry.instance.GetLogic<WMainfestPool>().manifest2allbundlenames.TryGetValue(refM, out allAssets))
					{
						for (int k = 0, kMax = allAssets.Length; k < kMax; ++k)
						{
							// For example, a bundle named ui.shader.bundle becomes the project's
							// path prefix, a slash and that name. Only names ending in the suffix
							// are requested, each with a null callback.
							fileName = WTools.GetAssetPathPrefix(perP) + "/" + allAssets[k];
							if (allAssets[k].EndsWith(searchSuffix))
							{
								//提前加载出来。
								WEntry.instance.GetLogic<WShaderPool>().GetObjectNoSync(fileName, null);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 加载全部静态数据。
		/// </summary>
		private void LoadAllStaticData()
		{
			//加载全部静态数据。
			string searchPattern = "Assets/WXlsxAssets".ToLower();
			// The folder pattern is lowercased because Unity stores AssetBundle names in lower
			// case, and Contains compares case-sensitively.
			string searchSuffix = ".asset.bundle";
			// LoadAllShader uses TryGetValue, but the indexers here throw KeyNotFoundException if
			// the Resources project or its bundle list is missing.
			AssetBundleManifest refM = WEntry.instance.GetLogic<WMainfestPool>().project2manifest[EResourcesProject.Resources];
			if (refM != null)
			{
				foreach (string fileName in WEntry.instance.GetManager<WPoolManager>().GetLogic<WMainfestPool>().manifest2allbundlenames[refM])
				{
					if (fileName.Contains(searchPattern) && fileName.EndsWith(searchSuffix))
					{
						WEntry.instance.GetLogic<WSheetDataPool>().GetObjectNoSync(WTools.GetAssetPathPrefix(EResourcesProject.Resources) + "/" + fileName, null);
					}
				}
			}
		}

		/// <summary>
		/// 加载其他内容。
		/// </summary>
		private void LoadOthers()
		{
			//加载Prefab缓冲区。
			WEntry.instance.GetLogic<WGameObjectPool>().Preload(string.Empty, 100);
			
			//预加载全部图集。
			WEntry.instance.GetLogic<GameAtlasPool>().PreloadAllAtlas();
		}

	}
}
