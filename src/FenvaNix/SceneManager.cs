using UnityEngine;

namespace FenvaNix
{
  /// <summary>
  /// 场景管理
  /// </summary>
  public class SceneManager : WSceneManager
  {
    /// <summary>
    /// 子类各自实现自己初始化
    /// </summary>
    public SceneManager()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Initialize()
    {
      // Base setup runs first, then the main game scene and the play scene are registered.
      base.Initialize();

      //主要游戏场景
      AddLogic<GamingScene>();

      //玩法场景
      AddLogic<PlayScene>();
    }
  }
}
