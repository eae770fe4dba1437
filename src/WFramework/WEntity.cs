/*
 * WEntity pairs its own node with a model spawned from its WEntityPool. LoadGameObject only
 * records the path; the next DoUpdate spawns the model under the node and calls InitGameObject, so
 * loadGameobject is null until then. On every DoUpdate the optional state machine from
 * CreateMachine runs after that loading step, and DoDestroy recycles the model and destroys the
 * node.
 */
using UnityEngine;
using Draco.WFramework;

/// <summary>
/// 实体状态机。
/// </summary>
public class WEntityMachine : WStateMachine
{
    protected WEntity entity;

    public WEntityMachine(WEntity entity)
    {
        this.entity = entity;
    }
}

/// <summary>
/// 实体：自身的节点加上从实体缓冲区加载的模型（在下一次DoUpdate时加载）。
/// </summary>
public abstract class WEntity
{
    private WEntityPool _pool;
    private string _path;
    private bool _loaded;
    private WEntityMachine _machine;

    protected WScene scene;
    protected GameObject loadGameobject;

    public Transform transform;
    public bool isDestroyed;

    public WEntity(WEntityPool pool)
    {
        _pool = pool;
        scene = WEntry.instance.GetManager<WSceneManager>().currentScene;
        transform = new GameObject(GetType().Name).transform;
        // CreateMachine is virtual and called from this base constructor, so an override runs
        // before the subclass's constructor body and sees any fields that body sets still at their
        // defaults.
        _machine = CreateMachine();
        if (_machine != null)
            _machine.Initialize();
    }

    /// <summary>
    /// 加载模型。
    /// </summary>
    protected void LoadGameObject(string path)
    {
        _path = path;
        // Only the path changes here; loadGameobject keeps pointing at the old model until the
        // next DoUpdate spawns the new one.
        _loaded = false;
    }

    protected virtual WEntityMachine CreateMachine()
    {
        return null;
    }

    /// <summary>
    /// 模型加载完成后调用。
    /// </summary>
    protected virtual void InitGameObject()
    {
    }

    /// <summary>
    /// 回收模型。
    /// </summary>
    protected virtual void CleanGameObject()
    {
        if (loadGameobject != null)
            _pool.Recycle(_path, loadGameobject);
        loadGameobject = null;
    }

    public virtual void DoUpdate()
    {
        if (!_loaded && _path != null)
        {
            _loaded = true;
            loadGameobject = _pool.Spawn(_path, transform);
            InitGameObject();
        }
        if (_machine != null)
            _machine.DoUpdate();
    }

    public virtual void DoClean()
    {
        CleanGameObject();
    }

    public virtual void DoDestroy()
    {
        DoClean();
        Object.Destroy(transform.gameObject);
        isDestroyed = true;
    }
}
