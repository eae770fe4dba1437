using UnityEngine;

//实体配件类型信息
public enum EEntityPartsType
{
    /// <summary>
    /// Part type ranges.
    /// </summary>
    Body        =0, //身体配件范围   比如与身体相关的可以放在里面
}
