using System;
using System.Drawing;
using System.Windows.Forms;
using App.Licensing;
using CCWin;
using CCWin.SkinControl;

namespace WelsaTor
{
    /// <summary>
    /// The registration window: shows this machine's code and takes a registration code, which
    /// RegistryLicense checks against it. Only a code that passes registers the program.
    /// </summary>
    public class RegFr : CCSkinMain
    {
        private readonly RegistryLicense license = new RegistryLicense();
        private SkinLabel machineLabel;
        private SkinWaterTextBox codeTextBox;
        private SkinButton regButton;

        public RegFr()
        {
            InitializeComponent();
        }

        private void RegFr_Load(object sender, EventArgs e)
        {
            AppConfig.AppState.ApplySkin(this);
            machineLabel.Text = "机器码：" + license.GetHardwareId();
        }

        private void regButton_Click(object sender, EventArgs e)
        {
            if (!license.VerifyCode(codeTextBox.Text, license.GetHardwareId()))
            {
                MessageBox.Show(this, "注册码不正确，请检查后重新输入。", "注册", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            license.EnsureRegistryKeys();
            license.WriteValue("RegCode", codeTextBox.Text);
            Session2.Current2.RegFl = true;
            MessageBox.Show(this, "注册成功。", "注册", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void InitializeComponent()
        {
            machineLabel = new SkinLabel();
            codeTextBox = new SkinWaterTextBox();
            regButton = new SkinButton();
            SuspendLayout();
            machineLabel.AutoSize = true;
            machineLabel.BackColor = Color.Transparent;
            machineLabel.Location = new Point(12, 44);
            machineLabel.Name = "machineLabel";
            machineLabel.TabIndex = 0;
            codeTextBox.Location = new Point(12, 76);
            codeTextBox.Name = "codeTextBox";
            codeTextBox.Size = new Size(230, 21);
            codeTextBox.TabIndex = 1;
            codeTextBox.WaterColor = Color.FromArgb(127, 127, 127);
            codeTextBox.WaterText = "注册码";
            regButton.BackColor = Color.Transparent;
            regButton.ControlState = CCWin.SkinClass.ControlState.Normal;
            regButton.Location = new Point(250, 75);
            regButton.Name = "regButton";
            regButton.Size = new Size(75, 23);
            regButton.TabIndex = 2;
            regButton.Text = "注册";
            regButton.UseVisualStyleBackColor = true;
            regButton.Click += new EventHandler(regButton_Click);
            AcceptButton = regButton;
            ClientSize = new Size(337, 112);
            Controls.Add(regButton);
            Controls.Add(codeTextBox);
            Controls.Add(machineLabel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RegFr";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "注册";
            Load += new EventHandler(RegFr_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
