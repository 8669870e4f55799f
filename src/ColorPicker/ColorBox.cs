using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using CCWin.SkinControl;

namespace ColorPicker
{
    [Designer(typeof(ColorBoxDesginer))]
    class ColorBox : Control
    {
        /// <summary>
        /// 构造函数，添加必要样式
        /// </summary>
        public ColorBox()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            bitmap = CCWin.Properties.Resources.LogoS;
            this.color = Color.Red;
            rect = new Rectangle(-100, -100, 14, 14);
            this.SuspendLayout();
            this.Name = "SkinColorBox";
            this.Size = new System.Drawing.Size(203, 50);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 获取选择的颜色
        /// </summary>
        [DescriptionAttribute("ColorChangeEvent"), CategoryAttribute("Action")]
        public Color SelectedColor
        {
            get
            {
                return this.color;
            }
        }

        /// <summary>
        /// 自定义颜色改变事件
        /// </summary>
        public event ColorChangedHandler ColorChanged;


        protected virtual void OnColorChanged(ColorChangedEventArgs e)
        {
            if (ColorChanged != null)
                ColorChanged(this, e);
        }

        /// <summary>
        /// 鼠标点击触发事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            Color c = bitmap.GetPixel(cur.X, cur.Y);
            if (c.ToArgb() != Color.FromArgb(255, 133, 141, 151).ToArgb())
            {
                if (c.ToArgb() != Color.FromArgb(255, 110, 126, 149).ToArgb())
                {
                    if (c.ToArgb() != Color.FromArgb(255, 254, 254, 254).ToArgb())
                    {
                        color = c;
                        Invalidate();
                        OnColorChanged(new ColorChangedEventArgs(c));
                    }
                }
            }
            base.OnClick(e);
        }

        /// <summary>
        /// 鼠标滑过事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Color c;
            cur = e.Location;
            try
            {
                Rectangle bounds = this.ClientRectangle;
                if (bounds.Contains(cur))
                {
                    c = bitmap.GetPixel(cur.X, cur.Y);
                    if (c != colorT)//用于重绘一次，避免出现多次重绘
                    {
                        if (c.ToArgb() != Color.FromArgb(255, 254, 254, 254).ToArgb()
                            && c.ToArgb() != Color.FromArgb(255, 133, 141, 151).ToArgb()
                            && c.ToArgb() != Color.FromArgb(255, 110, 126, 149).ToArgb()
                            && e.X > 39)
                        {
                            rect.Y = e.Y > 17 ? 17 : 2;
                            rect.X = (e.X - 39) / 15 * 15 + 38;
                        }
                        else
                        {
                            rect.X = rect.Y = -100;
                        }
                        Invalidate();
                    }
                    colorT = c;
                }
            }
            finally
            {
                base.OnMouseMove(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            rect.X = rect.Y = -100;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Brush brush = new SolidBrush(color);
            g.DrawImage(bitmap, new Rectangle(0, 0, 165, 35));
            g.DrawRectangle(Pens.SteelBlue, 0, 0, 164, 34);//绘制边框
            g.DrawRectangle(Pens.DarkCyan, rect);//绘制透明矩形，用于取颜色
            g.FillRectangle(brush, 9, 5, 24, 24);//绘制颜色矩形
            base.OnPaint(e);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, 165, 35, specified);
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disp)
        {
            if (components != null)
            {
                if (disp)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disp);
        }
        private Point cur;//光标位置
        private Rectangle rect;//判断颜色时的范围
        private System.ComponentModel.IContainer components = null;
        private Color colorT;
        private Bitmap bitmap;//调色盘图像
        private Color color;//选中的颜色

        public delegate void ColorChangedHandler(object obj, ColorChangedEventArgs e);
    }
}
