using System;
using UnityEngine;
using FenvaNix;


/// <summary>
/// Scene row; speed fields give initial, acceleration and cap values.
/// </summary>
[Serializable]
public class SceneRowData : WRowData
{
	public string scenePath		;// 场景  scenepath
	public int music			;// music
	public float initSpeed		;// 初始速度  initspeed
	public float acceleration	;// 加速度  acceleration
	public float maxSpeed		;// 最大速度  maxspeed
	public string trigger		;// 触发事件  trigger
}

public class SceneSheetData : WSheetData<SceneRowData>
{

}
