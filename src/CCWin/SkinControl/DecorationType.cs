namespace CCWin.SkinControl
{
    /// <summary>
    /// 动画时加在控件上的装饰：None 不加
    /// </summary>
    public enum DecorationType
    {
        None
    }
}
