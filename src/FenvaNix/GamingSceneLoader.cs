/*
 * Scene loader that runs the base asset loading and then queues preloads of six UI component
 * prefabs and of every atlas.
 */
using UnityEngine;


namespace FenvaNix
{
    public class GamingSceneLoader : WSceneLoader
    {
		protected override void LoadOtherAssets()
        {
			base.LoadOtherAssets();

			// Each name becomes a short UI asset path of type Component and is preloaded with a
			// second argument of 1. PreloadAllAtlas then queues one preload per EAtlasType value,
			// and GameAtlasPool registers each atlas as its load finishes.
			WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("Panel_WorldItem", UIAssetType.Component), 1);
            WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("Panel_LevelItem", UIAssetType.Component), 1);
             WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("ItemWord", UIAssetType.Component), 1);
             WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("ItemPan", UIAssetType.Component), 1);
            WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("GameObject_Text", UIAssetType.Component), 1);
            WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("Panel_BigItem", UIAssetType.Component), 1);

            WEntry.instance.GetLogic<GameAtlasPool>().PreloadAllAtlas();
			
        }
    }
}
