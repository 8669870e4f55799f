using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using App.Storage;
using CCWin;
using CCWin.SkinControl;

namespace WelsaTor
{
    /// <summary>
    /// The rules window: lists the number rules of the rules store, each with its pattern and
    /// note, and opens RegexAddFr to add one.
    /// </summary>
    public class ConfigFr : CCSkinMain
    {
        private TreeView ruleTree;
        private SkinButton addButton;

        public ConfigFr()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows a rule as a node named after it, checked when its flag is set, with its pattern
        /// and its note (when there is one) beneath.
        /// </summary>
        public void InsertNode(string name, string pattern, bool isData, string note)
        {
            TreeNode node = ruleTree.Nodes.Add(name);
            node.Checked = isData;
            node.Nodes.Add(pattern);
            if (note.Length > 0) node.Nodes.Add(note);
        }

        private void ConfigFr_Load(object sender, EventArgs e)
        {
            AppConfig.AppState.ApplySkin(this);
            DataTable rules = new XmlSettingsStore(Session2.Current2.RegexStorePath).GetEntries();
            foreach (DataRow rule in rules.Rows)
                InsertNode(rule[0].ToString(), rule[1].ToString(), rule[2].ToString() == "true", rule[3].ToString());
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            new RegexAddFr().ShowDialog(this);
        }

        private void InitializeComponent()
        {
            ruleTree = new TreeView();
            addButton = new SkinButton();
            SuspendLayout();
            ruleTree.CheckBoxes = true;
            ruleTree.Location = new Point(10, 36);
            ruleTree.Name = "ruleTree";
            ruleTree.Size = new Size(300, 230);
            ruleTree.TabIndex = 0;
            addButton.BackColor = Color.Transparent;
            addButton.ControlState = CCWin.SkinClass.ControlState.Normal;
            addButton.Location = new Point(235, 274);
            addButton.Name = "addButton";
            addButton.Size = new Size(75, 23);
            addButton.TabIndex = 1;
            addButton.Text = "添加规则";
            addButton.UseVisualStyleBackColor = true;
            addButton.Click += new EventHandler(addButton_Click);
            ClientSize = new Size(320, 306);
            Controls.Add(addButton);
            Controls.Add(ruleTree);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MinimizeBox = false;
            Name = "ConfigFr";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "号码规则";
            Load += new EventHandler(ConfigFr_Load);
            ResumeLayout(false);
        }
    }
}
