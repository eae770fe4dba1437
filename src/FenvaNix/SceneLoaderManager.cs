using UnityEngine;

namespace FenvaNix
{
  /// <summary>
  /// 场景加载器管理
  /// </summary>
  public class SceneLoaderManager : WSceneLoaderManager
  {
    /// <summary>
    /// 构造
    /// </summary>
    public SceneLoaderManager()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Initialize()
    {
      // Base setup runs before any loader is registered; the three loaders are then added in this
      // order.
      base.Initialize();

      //程序启动
      AddLogic<LaunchLoader>();

      //游戏场景
      AddLogic<GamingSceneLoader>();

      //玩法场景
      AddLogic<PlaySceneLoader>();
    }
  }
}
