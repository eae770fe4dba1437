/*
 * Managers hold a list of logic objects. AddLogic builds each one with its parameterless
 * constructor, and GetLogic finds one by type. Initialize and DoUpdate are hooks for subclasses.
 * The scene manager's DoUpdate passes the call on to the current scene when one is set.
 */
using System.Collections.Generic;

/// <summary>
/// 管理器：逻辑的容器。
/// </summary>
public class WManager
{
    private List<object> _logics = new List<object>();

    public virtual void Initialize()
    {
    }

    public virtual void DoUpdate()
    {
    }

    public T AddLogic<T>() where T : new()
    {
        T logic = new T();
        _logics.Add(logic);
        return logic;
    }

    /// <summary>
    /// Returns the earliest added logic that is a T or derives from it, so with two matches the
    /// first one added wins; gives null when none matches.
    /// </summary>
    public T GetLogic<T>() where T : class
    {
        for (int i = 0; i < _logics.Count; i++)
        {
            if (_logics[i] is T)
                return (T) _logics[i];
        }
        return null;
    }
}

public class WLoadManager : WManager
{
}

public class WPoolManager : WManager
{
}

public class WSceneLoaderManager : WManager
{
}

public class WSceneManager : WManager
{
    public WScene currentScene;

    public override void DoUpdate()
    {
        if (currentScene != null)
            currentScene.DoUpdate();
    }
}
