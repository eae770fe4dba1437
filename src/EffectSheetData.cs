using System;
using UnityEngine;
using FenvaNix;


/// <summary>
/// Effect row; originTime is the source clip length, lastTime the played duration.
/// </summary>
[Serializable]
public class EffectRowData : WRowData
{
	public string resPath			;// 特效资源路径  respath
	public float delayTime			;// 延迟播放时间  delaytime
	public float lastTime			;// 特效总时长  lasttime
	public float originTime			;// 原始特效时长  originttime
}

public class EffectSheetData : WSheetData<EffectRowData>
{

}
