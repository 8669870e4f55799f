using System.Windows.Forms.Design;

namespace CCWin.SkinControl
{
    /// <summary>
    /// ColorBox 的设计器：调色盘大小固定（165×35），设计时只能移动，不能拖动改变大小
    /// </summary>
    internal class ColorBoxDesginer : ControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get { return SelectionRules.Visible | SelectionRules.Moveable; }
        }
    }
}
