/*
 * A sheet row with chinese and english text for each key, loaded through WSheetData.
 */
using System;
using UnityEngine;
using FenvaNix;


[Serializable]
public class TextRowData : WRowData
{
	public string chinese		;//  chinese
	public string english		;//  english
}

public class TextSheetData : WSheetData<TextRowData>
{

}
