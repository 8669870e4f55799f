/*
 * Lets the user pick phone numbers from a database-backed folder tree and collect them into a
 * bound list that the caller reads from Results after an OK result. LoadTree builds two levels of
 * folders once at load. Choosing a second-level folder, or changing the status filter, reloads the
 * checkable number list through folderTree_AfterSelect. The add button copies checked numbers into
 * boundList, whose count drives the total label and the limit checks on OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using WelsaTor.Properties;

using OleDbAccess;


using CCWin;
using CCWin.SkinClass;
using CCWin.SkinControl;
using System.ComponentModel;

namespace WelsaTor
{
    public class ImportForm : CCSkinMain
    {
        private IContainer components = null;
        private TreeView folderTree;
        private ListView numberList;
        private ListView boundList;
        private SkinLabel hintLabel;
        private SkinButton okButton;
        private SkinButton cancelButton;
        private SkinToolStrip toolStrip;
        private ToolStripButton addButton;
        private ToolStripButton selectAllButton;
        private ToolStripComboBox statusCombo;
        private ImageList imageList;
        private SkinLabel totalLabel;

        //选择状态
        private bool bChoose = false;
        //已经选择的号码
        public List<string> Results = new List<string>();
        /// <summary>
        /// Designer-style construction only; data loads later in the Load handler.
        /// </summary>
        public ImportForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportForm));
            folderTree = new TreeView();
            numberList = new ListView();
            imageList = new ImageList(components);
            boundList = new ListView();
            hintLabel = new SkinLabel();
            okButton = new SkinButton();
            cancelButton = new SkinButton();
            toolStrip = new SkinToolStrip();
            addButton = new ToolStripButton();
            selectAllButton = new ToolStripButton();
            statusCombo = new ToolStripComboBox();
            totalLabel = new SkinLabel();
            toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderTree
            // 
            folderTree.Location = new Point(7, 31);
            folderTree.Name = "folderTree";
            folderTree.Size = new Size(112, 223);
            folderTree.TabIndex = 0;
            folderTree.AfterSelect += new TreeViewEventHandler(folderTree_AfterSelect);
            // 
            // numberList
            // 
            numberList.CheckBoxes = true;
            numberList.Location = new Point(125, 31);
            numberList.MultiSelect = false;
            numberList.Name = "numberList";
            numberList.Size = new Size(361, 223);
            numberList.SmallImageList = imageList;
            numberList.TabIndex = 1;
            numberList.UseCompatibleStateImageBehavior = false;
            numberList.View = View.List;
            numberList.SelectedIndexChanged += new EventHandler(numberList_SelectedIndexChanged);
            // 
            // imageList
            // 
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = Color.Transparent;
            imageList.Images.SetKeyName(0, "number.png");
            imageList.Images.SetKeyName(1, "desktop.png");
            imageList.Images.SetKeyName(2, "reserve.png");
            // 
            // boundList
            // 
            boundList.Font = new Font("宋体", 11F);
            boundList.Location = new Point(7, 298);
            boundList.Name = "boundList";
            boundList.OwnerDraw = true;
            boundList.Size = new Size(479, 97);
            boundList.TabIndex = 2;
            boundList.UseCompatibleStateImageBehavior = false;
            boundList.View = View.List;
            boundList.MouseDoubleClick += new MouseEventHandler(boundList_MouseDoubleClick);
            boundList.MouseClick += new MouseEventHandler(boundList_MouseClick);
            boundList.DrawItem += new DrawListViewItemEventHandler(boundList_DrawItem);
            boundList.SelectedIndexChanged += new EventHandler(boundList_SelectedIndexChanged);
            boundList.MouseHover += new EventHandler(boundList_MouseHover);
            // 
            // hintLabel
            // 
            hintLabel.AutoSize = true;
            hintLabel.BackColor = Color.Transparent;
            hintLabel.BorderColor = Color.White;
            hintLabel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            hintLabel.Location = new Point(7, 275);
            hintLabel.Name = "hintLabel";
            hintLabel.Size = new Size(232, 17);
            hintLabel.TabIndex = 3;
            hintLabel.Text = "双击移除号码，右键清空列表";
            // 
            // okButton
            // 
            okButton.BackColor = Color.Transparent;
            okButton.ControlState = ControlState.Normal;
            okButton.DownBack = null;
            okButton.Location = new Point(125, 424);
            okButton.MouseBack = null;
            okButton.Name = "okButton";
            okButton.NormlBack = null;
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 4;
            okButton.Text = "确定";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.BackColor = Color.Transparent;
            cancelButton.ControlState = ControlState.Normal;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.DownBack = null;
            cancelButton.Location = new Point(273, 424);
            cancelButton.MouseBack = null;
            cancelButton.Name = "cancelButton";
            cancelButton.NormlBack = null;
            cancelButton.Size = new Size(75, 23);
            cancelButton.TabIndex = 5;
            cancelButton.Text = "取消";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(cancelButton_Click);
            // 
            // toolStrip
            // 
            toolStrip.Arrow = Color.Black;
            toolStrip.Back = Color.White;
            toolStrip.BackColor = Color.Transparent;
            toolStrip.BackRadius = 4;
            toolStrip.BackRectangle = new Rectangle(10, 10, 10, 10);
            toolStrip.Base = Color.Transparent;
            toolStrip.BaseFore = Color.White;
            toolStrip.BaseForeAnamorphosis = false;
            toolStrip.BaseForeAnamorphosisBorder = 4;
            toolStrip.BaseForeAnamorphosisColor = Color.White;
            toolStrip.BaseForeOffset = new Point(0, 0);
            toolStrip.BaseHoverFore = Color.White;
            toolStrip.BaseItemAnamorphosis = true;
            toolStrip.BaseItemBorder = Color.FromArgb(60, 148, 212);
            toolStrip.BaseItemBorderShow = true;
            toolStrip.BaseItemDown = (Image)resources.GetObject("toolStrip.BaseItemDown");
            toolStrip.BaseItemHover = Color.FromArgb(60, 148, 212);
            toolStrip.BaseItemMouse = (Image)resources.GetObject("toolStrip.BaseItemMouse");
            toolStrip.BaseItemNorml = null;
            toolStrip.BaseItemPressed = Color.FromArgb(60, 148, 212);
            toolStrip.BaseItemRadius = 4;
            toolStrip.BaseItemRadiusStyle = RoundStyle.All;
            toolStrip.BaseItemSplitter = Color.FromArgb(60, 148, 212);
            toolStrip.BindTabControl = null;
            toolStrip.Dock = DockStyle.None;
            toolStrip.DropDownImageSeparator = Color.FromArgb(197, 197, 197);
            toolStrip.Fore = Color.Black;
            toolStrip.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.HoverFore = Color.White;
            toolStrip.ItemAnamorphosis = true;
            toolStrip.ItemBorder = Color.FromArgb(60, 148, 212);
            toolStrip.ItemBorderShow = true;
            toolStrip.ItemHover = Color.FromArgb(60, 148, 212);
            toolStrip.ItemPressed = Color.FromArgb(60, 148, 212);
            toolStrip.ItemRadius = 4;
            toolStrip.ItemRadiusStyle = RoundStyle.All;
            toolStrip.Items.AddRange(new ToolStripItem[] { addButton, selectAllButton, statusCombo });
            toolStrip.Location = new Point(235, 256);
            toolStrip.Name = "toolStrip";
            toolStrip.RadiusStyle = RoundStyle.All;
            toolStrip.Size = new Size(254, 25);
            toolStrip.SkinAllColor = true;
            toolStrip.TabIndex = 6;
            toolStrip.Text = "toolStrip";
            toolStrip.TitleAnamorphosis = true;
            toolStrip.TitleColor = Color.FromArgb(209, 228, 236);
            toolStrip.TitleRadius = 4;
            toolStrip.TitleRadiusStyle = RoundStyle.All;
            // 
            // addButton
            // 
            addButton.Image = WelsaTor.Properties.Resources.plus;
            addButton.ImageTransparentColor = Color.Magenta;
            addButton.Name = "addButton";
            addButton.Size = new Size(76, 22);
            addButton.Text = "放入";
            addButton.Click += new EventHandler(addButton_Click);
            // 
            // selectAllButton
            // 
            selectAllButton.Image = WelsaTor.Properties.Resources.sel;
            selectAllButton.ImageTransparentColor = Color.Magenta;
            selectAllButton.Name = "selectAllButton";
            selectAllButton.Size = new Size(52, 22);
            selectAllButton.Text = "全选";
            selectAllButton.Click += new EventHandler(selectAllButton_Click);
            // 
            // statusCombo
            // 
            statusCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            statusCombo.Items.AddRange(new object[] { "普通", "桌面", "预留", "保密" });
            statusCombo.Name = "statusCombo";
            statusCombo.Size = new Size(121, 25);
            statusCombo.SelectedIndexChanged += new EventHandler(statusCombo_SelectedIndexChanged);
            statusCombo.Click += new EventHandler(statusCombo_Click);
            // 
            // totalLabel
            // 
            totalLabel.AutoSize = true;
            totalLabel.BackColor = Color.Transparent;
            totalLabel.BorderColor = Color.White;
            totalLabel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            totalLabel.Location = new Point(10, 402);
            totalLabel.Name = "totalLabel";
            totalLabel.Size = new Size(32, 17);
            totalLabel.TabIndex = 7;
            totalLabel.Text = "合计";
            // 
            // ImportForm
            // 
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(493, 458);
            this.Controls.Add(totalLabel);
            this.Controls.Add(hintLabel);
            this.Controls.Add(toolStrip);
            this.Controls.Add(cancelButton);
            this.Controls.Add(okButton);
            this.Controls.Add(boundList);
            this.Controls.Add(numberList);
            this.Controls.Add(folderTree);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimizeBox = false;
            this.Name = "ImportForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "导入绑定号包";
            Load += new EventHandler(Form1_Load);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Setting SelectedIndex fires statusCombo_SelectedIndexChanged before the tree exists, but
        /// the reload returns early because no node is selected yet.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            AppConfig.AppState.ApplySkin(this);
            statusCombo.SelectedIndex = 0;
            LoadTree();
        }

        //更新统计
        private void UpdateStatistics()
        {
            // Each bound number counts as 10000; for example 3 numbers show 3 and 30000.
            totalLabel.Text = string.Format("合计{0}个号码，折合{1}个扩充", boundList.Items.Count, boundList.Items.Count * 10000);
            // Turns red above 100 numbers, while OK rejects only counts above 200.
            if (boundList.Items.Count > 100) totalLabel.ForeColor = Color.Red;
            else totalLabel.ForeColor = Color.Black; 
        }

        //加载树
        private void LoadTree()
        {
            OleDbHelper db = new OleDbHelper();
            // Top-level nodes come from folders typed '号码包'.
            DataTable folders = db.QueryTable("select Name from folder where Type='号码包' order by Index_Id");
            int folderCount = folders.Rows.Count;

            for (int i = 0; i < folderCount; i++)
            {
                folderTree.Nodes.Add(folders.Rows[i][0].ToString());

                // A child folder's Type holds its parent's name, so this query fetches the
                // children. Quotes are doubled to keep the name inside the SQL literal.
                DataTable subfolders = db.QueryTable(string.Format("select Name from folder where Type='{0}' order by Index_Id", folders.Rows[i][0].ToString().Replace("'", "''")));
                int subfolderCount = subfolders.Rows.Count;
                // Nodes[i] matches row i because top-level nodes are added in the same order.
                for (int j = 0; j < subfolderCount; j++)
                    folderTree.Nodes[i].Nodes.Add(subfolders.Rows[j][0].ToString());
            }
            
            db.CloseConnection();
        }

        //选择文件夹
        private void folderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Reads SelectedNode rather than the event args, so statusCombo can call this with
            // null arguments.
            TreeNode selectedNode = folderTree.SelectedNode;
            if (null == selectedNode) return;
            // Top-level nodes only group folders and list no numbers.
            if (selectedNode.Level == 0)
            {
                return;
            }

            // Indexed by statusCombo.SelectedIndex, so the first option filters on an empty Status
            // value.
            string[] model = new string[] { "", "桌面号码", "预留号码", "保密号码" };
            numberList.Items.Clear();

            OleDbHelper db = new OleDbHelper();
            DataTable contacts = db.QueryTable(
                string.Format("select Mobile,Status from contact where Folder='{0}' and Status='{1}' ORDER BY Easy DESC",
                selectedNode.Text.Replace("'", "''"), model[statusCombo.SelectedIndex]));
            int contactCount = contacts.Rows.Count;
           
            for (int i = 0; i < contactCount; i++)
            {
                int imageIndex = 0;
                string state = contacts.Rows[i][1].ToString();
                // Icon 1 for desktop and 2 for reserved; any other status, including the
                // confidential one, keeps icon 0.
                if (state.IndexOf("桌面") >= 0) imageIndex = 1;
                if (state.IndexOf("预留") >= 0) imageIndex = 2;
                ListViewItem item = new ListViewItem(contacts.Rows[i][0].ToString(), imageIndex);               
                numberList.Items.Add(item);
            }
            db.CloseConnection();
        }
        
        //单击
        private void numberList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clicking a row toggles its checkbox; MultiSelect is off, so at most one item is
            // selected.
            if (numberList.SelectedItems.Count > 0)
                numberList.SelectedItems[0].Checked = !numberList.SelectedItems[0].Checked;
        }
        
        //全选
        private void selectAllButton_Click(object sender, EventArgs e)
        {
            // One shared flag, so the first click checks all, the next unchecks all, even after
            // switching folders.
            bChoose = !bChoose;
            foreach (ListViewItem item in numberList.Items)
                item.Checked = bChoose;
        }

        //绘制Item
        private void boundList_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // A 10x10 close icon sits 35px left of the item's right edge and 3px down.
            Rectangle closeRect = new Rectangle(e.Bounds.X + e.Bounds.Width - 35, e.Bounds.Y + 3, 10, 10);
            Rectangle rcRect = e.Bounds;
            rcRect.Inflate(-1, -1);
            e.DrawText();
            e.DrawFocusRectangle();
            e.Graphics.DrawRectangle(new Pen(new SolidBrush(Color.Gainsboro)), rcRect);
            e.Graphics.DrawImage(WelsaTor.Properties.Resources.close, closeRect);            
        }
        
        //放入
        private void addButton_Click(object sender, EventArgs e)
        {
            // Existing entries are not checked, so the same number can be added twice.
            foreach (ListViewItem item in numberList.CheckedItems)
                boundList.Items.Add(item.Text);
            UpdateStatistics();
        }
        
        //选择
        private void boundList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        //右键单击
        private void boundList_MouseClick(object sender, MouseEventArgs e)
        {
            // Any mouse button refreshes the totals, but only the right button empties the list.
            if (e.Button == MouseButtons.Right)
                boundList.Clear();

            UpdateStatistics();
        }
        
        //鼠标悬停
        private void boundList_MouseHover(object sender, EventArgs e)
        {

        }

        //进入组件
        private void statusCombo_Click(object sender, EventArgs e)
        {
            
        }

        //组件变化
        private void statusCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            folderTree_AfterSelect(null, null);
        }

        //移除
        private void boundList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click removes only the first selected item.
            if (boundList.SelectedItems.Count > 0)
                boundList.SelectedItems[0].Remove();
            
            UpdateStatistics();
        }

        //确定
        private void okButton_Click(object sender, EventArgs e)
        {
            int rc = boundList.Items.Count;
            if (rc == 0)
            {
                MessageBox.Show(this, "绑定的列表为空，请放入号码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // More than 200 numbers are refused and the dialog stays open.
            if (rc > 200)
            {
                MessageBox.Show(this,@"一次最多只能绑定200个靓号，
如果您需要绑定更多的号码，请使用左侧的号码系统去绑定。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Results is filled only on this path, so it stays empty after Cancel.
            DialogResult = DialogResult.OK;
            for (int i = 0; i < rc; i++)
            {
                Results.Add(boundList.Items[i].Text);
            }
            Close();
        }

        //取消
        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel, so callers see Cancel.
            Close();
        }
        
    }


}
