/*
 * Measures game time through Time.time. SetTimer records the length and the start time, and
 * IsExpired reports whether that many seconds have passed, optionally starting the count over.
 */
using UnityEngine;

/// <summary>
/// 计时器：设定的秒数过去后到期；秒数为负时不会到期。
/// </summary>
public class WTimer
{
    private float _seconds;
    private float _startTime;

    public WTimer(float seconds)
    {
        SetTimer(seconds);
    }

    public void SetTimer(float seconds)
    {
        _seconds = seconds;
        _startTime = Time.time;
    }

    /// <summary>
    /// 是否到期；restart为真时到期后重新计时。
    /// </summary>
    public bool IsExpired(bool restart)
    {
        // Set to 2 at time 10: calls at 11.9 return false, calls at 12 or later return true; a
        // length of 0 expires at once.
        if (_seconds < 0 || Time.time - _startTime < _seconds)
            return false;
        if (restart)
            _startTime = Time.time;
        return true;
    }
}
