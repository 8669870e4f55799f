using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 控件动画组件：保存动画类型、默认动画和各控件的装饰方式
    /// </summary>
    public class SkinAnimator : Component
    {
        private readonly Dictionary<Control, DecorationType> decorations = new Dictionary<Control, DecorationType>();

        public SkinAnimator(IContainer container)
        {
            container.Add(this);
            DefaultAnimation = new Animation();
        }

        public AnimationType AnimationType { get; set; }

        /// <summary>
        /// 动画进行时显示的光标
        /// </summary>
        public Cursor Cursor { get; set; }

        public Animation DefaultAnimation { get; set; }

        public void SetDecoration(Control control, DecorationType decoration)
        {
            decorations[control] = decoration;
        }

        public DecorationType GetDecoration(Control control)
        {
            DecorationType decoration;
            return decorations.TryGetValue(control, out decoration) ? decoration : DecorationType.None;
        }
    }
}
