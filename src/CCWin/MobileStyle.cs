namespace CCWin
{
    /// <summary>
    /// 窗体的拖动方式：None 不可拖动，TitleMobile 拖标题栏，Mobile 拖任意处
    /// </summary>
    public enum MobileStyle
    {
        None,
        TitleMobile,
        Mobile
    }
}
