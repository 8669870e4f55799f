namespace CCWin.SkinClass
{
    /// <summary>
    /// 控件的鼠标状态
    /// </summary>
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed
    }
}
