/*
 * Main gameplay scene that adds a camera controller on top of the WScene lifecycle. Its clean,
 * update and destroy overrides only call the base class.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


namespace FenvaNix
{
    /// <summary>
    /// 游戏主场景
    /// </summary>
    public class GamingScene : WScene
    {
        /// <summary>
        /// 相机控制器。
        /// </summary>
        private GamingCamera _gamingCamera;
		
		
        /// <summary>
        /// 战斗场景。
        /// </summary>
        public GamingScene()
        {
        }

        /// <summary>
        /// 进入场景。
        /// </summary>
        public override bool Enter(WSceneLoader loader)
        {
            //老方法的进入方式。
            if (base.Enter(loader))
            {
                //创建相机控制器
                this._gamingCamera = new GamingCamera(this);
                // The camera is created and placed at the world origin only after base.Enter
                // succeeds. If base.Enter fails, _gamingCamera is not assigned and Enter returns
                // false.
                this._gamingCamera.transform.position = Vector3.zero;
				                
                return true;
            }
			
            return false;
        }

        /// <summary>
        /// 清理场景。
        /// </summary>
        public override void DoClean()
        {
            base.DoClean();
            
        }

        /// <summary>
        /// 更新场景。
        /// </summary>
        public override void DoUpdate()
        {
            base.DoUpdate();
          
		}

        /// <summary>
        /// 销毁场景。
        /// </summary>
        public override void DoDestroy()
        {
			
            //调用基类。
            base.DoDestroy();
        }
    }
}
