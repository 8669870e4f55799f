using System;
using System.Drawing;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 选中颜色改变事件的参数
    /// </summary>
    public class ColorChangedEventArgs : EventArgs
    {
        public ColorChangedEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }
}
