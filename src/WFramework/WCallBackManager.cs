/*
 * Keeps delayed callbacks, each with the game time at which it falls due; every DoUpdate takes out
 * all due callbacks, then calls them in the order they were added, each with its own saved args.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 延时回调：到达游戏时间后调用一次。
/// </summary>
public class WCallBackManager : WManager
{
    private class CallBack
    {
        public float time;
        public RegisterCallBack cb;
        public object[] args;
    }

    private List<CallBack> _callBacks = new List<CallBack>();

    public void AddCallBack(float seconds, RegisterCallBack cb, params object[] args)
    {
        _callBacks.Add(new CallBack { time = Time.time + seconds, cb = cb, args = args });
    }

    public override void DoUpdate()
    {
        // Due callbacks are removed before any of them is called, so a callback added during a
        // call, even with 0 seconds, waits for a later DoUpdate.
        List<CallBack> due = _callBacks.FindAll(c => c.time <= Time.time);
        _callBacks.RemoveAll(c => c.time <= Time.time);
        for (int i = 0; i < due.Count; i++)
        {
            due[i].cb(due[i].args);
        }
    }
}
