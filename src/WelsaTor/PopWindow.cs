using System.Windows.Forms;
using System.Drawing;

namespace WelsaTor
{
    /// <summary>
    /// Borderless form with the system tooltip background colour and no controls of its own.
    /// </summary>
    public class PopWindow : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PopWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = Runtime2.StringLookup.Get(8544);
            this.Text = Runtime2.StringLookup.Get(8566);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal; the components container is released before the base
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        public PopWindow()
        {
            InitializeComponent();
        }
    }
}
