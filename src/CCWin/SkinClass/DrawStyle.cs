namespace CCWin.SkinClass
{
    /// <summary>
    /// 绘制方式：None 用系统外观，Img 画状态图片，Draw 用颜色绘制
    /// </summary>
    public enum DrawStyle
    {
        None,
        Img,
        Draw
    }
}
