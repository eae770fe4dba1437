using System;
using UnityEngine;
using FenvaNix;


/// <summary>
/// Big level group covering levels startlv through endlv.
/// </summary>
[Serializable]
public class BiglvRowData : WRowData
{
	public int startlv				;// 开始关 startlv
	public int endlv				;// 截至关 endlv
	public string lvname			;// 大关名 lvname
	public int first_coins			;// 第一关奖励 first_coins
}

public class BiglvSheetData : WSheetData<BiglvRowData>
{

}
