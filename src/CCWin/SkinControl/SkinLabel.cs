using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 换肤标签：按 ArtTextStyle 用 BorderColor 给文字描 1 像素的边或加 2 像素的光晕
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class SkinLabel : Label
    {
        public SkinLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        private ArtTextStyle artTextStyle = ArtTextStyle.Border;
        [DefaultValue(typeof(ArtTextStyle), "Border"), Category("Skin"), Description("艺术字样式")]
        public ArtTextStyle ArtTextStyle { get { return artTextStyle; } set { artTextStyle = value; Invalidate(); } }

        private Color borderColor = Color.White;
        [Category("Skin"), Description("描边或光晕的颜色")]
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (ArtTextStyle == ArtTextStyle.None)
            {
                base.OnPaint(e);
                return;
            }
            Rectangle rect = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            using (StringFormat format = DrawHelper.FormatOf(TextAlign))
            {
                format.HotkeyPrefix = UseMnemonic ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
                bool glow = ArtTextStyle == ArtTextStyle.Anamorphosis;
                DrawHelper.DrawArtText(e.Graphics, Text, Font, rect, format, ForeColor, BorderColor, glow ? 2 : 1, glow);
            }
        }
    }
}
