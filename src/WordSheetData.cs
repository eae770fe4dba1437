using System;
using UnityEngine;
using FenvaNix;


/// <summary>
/// A word placed in the level grid at cell x, y.
/// </summary>
[Serializable]
public class WordRowData : WRowData
{
	public int x		;// x  x
	public int y		;// y  y
	public string direction	;// 放置方向(1横向,0,纵向)  direction
	public string word	;// 单词  word
    public string levelid; //关卡id  levelid
}


public class WordSheetData : WSheetData<WordRowData>
{

}
