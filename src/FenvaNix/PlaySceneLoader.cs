/*
 * Scene loader for the play scene. After the base loading it queues UI component prefabs and all
 * atlases, initializes level data through Prefs.initLevel, and then asks UIManager to preload
 * every panel.
 */
using UnityEngine;


namespace FenvaNix
{
    public class PlaySceneLoader : WSceneLoader
    {
		protected override void LoadOtherAssets()
        {
			base.LoadOtherAssets();
			
			WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("Panel_WorldItem", UIAssetType.Component), 1);
            // Panel_LevelItem gets a second argument of 12, while every other component here gets
            // 1; GamingSceneLoader passes 1 for the same item.
            WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("Panel_LevelItem", UIAssetType.Component), 12);
            WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("ItemWord", UIAssetType.Component), 1);
             WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("ItemPan", UIAssetType.Component), 1);
             WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("GameObject_Text", UIAssetType.Component), 1);
            WEntry.instance.GetLogic<WComponentPool>().Preload(WEntry.instance.GetManager<UIManager>().GetUIAssetShortPath("extra_word_item", UIAssetType.Component), 1);


            WEntry.instance.GetLogic<GameAtlasPool>().PreloadAllAtlas();
            // Runs after the atlas preloads are queued and before the panel preload.
            Prefs.initLevel();

            WEntry.instance.GetManager<UIManager>().PreLoadAllPanel();
        }

        /// <summary>
		/// 进入加载器。
		/// </summary>
		/// <param name="args">专有参数列表。</param>
		/// <returns>返回进入是否成功。</returns>
		public override bool Enter(params object[] args)
        {
            // Adds nothing beyond the base Enter behaviour.
            return base.Enter(args);
        }
    }
}
