using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Storage;

namespace WelsaTor
{
    /// <summary>
    /// Dialog that adds one named pattern entry to the pattern library. Its owner must be a
    /// ConfigFr, because a successful save inserts the new entry into that window's tree.
    /// </summary>
    public class RegexAddFr : CCWin.CCSkinMain
    {
        private System.ComponentModel.IContainer components = null;
        private CCWin.SkinControl.SkinLabel nameLabel;
        private CCWin.SkinControl.SkinLabel patternLabel;
        private CCWin.SkinControl.SkinLabel noteLabel;
        private CCWin.SkinControl.SkinLabel sampleLabel;
        private CCWin.SkinControl.SkinWaterTextBox nameTextBox;
        private CCWin.SkinControl.SkinWaterTextBox patternTextBox;
        private CCWin.SkinControl.SkinWaterTextBox noteTextBox;
        private CCWin.SkinControl.SkinWaterTextBox sampleTextBox;
        private CCWin.SkinControl.SkinButton saveButton;
        private CCWin.SkinControl.SkinButton testButton;

        public RegexAddFr()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegexAddFr));
            nameLabel = new CCWin.SkinControl.SkinLabel();
            patternLabel = new CCWin.SkinControl.SkinLabel();
            noteLabel = new CCWin.SkinControl.SkinLabel();
            sampleLabel = new CCWin.SkinControl.SkinLabel();
            nameTextBox = new CCWin.SkinControl.SkinWaterTextBox();
            patternTextBox = new CCWin.SkinControl.SkinWaterTextBox();
            noteTextBox = new CCWin.SkinControl.SkinWaterTextBox();
            sampleTextBox = new CCWin.SkinControl.SkinWaterTextBox();
            saveButton = new CCWin.SkinControl.SkinButton();
            testButton = new CCWin.SkinControl.SkinButton();
            SuspendLayout();

            nameLabel.AutoSize = true;
            nameLabel.BackColor = Color.Transparent;
            nameLabel.BorderColor = Color.White;
            nameLabel.Font = new Font(Runtime2.StringLookup.Get(8084), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            nameLabel.Location = new Point(33, 48);
            nameLabel.Name = Runtime2.StringLookup.Get(8096);
            nameLabel.Size = new Size(68, 17);
            nameLabel.TabIndex = 0;
            nameLabel.Text = Runtime2.StringLookup.Get(8120);

            patternLabel.AutoSize = true;
            patternLabel.BackColor = Color.Transparent;
            patternLabel.BorderColor = Color.White;
            patternLabel.Font = new Font(Runtime2.StringLookup.Get(8134), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            patternLabel.Location = new Point(21, 84);
            patternLabel.Name = Runtime2.StringLookup.Get(8146);
            patternLabel.Size = new Size(80, 17);
            patternLabel.TabIndex = 1;
            patternLabel.Text = Runtime2.StringLookup.Get(8170);

            noteLabel.AutoSize = true;
            noteLabel.BackColor = Color.Transparent;
            noteLabel.BorderColor = Color.White;
            noteLabel.Font = new Font(Runtime2.StringLookup.Get(8186), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            noteLabel.Location = new Point(57, 144);
            noteLabel.Name = Runtime2.StringLookup.Get(8198);
            noteLabel.Size = new Size(44, 17);
            noteLabel.TabIndex = 2;
            noteLabel.Text = Runtime2.StringLookup.Get(8222);

            sampleLabel.AutoSize = true;
            sampleLabel.BackColor = Color.Transparent;
            sampleLabel.BorderColor = Color.White;
            sampleLabel.Font = new Font(Runtime2.StringLookup.Get(8232), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            sampleLabel.Location = new Point(33, 182);
            sampleLabel.Name = Runtime2.StringLookup.Get(8244);
            sampleLabel.Size = new Size(68, 17);
            sampleLabel.TabIndex = 3;
            sampleLabel.Text = Runtime2.StringLookup.Get(8268);

            nameTextBox.Location = new Point(108, 48);
            nameTextBox.Name = Runtime2.StringLookup.Get(8282);
            nameTextBox.Size = new Size(229, 21);
            nameTextBox.TabIndex = 4;
            nameTextBox.WaterColor = Color.FromArgb(127, 127, 127);
            nameTextBox.WaterText = Runtime2.StringLookup.Get(8302);

            patternTextBox.Location = new Point(108, 84);
            patternTextBox.Multiline = true;
            patternTextBox.Name = Runtime2.StringLookup.Get(8330);
            patternTextBox.Size = new Size(229, 46);
            patternTextBox.TabIndex = 5;
            patternTextBox.WaterColor = Color.FromArgb(127, 127, 127);
            patternTextBox.WaterText = Runtime2.StringLookup.Get(8346);

            noteTextBox.Location = new Point(108, 144);
            noteTextBox.Name = Runtime2.StringLookup.Get(8364);
            noteTextBox.Size = new Size(229, 21);
            noteTextBox.TabIndex = 6;
            noteTextBox.WaterColor = Color.FromArgb(127, 127, 127);
            noteTextBox.WaterText = Runtime2.StringLookup.Get(8372);

            sampleTextBox.Location = new Point(108, 182);
            sampleTextBox.Name = Runtime2.StringLookup.Get(8392);
            sampleTextBox.Size = new Size(229, 21);
            sampleTextBox.TabIndex = 7;
            sampleTextBox.WaterColor = Color.FromArgb(127, 127, 127);
            sampleTextBox.WaterText = Runtime2.StringLookup.Get(8410);

            saveButton.BackColor = Color.Transparent;
            saveButton.ControlState = CCWin.SkinClass.ControlState.Normal;
            saveButton.DownBack = null;
            saveButton.Location = new Point(357, 84);
            saveButton.MouseBack = null;
            saveButton.Name = Runtime2.StringLookup.Get(8436);
            saveButton.NormlBack = null;
            saveButton.Size = new Size(75, 56);
            saveButton.TabIndex = 8;
            saveButton.Text = Runtime2.StringLookup.Get(8450);
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += new EventHandler(saveButton_Click);

            testButton.BackColor = Color.Transparent;
            testButton.ControlState = CCWin.SkinClass.ControlState.Normal;
            testButton.DownBack = null;
            testButton.Location = new Point(357, 180);
            testButton.MouseBack = null;
            testButton.Name = Runtime2.StringLookup.Get(8458);
            testButton.NormlBack = null;
            testButton.Size = new Size(75, 23);
            testButton.TabIndex = 9;
            testButton.Text = Runtime2.StringLookup.Get(8476);
            testButton.UseVisualStyleBackColor = true;
            testButton.Click += new EventHandler(testButton_Click);

            ClientSize = new Size(457, 238);
            Controls.Add(testButton);
            Controls.Add(saveButton);
            Controls.Add(sampleTextBox);
            Controls.Add(noteTextBox);
            Controls.Add(patternTextBox);
            Controls.Add(nameTextBox);
            Controls.Add(sampleLabel);
            Controls.Add(noteLabel);
            Controls.Add(patternLabel);
            Controls.Add(nameLabel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject(Runtime2.StringLookup.Get(8484))));
            MinimizeBox = false;
            Name = Runtime2.StringLookup.Get(8508);
            StartPosition = FormStartPosition.CenterParent;
            Text = Runtime2.StringLookup.Get(8532);
            Load += new EventHandler(RegexAddFr_Load);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private void RegexAddFr_Load(object sender, EventArgs e)
        {
            AppConfig.AppState.ApplySkin(this);
        }

        /// <summary>
        /// Checks the pattern against the sample number. The sample is checked before the pattern,
        /// so with both fields empty only the sample message shows.
        /// </summary>
        private void testButton_Click(object sender, EventArgs e)
        {
            if (sampleTextBox.Text.Length == 0)
            {
                MessageBox.Show(Runtime2.StringLookup.Get(7724), Runtime2.StringLookup.Get(7746), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (patternTextBox.Text.Length == 0)
            {
                MessageBox.Show(Runtime2.StringLookup.Get(7754), Runtime2.StringLookup.Get(7778), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // An invalid pattern is not caught here, so any exception from the matcher leaves this
            // handler.
            if (RegexMatcher.IsMatch(patternTextBox.Text, sampleTextBox.Text))
                MessageBox.Show(Runtime2.StringLookup.Get(7786), Runtime2.StringLookup.Get(7816), MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(Runtime2.StringLookup.Get(7824), Runtime2.StringLookup.Get(7856), MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        /// <summary>
        /// Saves only a non-empty name and a pattern the matcher accepts. The note may be empty,
        /// and every entry is stored with the flag true.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            if (nameTextBox.Text.Length == 0)
            {
                MessageBox.Show(Runtime2.StringLookup.Get(7864), Runtime2.StringLookup.Get(7928), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (patternTextBox.Text.Length == 0)
            {
                MessageBox.Show(Runtime2.StringLookup.Get(7936), Runtime2.StringLookup.Get(7960), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // The match result is discarded; this call only validates the pattern. Any exception
            // it throws means the pattern is rejected and nothing is written.
            try
            {
                RegexMatcher.IsMatch(patternTextBox.Text, Runtime2.StringLookup.Get(7968));
            }
            catch
            {
                MessageBox.Show(Runtime2.StringLookup.Get(7978), Runtime2.StringLookup.Get(8010), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // A new store is opened on each save, so it reflects the file as it is at that moment.
            XmlSettingsStore store = new XmlSettingsStore(Session2.Current2.RegexStorePath);


            // The tree is updated only after the store reports success, so a failed write leaves
            // the tree unchanged.
            if (store.AddEntry(nameTextBox.Text, patternTextBox.Text, true, noteTextBox.Text))
            {
                (Owner as ConfigFr).InsertNode(nameTextBox.Text, patternTextBox.Text, true, noteTextBox.Text);
                System.Windows.Forms.MessageBox.Show(Runtime2.StringLookup.Get(8018), Runtime2.StringLookup.Get(8032), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                // Closes only on success; on failure the dialog stays open with its input intact.
                Close();
            }
            else
                MessageBox.Show(Runtime2.StringLookup.Get(8040), Runtime2.StringLookup.Get(8076), MessageBoxButtons.OK, MessageBoxIcon.Error);

        }
    }
}
