namespace CCWin.SkinControl
{
    /// <summary>
    /// 动画类型：Custom 即用 SkinAnimator.DefaultAnimation 的系数
    /// </summary>
    public enum AnimationType
    {
        Custom
    }
}
