using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 列表框：按 Items 的顺序一行一项画出各项的文字，项增删改时重画
    /// </summary>
    public class ChatListBox : Control
    {
        private const int ItemHeight = 27;
        private readonly ChatListItemCollection items;

        public ChatListBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            items = new ChatListItemCollection(this);
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ChatListItemCollection Items { get { return items; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            for (int i = 0; i < items.Count; i++)
            {
                Rectangle rect = new Rectangle(0, i * ItemHeight, Width, ItemHeight);
                TextRenderer.DrawText(g, items[i].Text, Font, Rectangle.Inflate(rect, -4, 0), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
            base.OnPaint(e);
        }
    }
}
