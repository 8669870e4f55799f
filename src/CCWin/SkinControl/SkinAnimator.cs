using System.ComponentModel;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 控件动画组件：保存动画类型和默认动画
    /// </summary>
    public class SkinAnimator : Component
    {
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

        /// <summary>
        /// 装饰只有 None：控件不加装饰，无需记录
        /// </summary>
        public void SetDecoration(Control control, DecorationType decoration)
        {
        }
    }
}
