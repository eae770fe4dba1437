using UnityEngine;

/// <summary>
/// 资源项目类型
/// </summary>
public enum EResourcesProject
{
    /// <summary>
    /// Min and Max bound the valid values for range checks.
    /// </summary>
    Min            =0,//资源下限
    Resources   =1,  //资源
    Max         =2,	//资源上限
}
