/*
 * Modal dialog that asks for one line of text and checks it against a decoded regular expression
 * when the button is clicked. Only on a match does it store the text in InputTxt and close with
 * DialogResult.OK. A mismatch shows an error box and leaves the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin; //需引用
using CCWin.SkinControl;

using System.Management;
using WelsaTor.Properties;

namespace WelsaTor
{
	public class InputFr : CCSkinMain
    {
        /// <summary>
        /// Empty unless the input passed the check; read it after ShowDialog returns OK.
        /// </summary>
        public string InputTxt;

        private IContainer components;

        private SkinLabel skinLabel1;

        private SkinWaterTextBox skinWaterTextBox1;

        private SkinButton skinButton1;

        public InputFr()
        {
            InputTxt = "";
            components = null;
            InitializeComponent();
        }

		private void skinButton1_Click(object sender, EventArgs e)
		{
			if (!RegexMatcher.IsMatch(App.base64_decode(App.RangePat1), skinWaterTextBox1.Text))
			{
				MessageBox.Show(App.base64_decode(App.InputMsg1), App.base64_decode(App.InputMsg2), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				InputTxt = skinWaterTextBox1.Text;
				base.DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void InputFr_Load(object sender, EventArgs e)
		{
			AppConfig.AppState.ApplySkin(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AcceptButton is the button, so Enter runs the same check.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(InputFr));
			skinLabel1 = new SkinLabel();
			skinWaterTextBox1 = new SkinWaterTextBox();
			skinButton1 = new SkinButton();
			SuspendLayout();
			skinLabel1.AutoSize = true;
			skinLabel1.BackColor = System.Drawing.Color.Transparent;
			skinLabel1.BorderColor = System.Drawing.Color.White;
			skinLabel1.Font = new System.Drawing.Font(App.base64_decode(App.InputFontName), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
			skinLabel1.Location = new System.Drawing.Point(7, 49);
			skinLabel1.Name = "skinLabel1";
			skinLabel1.Size = new System.Drawing.Size(99, 17);
			skinLabel1.TabIndex = 0;
			skinLabel1.Text = App.base64_decode(App.InputLabelTxt);
			skinWaterTextBox1.Location = new System.Drawing.Point(112, 49);
			skinWaterTextBox1.Name = "skinWaterTextBox1";
			skinWaterTextBox1.Size = new System.Drawing.Size(190, 21);
			skinWaterTextBox1.TabIndex = 1;
			skinWaterTextBox1.WaterColor = System.Drawing.Color.FromArgb(127, 127, 127);
			skinWaterTextBox1.WaterText = App.base64_decode(App.InputWaterTxt);
			skinButton1.BackColor = System.Drawing.Color.Transparent;
			skinButton1.ControlState = CCWin.SkinClass.ControlState.Normal;
			skinButton1.DownBack = null;
			skinButton1.Location = new System.Drawing.Point(124, 90);
			skinButton1.MouseBack = null;
			skinButton1.Name = "skinButton1";
			skinButton1.NormlBack = null;
			skinButton1.Size = new System.Drawing.Size(75, 23);
			skinButton1.TabIndex = 2;
			skinButton1.Text = App.base64_decode(App.InputBtnTxt);
			skinButton1.UseVisualStyleBackColor = true;
			skinButton1.Click += new System.EventHandler(skinButton1_Click);
			base.AcceptButton = skinButton1;
			base.ClientSize = new System.Drawing.Size(345, 129);
			base.Controls.Add(skinButton1);
			base.Controls.Add(skinWaterTextBox1);
			base.Controls.Add(skinLabel1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MinimizeBox = false;
			base.Name = "InputFr";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			base.Text = App.base64_decode(App.InputTitle);
			base.Load += new System.EventHandler(InputFr_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
