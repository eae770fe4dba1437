using System;
using UnityEngine;
using FenvaNix;


/// <summary>
/// Middle level group covering levels startlv through endlv.
/// </summary>
[Serializable]
public class MidlvRowData : WRowData
{
	public int startlv				;// start lv
	public int endlv				;// end lv
	public string lvname			;// lv name
	public int first_coins			;// 未定义数据 first_coins
}

public class MidlvSheetData : WSheetData<MidlvRowData>
{

}
