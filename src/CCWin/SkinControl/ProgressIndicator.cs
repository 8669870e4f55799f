using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 忙碌指示器：一圈圆点，亮点随计时器转动，后面的点渐淡；中间显示 Percentage 的百分数
    /// </summary>
    public class ProgressIndicator : Control
    {
        private const int Circles = 8;
        private readonly Timer timer = new Timer();
        private int position;

        public ProgressIndicator()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            timer.Interval = 100;
            timer.Tick += delegate
            {
                position = (position + 1) % Circles;
                Invalidate();
            };
        }

        private Color circleColor = Color.FromArgb(20, 20, 20);
        [Category("Skin"), Description("圆点的颜色")]
        public Color CircleColor { get { return circleColor; } set { circleColor = value; Invalidate(); } }

        private bool autoStart;
        [DefaultValue(false), Category("Behavior"), Description("设为真时立即开始转动")]
        public bool AutoStart
        {
            get { return autoStart; }
            set
            {
                autoStart = value;
                if (value) timer.Start(); else timer.Stop();
            }
        }

        private float percentage;
        [DefaultValue(0f), Category("Skin"), Description("中间显示的百分数，0 时不显示")]
        public float Percentage { get { return percentage; } set { percentage = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float size = Math.Min(Width, Height);
            float dot = size / 6f, ring = (size - dot) / 2f;
            PointF center = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < Circles; i++)
            {
                double angle = 2 * Math.PI * i / Circles - Math.PI / 2;
                int age = (position - i + Circles) % Circles;
                using (Brush brush = new SolidBrush(Color.FromArgb(255 - age * 255 / Circles, CircleColor)))
                {
                    g.FillEllipse(brush, center.X + ring * (float)Math.Cos(angle) - dot / 2,
                        center.Y + ring * (float)Math.Sin(angle) - dot / 2, dot, dot);
                }
            }
            if (Percentage > 0)
            {
                TextRenderer.DrawText(g, Percentage + "%", Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
