    /// <summary>
    /// 材质渲染类型
    /// </summary>
    public enum RenderingMode
    {
        /// <summary>
        /// Material blend modes.
        /// </summary>
        Opaque,//不透明
        Cutout,//切割
        Fade,//渐变
        Transparent,//透明

    }
