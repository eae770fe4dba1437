using System;
using UnityEngine;
using FenvaNix;


/// <summary>
/// Purchasable product; old_gold_num sits beside gold_num for a before and after display.
/// </summary>
[Serializable]
public class ProductRowData : WRowData
{
	public int gold_num			;// gold_num
	public int old_gold_num		;// old_gold_num
	public int productType		;// productid  prodyctType
	public string googleplay	;// google钱包  googleplay
	public string price			;// 价格  price
	public int flag				;// 标识  flag
}

public class ProductSheetData : WSheetData<ProductRowData>
{

}
