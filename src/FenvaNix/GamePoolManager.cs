/*
 * Registers the game's resource pools, one AddLogic call per pool type, after the base pool
 * manager has initialized. The loaders in this document request several of these types through
 * GetLogic<T>, including GameAtlasPool, WComponentPool, WMainfestPool, WShaderPool, WSheetDataPool
 * and WGameObjectPool.
 */
using UnityEngine;
using ProtoBuf;

namespace FenvaNix
{
    /// <summary>
    /// 管理各种资源的缓冲区。
    /// </summary>
    public class GamePoolManager : WPoolManager
    {
        public override void Initialize()
        {
            base.Initialize();

            //添加音频缓冲区。
            this.AddLogic<WAudioPool>();
            //添加组件预设缓冲区。
            this.AddLogic<WComponentPool>();
            //添加图集缓冲区。
            this.AddLogic<GameAtlasPool>();
            //添加弹窗缓冲区
            this.AddLogic<WPanelPool>();
            //添加实体缓冲区。
            this.AddLogic<WEntityPool>();
            //添加粒子缓冲区。
            this.AddLogic<WEffectPool>();
            //添加2D粒子缓冲区。
            this.AddLogic<WUIEffectPool>();
            //添加AssetBundle Mainfest缓冲区。
            this.AddLogic<WMainfestPool>();
            //添加背景图片缓冲区。
            this.AddLogic<WTexturePool>();
            //添加配置表格缓冲区
			this.AddLogic<WSheetDataPool>();
            //添加材质球Shader
            this.AddLogic<WShaderPool>();
            this.AddLogic<WGameObjectPool>();
        }

    }

}
