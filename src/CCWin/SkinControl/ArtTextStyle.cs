namespace CCWin.SkinControl
{
    /// <summary>
    /// 艺术字样式：None 普通文字，Border 描边，Anamorphosis 发光（柔和的边框色光晕）
    /// </summary>
    public enum ArtTextStyle
    {
        None,
        Border,
        Anamorphosis
    }
}
