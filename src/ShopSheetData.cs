using System;
using UnityEngine;
using FenvaNix;


/// <summary>
/// Shop item; pay_id must match the store's product ID.
/// </summary>
[Serializable]
public class ShopRowData : WRowData
{
	public int gold_num	;// 金币数量  gold_num
	public int old_gold_num	;// 原始金币数量  old_gold_num
	public string pay_id	;// 商品ID(google store后台定义的ID)  pay_id
	public string price	;// 价格  price
	public int flag	;// 标识(标识显示哪种款式)  flag
}

public class ShopSheetData : WSheetData<ShopRowData>
{

}
