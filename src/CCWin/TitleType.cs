namespace CCWin
{
    /// <summary>
    /// 标题的绘制方式：None 不画，Title 普通文字，EffectTitle 发光文字
    /// </summary>
    public enum TitleType
    {
        None,
        Title,
        EffectTitle
    }
}
