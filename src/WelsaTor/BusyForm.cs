/*
 * A small fixed-size window shows a spinning progress indicator, a label and a button that
 * restarts the whole application. The window cannot be resized, shows no control box or close box,
 * and stays off the taskbar. Its class style removes Close from the window menu, and dragging by
 * the caption is ignored.
 */
namespace WelsaTor
{
    using CCWin;
    using CCWin.SkinClass;
    using CCWin.SkinControl;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class BusyForm : CCSkinMain
    {
        private const int WM_NCLBUTTONDOWN = 0xa1;
        private const int HTCAPTION = 2;
        private IContainer components;
        private SkinLabel skinLabel1;
        private SkinButton skinButton1;
        private ProgressIndicator progressIndicator1;

        public BusyForm()
        {
            this.components = null;
            this.InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // 512 is the Win32 CS_NOCLOSE class style, which disables Close on the window
                // menu; OR-ing it in keeps the base class styles intact.
                int noCloseStyle = 512;
                CreateParams createParams = base.CreateParams;
                createParams.ClassStyle |= noCloseStyle;
                return createParams;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // This ends and relaunches the whole process rather than just closing this window, so
            // any state held in memory is lost.
            Application.Restart();
        }

        private void BusyForm_Load(object sender, EventArgs e)
        {
            // The skin is applied on Load, after InitializeComponent has created all controls.
            AppConfig.AppState.ApplySkin(this);
            this.MinimizeBox = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BusyForm));
            this.skinLabel1 = new SkinLabel();
            this.skinButton1 = new SkinButton();
            this.progressIndicator1 = new ProgressIndicator();
            base.SuspendLayout();
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = Color.Transparent;
            this.skinLabel1.BorderColor = Color.White;
            this.skinLabel1.Font = new Font(Runtime2.StringLookup.GetString(4864), 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.skinLabel1.Location = new Point(150, 0x40);
            this.skinLabel1.Name = Runtime2.StringLookup.GetString(4876);
            this.skinLabel1.Size = new Size(80, 0x11);
            this.skinLabel1.TabIndex = 0;
            this.skinLabel1.Text = Runtime2.StringLookup.GetString(4900);
            this.skinButton1.BackColor = Color.Transparent;
            this.skinButton1.ControlState = ControlState.Normal;
            this.skinButton1.DownBack = null;
            this.skinButton1.Location = new Point(0xfd, 0x61);
            this.skinButton1.MouseBack = null;
            this.skinButton1.Name = Runtime2.StringLookup.GetString(4916);
            this.skinButton1.NormlBack = null;
            this.skinButton1.Size = new Size(0x4b, 0x17);
            this.skinButton1.TabIndex = 2;
            this.skinButton1.Text = Runtime2.StringLookup.GetString(4938);
            this.skinButton1.UseVisualStyleBackColor = true;
            this.skinButton1.Click += new EventHandler(this.button1_Click);
            this.progressIndicator1.AutoStart = true;
            this.progressIndicator1.BackColor = Color.Transparent;
            this.progressIndicator1.CircleColor = Color.White;
            this.progressIndicator1.Location = new Point(0x47, 40);
            this.progressIndicator1.Name = Runtime2.StringLookup.GetString(4950);
            this.progressIndicator1.Percentage = 50f;
            this.progressIndicator1.Size = new Size(0x39, 0x39);
            this.progressIndicator1.TabIndex = 3;
            this.progressIndicator1.Text = Runtime2.StringLookup.GetString(4990);
            base.CanResize = false;
            base.ClientSize = new Size(0x15f, 0x85);
            base.CloseBoxSize = new Size(0, 0);
            base.ControlBox = false;
            base.Controls.Add(this.progressIndicator1);
            base.Controls.Add(this.skinButton1);
            base.Controls.Add(this.skinLabel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon) resources.GetObject(Runtime2.StringLookup.GetString(5030));
            this.Mobile = MobileStyle.None;
            this.MobileApi = false;
            base.Name = Runtime2.StringLookup.GetString(5054);
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = Runtime2.StringLookup.GetString(5074);
            base.Load += new EventHandler(this.BusyForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Dropping a left-button press on the caption stops the window from being dragged,
            // while every other message still reaches the base handler.
            if ((m.Msg == WM_NCLBUTTONDOWN) && (m.WParam.ToInt32() == HTCAPTION))
            {
                return;
            }
            base.WndProc(ref m);
        }
    }
}
