/*
 * Each batch pairs a weight with an action. The loader queues batches, and each DoUpdate call
 * removes the first one and runs it, so batches run one per call in the order they were added.
 * isDone turns true once the queue is empty.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 一批加载任务：权重与动作。
/// </summary>
public class WBatchLoader
{
    public float weight;
    public Action action;

    public WBatchLoader(float weight, Action action)
    {
        this.weight = weight;
        this.action = action;
    }
}

/// <summary>
/// 多批次加载器：进入后每帧按顺序执行一批。
/// </summary>
public class WMultBatchLoader
{
    private List<WBatchLoader> _loaders = new List<WBatchLoader>();

    public bool isDone
    {
        get { return _loaders.Count == 0; }
    }

    public void AddLoader(WBatchLoader loader)
    {
        _loaders.Add(loader);
    }

    public virtual bool Enter(params object[] args)
    {
        return true;
    }

    /// <summary>
    /// Callers must check isDone first, because on an empty queue reading the first item throws.
    /// </summary>
    public void DoUpdate()
    {
        WBatchLoader loader = _loaders[0];
        // The batch is removed before its action runs, so an action that calls AddLoader puts its
        // new batch behind the ones still waiting.
        _loaders.RemoveAt(0);
        loader.action();
    }
}
