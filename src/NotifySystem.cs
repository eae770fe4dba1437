    //回调委托
    public delegate void RegisterCallBack(params object[] args);

    /// <summary>
    /// Shares the params object[] signature of RegisterCallBack, so any number of arguments fits.
    /// </summary>
    public delegate void RegisterEvent(params object[] args);
