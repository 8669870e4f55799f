namespace CCWin.SkinClass
{
    /// <summary>
    /// 圆角的位置
    /// </summary>
    public enum RoundStyle
    {
        None,
        All,
        Left,
        Right,
        Top,
        Bottom
    }
}
