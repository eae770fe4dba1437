/*
 * Boots the game. Start caps the frame rate when vsync is off and turns off collisions between all
 * physics layers before running the base start-up. AddAllManager registers the game's managers
 * after the base ones, and CreateGameMachine supplies the GameMachine. Once the assets are
 * updated, the machine enters a loading state that runs LaunchLoader and then chains into the
 * play-scene load, which ends in GamingState.
 */
using DG.Tweening;
using Draco.WFramework;
using UnityEngine;
using FenvaNix;



namespace FenvaNix
{
    public class GameEntry : WEntry
    {
        protected override void Start()
        {
            // Unity ignores targetFrameRate while vsync is on, so 60 is set only when vSyncCount
            // is 0.
            if (QualitySettings.vSyncCount == 0)
                Application.targetFrameRate = 60;

		
		
			//忽略所有层之间的碰撞
			for (var i = 0; i < 32; i++)
			{
				// Covers all 32 by 32 layer pairs, including each layer with itself, so no two
				// layers collide in either 2D or 3D physics.
				for (var j = 0; j < 32; j++)
				{
					Physics2D.IgnoreLayerCollision(i, j, true);
					Physics.IgnoreLayerCollision(i, j, true);
				}
			}
		
			base.Start();
        }

        protected override void AddAllManager()
        {   
            //资源管理
            base.AddAllManager();
            
            AddManager<WLoadManager>();
            AddManager<WCallBackManager>();
            AddManager<GamePoolManager>();
            AddManager<WAudioManager>();
            AddManager<UIManager>();
            AddManager<SceneLoaderManager>();
            AddManager<SceneManager>();

        }

        protected override WGameMachine CreateGameMachine()
        {

            return new GameMachine();
        }

        protected override void OnAssetsUpdateComplete(bool hasFullAsset)
        {

            base.OnAssetsUpdateComplete(hasFullAsset);


            // This callback runs after the play scene loads. When the new-player flag reads 0, it
            // sets the default level selection, starts the game and opens MainPanel. Any other
            // value opens HomePanel instead.
            var gamingStateArgs = new LoadingStateArgs(instance.GetLogic<PlaySceneLoader>(),
                new object[] {instance.GetLogic<PlayScene>(), Prefs.PlaySceneID}, typeof(GamingState), null, (obj) =>
                {
                    Prefs.initPref();
                    if (Prefs.getIsNewPlayer() == 0)
                    {
                        Debug.Log("----->open MainPanel");
                        Prefs.curr_select_big_lv = Prefs.defaultBigLvID;
                        Prefs.curr_select_mid_lv = Prefs.defaultMidLv;
                        Prefs.CurrSelectLvId = Prefs.defaultLv;


                        var scene = (PlayScene) WEntry.instance.GetManager<WSceneManager>().currentScene;
                        scene.startGame();
                        instance.GetManager<WUIManager>().OpenPanel<MainPanel>(true);
                    }
                    else
                    {
                        Debug.Log("----->open pannel home");
                        instance.GetManager<WUIManager>().OpenPanel<HomePanel>(false);
                    }
                });

            // Built second because it takes gamingStateArgs as the state that follows the launch
            // load.
            var loadingStateArgs = new LoadingStateArgs(instance.GetLogic<LaunchLoader>(), null, typeof(WLoadingState),
                gamingStateArgs, null);

            gameMachine.Enter<WLoadingState>(loadingStateArgs);
        }


    }
}
