using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace CCWin.SkinControl
{
    [ToolboxBitmap(typeof(PictureBox))]
    public class SkinPictureBox : PictureBox
    {
        /// <summary>
        /// 必须的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public SkinPictureBox()
        {
            InitializeComponent();
            Init();
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// 初始化属性
        /// </summary>
        public void Init()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// SkinPictureBox 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
