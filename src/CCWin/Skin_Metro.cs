using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CCWin
{
    public class Skin_Metro : CCSkinMain
    {
        public Skin_Metro()
        {
            InitializeComponent();
        }

        #region 设置颜色值
        private Color _InternalBorderColor = Color.FromArgb(100, 255, 255, 255);
        [DefaultValue(typeof(Color), "100, 255, 255, 255"), Category("Metro"), Description("内部边框颜色")]
        public Color InternalBorderColor
        {
            get { return _InternalBorderColor; }
            set
            {
                if (_InternalBorderColor != value)
                {
                    _InternalBorderColor = value;
                    this.Invalidate();
                }
            }
        }

        private Color _InternalBackColor = Color.FromArgb(240, 240, 240);
        [DefaultValue(typeof(Color), "240, 240, 240"), Category("Metro"), Description("内部背景颜色")]
        public Color InternalBackColor
        {
            get { return _InternalBackColor; }
            set
            {
                if (_InternalBackColor != value)
                {
                    _InternalBackColor = value;
                    this.Invalidate();
                }
            }
        }
        private IContainer components = null;

        #endregion
        protected override void OnPaint(PaintEventArgs e)
        {
            Brush brush = new SolidBrush(InternalBackColor);
            Graphics g = e.Graphics;
            Pen p = new Pen(InternalBorderColor, 1);
            g.DrawRectangle(p, 8, 30, this.Width - 16, this.Height - 30 - 8);
            g.FillRectangle(brush, 9, 31, this.Width - 16 - 1, this.Height - 30 - 8 - 1);
            base.OnPaint(e);
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Skin_Metro));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CaptionFont = new System.Drawing.Font(global::做国.keysvswcao.frFRbYXryM3Cs0qddvqx, 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CaptionHeight = 26;
            this.ClientSize = new System.Drawing.Size(292, 263);
            this.CloseBoxSize = new System.Drawing.Size(45, 20);
            this.CloseDownBack = ((System.Drawing.Image)(resources.GetObject("CloseDownBack")));
            this.CloseMouseBack = ((System.Drawing.Image)(resources.GetObject("CloseMouseBack")));
            this.CloseNormlBack = ((System.Drawing.Image)(resources.GetObject("CloseNormlBack")));
            this.ControlBoxOffset = new System.Drawing.Point(6, 1);
            this.ControlBoxSpace = 1;
            this.EffectCaption = CCWin.TitleType.Title;
            this.MaxDownBack = ((System.Drawing.Image)(resources.GetObject("MaxDownBack")));
            this.MaxMouseBack = ((System.Drawing.Image)(resources.GetObject("MaxMouseBack")));
            this.MaxNormlBack = ((System.Drawing.Image)(resources.GetObject("MaxNormlBack")));
            this.MaxSize = new System.Drawing.Size(25, 20);
            this.MiniDownBack = ((System.Drawing.Image)(resources.GetObject("MiniDownBack")));
            this.MiniMouseBack = ((System.Drawing.Image)(resources.GetObject("MiniMouseBack")));
            this.MiniNormlBack = ((System.Drawing.Image)(resources.GetObject("MiniNormlBack")));
            this.MiniSize = new System.Drawing.Size(26, 20);
            this.Name = "Skin_Metro";
            this.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.RestoreDownBack = ((System.Drawing.Image)(resources.GetObject("RestoreDownBack")));
            this.RestoreMouseBack = ((System.Drawing.Image)(resources.GetObject("RestoreMouseBack")));
            this.RestoreNormlBack = ((System.Drawing.Image)(resources.GetObject("RestoreNormlBack")));
            this.RoundStyle = CCWin.SkinClass.RoundStyle.None;
            this.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(143)))), ((int)(((byte)(194)))));
            this.ShadowWidth = 2;
            this.ShowSystemMenu = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TitleCenter = true;
            this.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));

            this.ICoOffset = new System.Drawing.Point(3, 0);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(143)))), ((int)(((byte)(194)))));
            this.ResumeLayout(false);

        }
    }
}
