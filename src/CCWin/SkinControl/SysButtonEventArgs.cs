using System.Windows;

namespace CCWin.SkinControl
{
    public class SysButtonEventArgs
    {
        private CmSysButton _SysButton;
        public SysButtonEventArgs(CmSysButton sysButton)
        {
            SysButton = sysButton;
        }

        public CmSysButton SysButton
        {
            get { return _SysButton; }
            set { _SysButton = value; }
        }
    }
}
