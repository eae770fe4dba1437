using System;
using UnityEngine;
using FenvaNix;


/// <summary>
/// One level: a row by col grid filled from letters, with rewards and hint cost in coins.
/// </summary>
[Serializable]
public class LevelRowData : WRowData
{
	public int level_index				;// 关卡id  level_index
	public string title					;// 关卡标题  title
	public int row						;// 格子的行数  row
	public int col						;// 格子的列数  col
	public string letters				;// 所有字母  letters
	public int first_coins				;// 第一次通关奖励  first_coins
	public int tip_coin					;// 每次提示需要的金币  tip_coin
	public int knowledge_point			;// 关卡知识点类型  knowledge_point
	public string candidate_thesaurus	;// 字母库类型  candidate_thesaurus
}

public class LevelSheetData : WSheetData<LevelRowData>
{

}
