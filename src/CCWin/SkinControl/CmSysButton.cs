namespace CCWin.SkinControl
{
    /// <summary>
    /// 自定义的标题栏按钮；SysButtonEventArgs 把被单击的按钮交给事件处理方法
    /// </summary>
    public class CmSysButton
    {
    }
}
