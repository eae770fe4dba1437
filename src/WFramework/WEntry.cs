/*
 * Abstract base for the game's entry component. Start sets the static instance, creates Config,
 * lets the subclass add managers in AddAllManager, initializes them in the order added, then
 * builds and initializes the game machine and reports assets as complete. Update runs every
 * manager in that same order and the machine last. GetLogic asks each manager in turn and returns
 * the first answer that is not null.
 */
using System.Collections.Generic;
using UnityEngine;
using Draco.WFramework;

/// <summary>
/// 框架入口：持有全部管理器与游戏状态机，每帧驱动它们。
/// </summary>
public abstract class WEntry : MonoBehaviour
{
    public static WEntry instance;

    public Config config;

    public WGameMachine gameMachine;

    private List<WManager> _managers = new List<WManager>();

    protected virtual void Start()
    {
        // instance is set before any manager initializes, so Initialize methods can reach
        // WEntry.instance; before Start runs it is null, which the host checks for while polling.
        instance = this;
        config = new Config();

        AddAllManager();
        for (int i = 0; i < _managers.Count; i++)
        {
            _managers[i].Initialize();
        }

        gameMachine = CreateGameMachine();
        gameMachine.Initialize();

        // Called with true as the last step of Start, after all managers and the machine are
        // ready.
        OnAssetsUpdateComplete(true);
    }

    protected virtual void Update()
    {
        for (int i = 0; i < _managers.Count; i++)
        {
            _managers[i].DoUpdate();
        }
        gameMachine.DoUpdate();
    }

    protected virtual void AddAllManager()
    {
    }

    protected T AddManager<T>() where T : WManager, new()
    {
        T manager = new T();
        _managers.Add(manager);
        return manager;
    }

    protected abstract WGameMachine CreateGameMachine();

    /// <summary>
    /// 资源更新完成（这里没有资源更新，启动即完成）。
    /// </summary>
    protected virtual void OnAssetsUpdateComplete(bool hasFullAsset)
    {
    }

    public T GetManager<T>() where T : WManager
    {
        for (int i = 0; i < _managers.Count; i++)
        {
            // The is test also matches subclasses, so GetManager<WUIManager>() finds a UIManager,
            // and if two managers match, the one added first wins.
            if (_managers[i] is T)
                return (T) _managers[i];
        }
        return null;
    }

    /// <summary>
    /// 在全部管理器中查找逻辑（含子类）。
    /// </summary>
    public T GetLogic<T>() where T : class
    {
        for (int i = 0; i < _managers.Count; i++)
        {
            T logic = _managers[i].GetLogic<T>();
            if (logic != null)
                return logic;
        }
        return null;
    }
}
