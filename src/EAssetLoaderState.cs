/// <summary>
/// 加载器状态.
/// </summary>
public enum EAssetLoaderState
{
    /// <summary>
    /// Loader stages, in the order a batch passes through them.
    /// </summary>
    Adding =0, //添加加载项
    Loading = 1,// 加载中
    Initing = 2,// 初始化加载结果中,
    Completed = 3 //加载本次任务完毕
}
