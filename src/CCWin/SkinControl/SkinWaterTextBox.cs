using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 带水印的文本框：内容为空时用 WaterColor 显示 WaterText 提示，有内容时不显示
    /// </summary>
    [ToolboxBitmap(typeof(TextBox))]
    public class SkinWaterTextBox : TextBox
    {
        private const int WM_PAINT = 0xF;

        private string waterText = string.Empty;
        [Category("Skin"), Description("内容为空时显示的提示文字")]
        public string WaterText { get { return waterText; } set { waterText = value ?? string.Empty; Invalidate(); } }

        private Color waterColor = Color.DarkGray;
        [Category("Skin"), Description("提示文字的颜色")]
        public Color WaterColor { get { return waterColor; } set { waterColor = value; Invalidate(); } }

        /// <summary>
        /// 文本框自己画完之后，再把提示文字画在上面
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && IsHandleCreated)
            {
                using (Graphics g = CreateGraphics())
                    DrawWaterText(g);
            }
        }

        internal void DrawWaterText(Graphics g)
        {
            if (TextLength > 0 || WaterText.Length == 0) return;
            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.TextBoxControl
                | (Multiline ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(g, WaterText, Font, ClientRectangle, WaterColor, flags);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }
}
