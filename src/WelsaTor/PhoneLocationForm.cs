/*
 * Resolves each phone number held by the owning MainFr to a value from a database table and shows
 * the results in a virtual-mode grid. Loading the form copies the numbers into gridData row 0,
 * starts GetData on a worker thread and blocks on the busy dialog. GetData reads the table into
 * Dict and, back on the UI thread, hides the dialog and runs ParseBtn_Click. That handler matches
 * each number's first seven characters against Dict and writes gridData row 1. The grid pulls cell
 * text from gridData on demand, and the export button writes the same data to a file on another
 * worker thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinControl;
using OleDbAccess;
using WelsaTor.Properties;

namespace WelsaTor
{
	public class PhoneLocationForm : CCSkinMain
	{
		/// <summary>
		/// Taken from the owning MainFr on load; its Count then sizes gridData and the grid rows,
		/// and the later loops rely on that size.
		/// </summary>
		private List<string> Phones;

		/// <summary>
		/// Row 0 holds each phone number and row 1 its lookup result, indexed by grid row; row 1
		/// stays null until ParseBtn_Click runs.
		/// </summary>
		private string[,] gridData;

		/// <summary>
		/// Maps the first column of each database row to a string formatted from the next three
		/// columns; filled once by GetData.
		/// </summary>
		private Hashtable Dict;

		/// <summary>
		/// One busy dialog serves both load and export: the UI thread shows it modally and the
		/// worker hides it through Invoke when done.
		/// </summary>
		private BusyForm busyFr;

		private IContainer components;

		private SkinToolStrip skinToolStrip1;

		private ToolStripButton ParseBtn;

		private DataGridView dataGrid;

		private DataGridViewTextBoxColumn NoCol;

		private DataGridViewTextBoxColumn NumCol;

		private DataGridViewTextBoxColumn HomeCol;

		private DataGridViewTextBoxColumn OperCol;

		private ToolStripButton ExportBtn;

		public PhoneLocationForm()
		{
			Dict = new Hashtable();
			busyFr = new BusyForm();
			components = null;
			InitializeComponent();
		}

		/// <summary>
		/// Wired to Load, not to a button. The rows and gridData are ready before the worker
		/// starts, and ShowDialog keeps the UI thread in a modal loop that still processes the
		/// worker's Invoke.
		/// </summary>
		private void queryBtn_Click(object sender, EventArgs e)
		{
			AppConfig.AppState.ApplySkin(this);
			Phones = ((MainFr)base.Owner).PhoneNums;
			int count = Phones.Count;
			dataGrid.Rows.Add(count);
			gridData = new string[2, count];
			for (int i = 0; i < count; i++)
			{
				gridData[0, i] = Phones[i];
			}
			Thread thread = new Thread(GetData);
			thread.Start();
			busyFr.ShowDialog(this);
		}

		private void GetData(object obj)
		{
			Thread.Sleep(200);
			OleDbHelper dbHelper = new OleDbHelper();
			// The connection is closed at once; the rows are read afterwards from the returned
			// DataTable.
			System.Data.DataTable dataTable = dbHelper.QueryTable(App.base64_decode(App.LocNumsSql));
			dbHelper.CloseConnection();
			int count = dataTable.Rows.Count;
			for (int i = 0; i < count; i++)
			{
				// The key is matched later against a number's first seven characters, so the
				// number 12345678901 looks up key 1234567.
				Dict.Add(dataTable.Rows[i][0].ToString(), string.Format(App.base64_decode(App.RstFmtStr), dataTable.Rows[i][1], dataTable.Rows[i][2], dataTable.Rows[i][3]));
			}
			// Runs the parse on the UI thread right after loading, so the grid is filled
			// without a click.
			Invoke((MethodInvoker)delegate
			{
				busyFr.Hide();
				ParseBtn_Click(this, null);
			});
		}

		/// <summary>
		/// Splits a "a$b$c" value: part 0 gives "a", 1 gives "b", 2 gives "c", and any other part
		/// gives "". A value without '$' throws in part 0.
		/// </summary>
		private string SplitStr(string namestr, int part)
		{
			if (part == 0)
			{
				namestr = namestr.Substring(0, namestr.IndexOf('$'));
			}
			else if (part == 1)
			{
				// With only one '$', as in "a$b", the computed length is -1 and Substring throws.
				namestr = namestr.Substring(namestr.IndexOf('$') + 1, namestr.LastIndexOf('$') - namestr.IndexOf('$') - 1);
			}
			else if (part == 2)
			{
				// Without any '$', LastIndexOf is -1 and the whole string is returned, so "未知"
				// comes back unchanged for part 2.
				namestr = namestr.Substring(namestr.LastIndexOf('$') + 1, namestr.Length - namestr.LastIndexOf('$') - 1);
			}
			else
			{
				namestr = "";
			}
			return namestr;
		}

		/// <summary>
		/// Same split as SplitStr, but any exception, including one from a null value, yields "";
		/// the export uses it for each cell.
		/// </summary>
		private string SplitCell(string namestr, int part)
		{
			try
			{
				return SplitStr(namestr, part);
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// The grid is in VirtualMode, so it asks here for each visible cell. Column 0 shows the
		/// number, and columns 1-3 show parts 0-2 of the lookup value. Before parsing, row 1 is
		/// null and the split throws, so the catch shows "". For "未知", only column 3 shows text.
		/// </summary>
		private void dataGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			try
			{
				switch (e.ColumnIndex)
				{
				case 0:
					e.Value = gridData[0, e.RowIndex];
					break;
				case 1:
					e.Value = SplitStr(gridData[1, e.RowIndex], 0);
					break;
				case 2:
					e.Value = SplitStr(gridData[1, e.RowIndex], 1);
					break;
				case 3:
					e.Value = SplitStr(gridData[1, e.RowIndex], 2);
					break;
				}
			}
			catch
			{
				e.Value = "";
			}
		}

		private void ParseBtn_Click(object sender, EventArgs e)
		{
			int count = Phones.Count;
			for (int i = 0; i < count; i++)
			{
				try
				{
					// A number shorter than seven characters throws in Substring, and a missing
					// key gives null so ToString throws; both cases end in "未知".
					gridData[1, i] = Dict[gridData[0, i].Substring(0, 7)].ToString();
				}
				catch
				{
					gridData[1, i] = "未知";
				}
			}
			// Repaints so the virtual grid calls CellValueNeeded again for the new values.
			dataGrid.Invalidate();
		}

		private void grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			// Draws the 1-based row number in the row header, right-aligned with 4 pixels kept
			// free on the right.
			Rectangle bounds = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dataGrid.RowHeadersWidth - 4, e.RowBounds.Height);
			TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dataGrid.RowHeadersDefaultCellStyle.Font, bounds, dataGrid.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
		}

		private void ExportBtn_Click(object sender, EventArgs e)
		{
			// Export is refused with an alert unless the session's RegFl is set.
			if (!Session2.Current2.RegFl)
			{
				MainFr.ShowAlert();
				return;
			}
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = App.base64_decode(App.SaveFilter);
			saveFileDialog.DefaultExt = App.base64_decode(App.SaveDefaultExt);
			saveFileDialog.FileName = App.base64_decode(App.SaveFileName);
			if (DialogResult.OK == saveFileDialog.ShowDialog())
			{
				Thread thread = new Thread(SaveData);
				thread.Start(saveFileDialog.FileName);
				busyFr.ShowDialog(this);
			}
		}

		/// <summary>
		/// Runs on a worker thread; it reads gridData without copying it and reaches dataGrid only through Invoke.
		/// </summary>
		private void SaveData(object path)
		{
			Thread.Sleep(200);
			string text = "";
			int count = Phones.Count;
			int columnCount = (int)Invoke((Func<int>)(() => dataGrid.Columns.Count));
			for (int i = 0; i < columnCount; i++)
			{
				// Invoke is synchronous, so the lambda reads i before the loop moves on.
				text += string.Format(App.base64_decode(App.FmtStr3), (string)Invoke((Func<string>)(() => dataGrid.Columns[i].HeaderText)));
			}
			// Overwrites any existing file; the encoding name is decoded at run time.
			StreamWriter streamWriter = new StreamWriter(path.ToString(), append: false, Encoding.GetEncoding(App.base64_decode(App.GB2UTF)));
			streamWriter.WriteLine(text);
			for (int j = 0; j < count; j++)
			{
				text = "";
				for (int k = 0; k < columnCount; k++)
				{
					// Each column has its own format string; columns past index 3 add nothing to
					// the line.
					switch (k)
					{
					case 0:
						text += string.Format(App.base64_decode(App.FmtStr1), gridData[0, j]);
						break;
					case 1:
						text += string.Format(App.base64_decode(App.FmtStr2), SplitCell(gridData[1, j], 0));
						break;
					case 2:
						text += string.Format(App.base64_decode(App.FmtStr3), SplitCell(gridData[1, j], 1));
						break;
					case 3:
						text += string.Format(App.base64_decode(App.FmtStr4), SplitCell(gridData[1, j], 2));
						break;
					}
				}
				streamWriter.WriteLine(text);
			}
			streamWriter.Close();
			// The file is closed before the busy dialog is hidden and the completion message is
			// shown on the UI thread.
			Invoke((MethodInvoker)delegate
			{
				busyFr.Hide();
				MessageBox.Show(this, App.base64_decode(App.SaveMsg1), App.base64_decode(App.SaveMsg2), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			});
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
		/// Designer-style layout. The parts that matter to the logic are VirtualMode with
		/// CellValueNeeded on the grid, the two toolbar click handlers, and Load wired to
		/// queryBtn_Click.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PhoneLocationForm));
			skinToolStrip1 = new SkinToolStrip();
			ParseBtn = new ToolStripButton();
			ExportBtn = new ToolStripButton();
			dataGrid = new DataGridView();
			NoCol = new DataGridViewTextBoxColumn();
			NumCol = new DataGridViewTextBoxColumn();
			HomeCol = new DataGridViewTextBoxColumn();
			OperCol = new DataGridViewTextBoxColumn();
			skinToolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dataGrid).BeginInit();
			SuspendLayout();
			skinToolStrip1.Arrow = System.Drawing.Color.Black;
			skinToolStrip1.Back = System.Drawing.Color.White;
			skinToolStrip1.BackColor = System.Drawing.Color.Transparent;
			skinToolStrip1.BackRadius = 4;
			skinToolStrip1.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
			skinToolStrip1.Base = System.Drawing.Color.Transparent;
			skinToolStrip1.BaseFore = System.Drawing.Color.White;
			skinToolStrip1.BaseForeAnamorphosis = false;
			skinToolStrip1.BaseForeAnamorphosisBorder = 4;
			skinToolStrip1.BaseForeAnamorphosisColor = System.Drawing.Color.White;
			skinToolStrip1.BaseForeOffset = new System.Drawing.Point(0, 0);
			skinToolStrip1.BaseHoverFore = System.Drawing.Color.White;
			skinToolStrip1.BaseItemAnamorphosis = true;
			skinToolStrip1.BaseItemBorder = System.Drawing.Color.FromArgb(60, 148, 212);
			skinToolStrip1.BaseItemBorderShow = true;
			skinToolStrip1.BaseItemDown = (System.Drawing.Image)resources.GetObject("skinToolStrip1.BaseItemDown");
			skinToolStrip1.BaseItemHover = System.Drawing.Color.FromArgb(60, 148, 212);
			skinToolStrip1.BaseItemMouse = (System.Drawing.Image)resources.GetObject("skinToolStrip1.BaseItemMouse");
			skinToolStrip1.BaseItemNorml = null;
			skinToolStrip1.BaseItemPressed = System.Drawing.Color.FromArgb(60, 148, 212);
			skinToolStrip1.BaseItemRadius = 4;
			skinToolStrip1.BaseItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
			skinToolStrip1.BaseItemSplitter = System.Drawing.Color.FromArgb(60, 148, 212);
			skinToolStrip1.BindTabControl = null;
			skinToolStrip1.DropDownImageSeparator = System.Drawing.Color.FromArgb(197, 197, 197);
			skinToolStrip1.Fore = System.Drawing.Color.White;
			skinToolStrip1.GripMargin = new System.Windows.Forms.Padding(2, 2, 4, 2);
			skinToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			skinToolStrip1.HoverFore = System.Drawing.Color.White;
			skinToolStrip1.ItemAnamorphosis = true;
			skinToolStrip1.ItemBorder = System.Drawing.Color.FromArgb(60, 148, 212);
			skinToolStrip1.ItemBorderShow = true;
			skinToolStrip1.ItemHover = System.Drawing.Color.FromArgb(60, 148, 212);
			skinToolStrip1.ItemPressed = System.Drawing.Color.FromArgb(60, 148, 212);
			skinToolStrip1.ItemRadius = 4;
			skinToolStrip1.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
			skinToolStrip1.Items.AddRange(new ToolStripItem[2]
			{
				ParseBtn,
				ExportBtn
			});
			skinToolStrip1.Location = new System.Drawing.Point(4, 28);
			skinToolStrip1.Name = "skinToolStrip1";
			skinToolStrip1.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
			skinToolStrip1.Size = new System.Drawing.Size(486, 39);
			skinToolStrip1.SkinAllColor = true;
			skinToolStrip1.TabIndex = 0;
			skinToolStrip1.Text = "skinToolStrip1";
			skinToolStrip1.TitleAnamorphosis = true;
			skinToolStrip1.TitleColor = System.Drawing.Color.FromArgb(209, 228, 236);
			skinToolStrip1.TitleRadius = 4;
			skinToolStrip1.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
			ParseBtn.ForeColor = System.Drawing.Color.White;
			ParseBtn.Image = WelsaTor.Properties.Resources.start;
			ParseBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			ParseBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			ParseBtn.Name = "ParseBtn";
			ParseBtn.Size = new System.Drawing.Size(89, 36);
			ParseBtn.Text = "解析归属地";
			ParseBtn.Click += new System.EventHandler(ParseBtn_Click);
			ExportBtn.Image = WelsaTor.Properties.Resources.xlsx;
			ExportBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			ExportBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			ExportBtn.Name = "ExportBtn";
			ExportBtn.Size = new System.Drawing.Size(68, 36);
			ExportBtn.Text = "导出结果";
			ExportBtn.Click += new System.EventHandler(ExportBtn_Click);
			dataGrid.AllowUserToAddRows = false;
			dataGrid.AllowUserToDeleteRows = false;
			dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGrid.Columns.AddRange(new DataGridViewColumn[4]
			{
				NoCol,
				NumCol,
				HomeCol,
				OperCol
			});
			dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			dataGrid.Location = new System.Drawing.Point(4, 67);
			dataGrid.Name = "dataGrid";
			dataGrid.ReadOnly = true;
			dataGrid.RowTemplate.Height = 23;
			dataGrid.Size = new System.Drawing.Size(486, 222);
			dataGrid.TabIndex = 1;
			dataGrid.VirtualMode = true;
			dataGrid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(grid_RowPostPaint);
			dataGrid.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(dataGrid_CellValueNeeded);
			NoCol.HeaderText = "编号";
			NoCol.Name = "NoCol";
			NoCol.ReadOnly = true;
			NumCol.HeaderText = "手机号";
			NumCol.Name = "NumCol";
			NumCol.ReadOnly = true;
			HomeCol.HeaderText = "归属地";
			HomeCol.Name = "HomeCol";
			HomeCol.ReadOnly = true;
			OperCol.HeaderText = "运营商";
			OperCol.Name = "OperCol";
			OperCol.ReadOnly = true;
			base.ClientSize = new System.Drawing.Size(494, 293);
			base.Controls.Add(dataGrid);
			base.Controls.Add(skinToolStrip1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MinimizeBox = false;
			base.Name = "LocFr";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			base.Text = "归属地和运营商";
			base.Load += new System.EventHandler(queryBtn_Click);
			skinToolStrip1.ResumeLayout(false);
			skinToolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)dataGrid).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
