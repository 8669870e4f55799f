/*
 * Shows the about dialog. On load it applies the shared skin and puts the product name and version
 * in label3. The Paint handler draws a white separator line. Clicking the buttons and labels opens
 * the registration dialog or hands a web address to the system's default handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Drawing.Imaging;
using System.Diagnostics;
using CCWin;
using CCWin.SkinControl;
namespace WelsaTor
{
    /// <summary>
    /// AboutFr 的摘要说明。
    /// </summary>
    public partial class AboutFr : CCWin.CCSkinMain
    {
        public AboutFr()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        private void AboutFr_Load(object sender, System.EventArgs e)
        {
            AppConfig.AppState.ApplySkin(this);
            label3.Text = this.ProductName + this.ProductVersion;
        }

        private void AboutFr_Paint(object sender, PaintEventArgs e)
        {
            // The line at y=100 sits between the icon and title (y 31–74) and the text block
            // starting at y=109.
            e.Graphics.DrawLine(new Pen(new SolidBrush(Color.White)), 10, 100, 320, 100);
        }

        private void thereg_Click(object sender, EventArgs e)
        {
            // Opens the registration dialog modally with this form as owner, so the about dialog
            // stays blocked until it closes.
            new RegFr().ShowDialog(this);
        }

        private void lnkplanet_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.callenia.example");
        }

        private void lbGit_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("https://jq.qq.com/?_wv=1027&k=GROUP_KEY");
        }
    }
}
