using System;
using System.Collections.Generic;
using UnityEngine;
using FenvaNix;


/// <summary>
/// One row of the audio table; field names follow the spreadsheet columns named at the end of each
/// comment.
/// </summary>
[Serializable]
public class AudioRowData : WRowData
{
	public byte soundType				;//在 1.开头音频资源；2.结尾音频资源；3.循环音频资源 三种情况中选一种  type
	public List<string> typeParams			;//根据不同类型的音频播放方式不同，可能存在延迟，各种音频参数  typeparams
	public float delayTime				;// 延迟播放时间  delaytimes
	public float fadeInTime				;// 音频渐响时间  fadeintimes
	public float fadeOutTime			;// 音频渐消时间  fadeouttimes
	public float volume					;// 播放的音量大小  volume
	public int loopCount				;// 重复播放次数  loops
	public float interval				;// 播放间隙时间  interval
	public int random					;// 是否随机  random
	public string path					;// 播放的音频文件路径  filepath
}

/// <summary>
/// Rows are looked up by the inherited key; the class adds nothing beyond binding the row type to
/// the sheet base.
/// </summary>
public class AudioSheetData : WSheetData<AudioRowData>
{

}
