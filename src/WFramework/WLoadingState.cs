/*
 * LoadingStateArgs bundles what one loading step needs. WLoadingState takes it as the first Enter
 * argument, starts its loader, and each DoUpdate calls the loader's DoUpdate once until isDone; on
 * the first update that finds it done, the machine enters nextState with nextStateArgs and then
 * the callback receives the loader.
 */
using System;
using Draco.WFramework;

/// <summary>
/// 加载状态参数：加载器及其参数，加载完成后进入的状态及其参数，完成回调。
/// </summary>
public class LoadingStateArgs
{
    public WMultBatchLoader loader;
    public object[] loaderArgs;
    public Type nextState;
    public object nextStateArgs;
    public Action<object> callBack;

    public LoadingStateArgs(WMultBatchLoader loader, object[] loaderArgs, Type nextState, object nextStateArgs, Action<object> callBack)
    {
        this.loader = loader;
        this.loaderArgs = loaderArgs;
        this.nextState = nextState;
        this.nextStateArgs = nextStateArgs;
        this.callBack = callBack;
    }
}

/// <summary>
/// 加载状态：运行加载器（每帧一批），完成后进入下一个状态并调用回调。
/// </summary>
public class WLoadingState : WGameState
{
    private LoadingStateArgs _args;

    public WLoadingState(WGameMachine machine) : base(machine)
    {
    }

    public override void Enter(params object[] args)
    {
        base.Enter(args);
        // args[0] must be a LoadingStateArgs, or the cast throws.
        _args = (LoadingStateArgs) args[0];
        _args.loader.Enter(_args.loaderArgs);
    }

    public override void DoUpdate()
    {
        base.DoUpdate();
        if (!_args.loader.isDone)
        {
            _args.loader.DoUpdate();
            return;
        }
        // Kept in a local so the callback uses this run's args even if machine.Enter, which runs
        // first, enters this state again and replaces _args.
        LoadingStateArgs args = _args;
        machine.Enter(args.nextState, args.nextStateArgs);
        if (args.callBack != null)
            args.callBack(args.loader);
    }
}
