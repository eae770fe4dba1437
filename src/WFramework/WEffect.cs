/*
 * Shows one effect from the effect sheet. The constructor reads the row, spawns its prefab from
 * WEffectPool under a new holder node and starts it. DoUpdate hides it once lastTime seconds of
 * game time have passed, Play shows it again and restarts the timer, and DoDestroy returns the
 * prefab to the pool under the same path and removes the holder.
 */
using UnityEngine;

/// <summary>
/// 特效：按特效表加载预设，播放lastTime秒后隐藏。
/// </summary>
public class WEffect
{
    private string _path;
    private float _lastTime;
    private float _startTime;
    private bool _playing;

    public Transform transform;
    public GameObject loadGameobject;

    public WEffect(int id)
    {
        EffectRowData row = WEntry.instance.GetLogic<WSheetDataPool>().GetSheet<EffectSheetData>().GetRowData(id);
        _path = WTools.GetAssetPathPrefix(EResourcesProject.Resources) + "/" + row.resPath;
        _lastTime = row.lastTime;
        transform = new GameObject("WEffect").transform;
        loadGameobject = WEntry.instance.GetLogic<WEffectPool>().Spawn(_path, transform);
        Play();
    }

    public void Play()
    {
        _startTime = Time.time;
        _playing = true;
        loadGameobject.SetActive(true);
    }

    public void DoUpdate()
    {
        // For example, with lastTime 1.5 and a start at time 10, the first DoUpdate at time 11.5
        // or later hides it, and _playing stops it from being hidden again.
        if (_playing && Time.time - _startTime >= _lastTime)
        {
            _playing = false;
            loadGameobject.SetActive(false);
        }
    }

    public void DoDestroy()
    {
        WEntry.instance.GetLogic<WEffectPool>().Recycle(_path, loadGameobject);
        Object.Destroy(transform.gameObject);
    }
}
