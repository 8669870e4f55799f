using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 软键盘：单击按键把键上的字加到目标控件的文字末尾。第一行最右的宽键退格，
    /// 第二行最左的宽键切换字母大小写，第二行最右的宽键确定并关闭；点 × 或离开键盘也关闭。
    /// 键盘显示在目标控件的正下方。
    /// </summary>
    public partial class PassKey
    {
        private IContainer components;
        private ToolTip toolTip1;
        private SkinButton btnClose;
        private SkinButton keyRow1Col1, keyRow1Col2, keyRow1Col3, keyRow1Col4, keyRow1Col5, keyRow1Col6, keyRow1Col7, keyRow1Col8, keyRow1Col9, keyRow1Col10, keyRow1Col11, keyRow1Col12;
        private SkinButton keyRow2Col1, keyRow2Col2, keyRow2Col3, keyRow2Col4, keyRow2Col5, keyRow2Col6, keyRow2Col7, keyRow2Col8, keyRow2Col9, keyRow2Col10, keyRow2Col11, keyRow2Col12;
        private SkinButton keyRow3Col1, keyRow3Col2, keyRow3Col3, keyRow3Col4, keyRow3Col5, keyRow3Col6, keyRow3Col7, keyRow3Col8, keyRow3Col9, keyRow3Col10, keyRow3Col11, keyRow3Col12, keyRow3Col13;
        private SkinButton keyRow4Col1, keyRow4Col2, keyRow4Col3, keyRow4Col4, keyRow4Col5, keyRow4Col6, keyRow4Col7, keyRow4Col8, keyRow4Col9, keyRow4Col10, keyRow4Col11, keyRow4Col12, keyRow4Col13;
        private readonly Control target;
        private bool upper;

        public PassKey(Control target)
        {
            this.target = target;
            InitializeComponent();
        }

        // 按键的底图：普通、按下、悬停；关闭按钮悬停和按下共用一张
        private static Image GetDefaultImage() { return CCWin.Properties.Resources.PassKeyNorml; }

        private static Image GetSecondaryImage() { return CCWin.Properties.Resources.PassKeyDown; }

        private static Image GetTertiaryImage() { return CCWin.Properties.Resources.PassKeyMouse; }

        private static Image GetHoverImage() { return CCWin.Properties.Resources.PassKeyCloseMouse; }

        private void PassKey_Load(object sender, EventArgs e)
        {
            Location = target.PointToScreen(new Point(0, target.Height));
        }

        private void key_Click(object sender, EventArgs e)
        {
            target.Text += ((Control)sender).Text;
        }

        /// <summary>
        /// 退格：去掉目标文字的最后一个字
        /// </summary>
        private void keyRow1Col12_Click(object sender, EventArgs e)
        {
            string text = target.Text;
            if (text.Length > 0) target.Text = text.Substring(0, text.Length - 1);
        }

        /// <summary>
        /// 大小写：单字母的键在大写和小写间切换
        /// </summary>
        private void keyRow2Col1_Click(object sender, EventArgs e)
        {
            upper = !upper;
            foreach (Control control in Controls)
            {
                if (control is SkinButton && control.Text.Length == 1)
                    control.Text = upper ? control.Text.ToUpper() : control.Text.ToLower();
            }
        }

        /// <summary>
        /// 确定：输入完毕，关闭键盘
        /// </summary>
        private void keyRow2Col12_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PassKey_Deactivate(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 关闭时把目标文本框的光标放到文字末尾
        /// </summary>
        private void PassKey_FormClosing(object sender, FormClosingEventArgs e)
        {
            TextBoxBase box = target as TextBoxBase;
            if (box != null) box.Select(box.TextLength, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
