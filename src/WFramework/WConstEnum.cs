public static class WConstEnum
{
    /// <summary>
    /// 面板层级。
    /// </summary>
    public enum UIDepth
    {
        Bottom = 0,
    }
}
