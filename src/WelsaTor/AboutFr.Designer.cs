namespace WelsaTor
{
	/// <summary>
	/// AboutFr 的摘要说明。
	/// </summary>
	public partial class AboutFr : CCWin.CCSkinMain
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutFr));
            this.label3 = new System.Windows.Forms.Label();
            this.btnOK = new CCWin.SkinControl.SkinButton();
            this.CompanyName = new CCWin.SkinControl.SkinLabel();
            this.lbSeldetro = new System.Windows.Forms.Label();
            this.lnkplanet = new System.Windows.Forms.Label();
            this.pbCompany = new System.Windows.Forms.PictureBox();
            this.thereg = new CCWin.SkinControl.SkinButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbCompany)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("楷体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(64, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(159, 28);
            this.label3.TabIndex = 1;
            this.label3.Text = "label3";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.DownBack = null;
            this.btnOK.Location = new System.Drawing.Point(233, 182);
            this.btnOK.MouseBack = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.NormlBack = null;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // CompanyName
            // 
            this.CompanyName.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.Anamorphosis;
            this.CompanyName.AutoSize = true;
            this.CompanyName.BackColor = System.Drawing.Color.Transparent;
            this.CompanyName.BorderColor = System.Drawing.Color.White;
            this.CompanyName.Font = new System.Drawing.Font("华文中宋", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CompanyName.ForeColor = System.Drawing.Color.White;
            this.CompanyName.Location = new System.Drawing.Point(13, 109);
            this.CompanyName.Name = "CompanyName";
            this.CompanyName.Size = new System.Drawing.Size(184, 68);
            this.CompanyName.TabIndex = 3;
            this.CompanyName.Text = @"免责声明：
（1）软件为免费开源软件
（2）开发者为：WelreLio (author@mail.example)
（3）QQ群：100000000
（4）github下载地址： https://repo.example/number-selection
";
            // 
            // lbSeldetro
            // 
            this.lbSeldetro.BackColor = System.Drawing.Color.Transparent;
            this.lbSeldetro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbSeldetro.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSeldetro.ForeColor = System.Drawing.Color.White;
            this.lbSeldetro.Image = global::WelsaTor.Properties.Resources.qq2;
            this.lbSeldetro.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbSeldetro.Location = new System.Drawing.Point(99, 184);
            this.lbSeldetro.Name = "lbSeldetro";
            this.lbSeldetro.Size = new System.Drawing.Size(79, 21);
            this.lbSeldetro.TabIndex = 6;
            this.lbSeldetro.Text = "点我加群";
            this.lbSeldetro.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbSeldetro.Click += new System.EventHandler(this.lbGit_Click);
            // 
            // lnkplanet
            // 
            this.lnkplanet.BackColor = System.Drawing.Color.Transparent;
            this.lnkplanet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkplanet.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lnkplanet.ForeColor = System.Drawing.Color.White;
            this.lnkplanet.Image = global::WelsaTor.Properties.Resources.ie;
            this.lnkplanet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkplanet.Location = new System.Drawing.Point(14, 184);
            this.lnkplanet.Name = "lnkplanet";
            this.lnkplanet.Size = new System.Drawing.Size(79, 21);
            this.lnkplanet.TabIndex = 5;
            this.lnkplanet.Text = "  Planet!";
            this.lnkplanet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkplanet.Click += new System.EventHandler(this.lnkplanet_Click);
            // 
            // pbCompany
            // 
            this.pbCompany.BackColor = System.Drawing.Color.Transparent;
            this.pbCompany.Image = ((System.Drawing.Image)(resources.GetObject("pbCompany.Image")));
            this.pbCompany.Location = new System.Drawing.Point(16, 31);
            this.pbCompany.Name = "pbCompany";
            this.pbCompany.Size = new System.Drawing.Size(52, 47);
            this.pbCompany.TabIndex = 0;
            this.pbCompany.TabStop = false;
            // 
            // thereg
            // 
            this.thereg.BackColor = System.Drawing.Color.Transparent;
            this.thereg.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.thereg.DownBack = null;
            this.thereg.Location = new System.Drawing.Point(233, 148);
            this.thereg.MouseBack = null;
            this.thereg.Name = "thereg";
            this.thereg.NormlBack = null;
            this.thereg.Size = new System.Drawing.Size(75, 22);
            this.thereg.TabIndex = 7;
            this.thereg.Text = "更新";
            this.thereg.UseVisualStyleBackColor = true;
            this.thereg.Click += new System.EventHandler(this.thereg_Click);
            // 
            // AboutFr
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(333, 212);
            this.Controls.Add(this.thereg);
            this.Controls.Add(this.lbSeldetro);
            this.Controls.Add(this.lnkplanet);
            this.Controls.Add(this.CompanyName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pbCompany);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutFr";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于程序";
            this.Load += new System.EventHandler(this.AboutFr_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AboutFr_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pbCompany)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.PictureBox pbCompany;
		private System.Windows.Forms.Label label3;
		private CCWin.SkinControl.SkinButton btnOK;
		private CCWin.SkinControl.SkinLabel CompanyName;
		private System.Windows.Forms.Label lnkplanet;
		private System.Windows.Forms.Label lbSeldetro;
		private CCWin.SkinControl.SkinButton thereg;
	}
}
