/*
 * Builds a borderless, topmost on-screen keyboard form; most of its skinned key buttons share one
 * click handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 键盘录入密码
    /// </summary>
    public partial class PassKey : Form
    {
        /// <summary>
        /// Places the four key rows 26 pixels apart (y = 4, 30, 56, 82) while layout is suspended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PassKey));
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnClose = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col11 = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col10 = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col9 = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col8 = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col7 = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col6 = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col5 = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col4 = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col3 = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col2 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col13 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col12 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col11 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col10 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col9 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col8 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col7 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col6 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col5 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col4 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col3 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col2 = new CCWin.SkinControl.SkinButton();
            this.keyRow4Col1 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col13 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col12 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col11 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col10 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col9 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col8 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col7 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col6 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col5 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col4 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col3 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col2 = new CCWin.SkinControl.SkinButton();
            this.keyRow3Col1 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col11 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col10 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col9 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col8 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col7 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col6 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col5 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col4 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col3 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col2 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col1 = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col1 = new CCWin.SkinControl.SkinButton();
            this.keyRow2Col12 = new CCWin.SkinControl.SkinButton();
            this.keyRow1Col12 = new CCWin.SkinControl.SkinButton();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = GetDefaultImage();
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnClose.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnClose.DownBack = GetHoverImage();
            this.btnClose.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.btnClose.Location = new System.Drawing.Point(344, 5);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.MouseBack = GetHoverImage();
            this.btnClose.Name = Resources3.StringTable.GetString(10762);
            this.btnClose.NormlBack = GetDefaultImage();
            this.btnClose.Size = new System.Drawing.Size(11, 11);
            this.btnClose.TabIndex = 2;
            this.btnClose.Tag = Resources3.StringTable.GetString(10782);
            this.toolTip1.SetToolTip(this.btnClose, Resources3.StringTable.GetString(10788));
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // keyRow2Col11
            // 
            this.keyRow2Col11.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col11.BackgroundImage = GetDefaultImage();
            this.keyRow2Col11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col11.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col11.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col11.DownBack = GetSecondaryImage();
            this.keyRow2Col11.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col11.Font = new System.Drawing.Font(Resources3.StringTable.GetString(10796), 8.5F);
            this.keyRow2Col11.Location = new System.Drawing.Point(268, 30);
            this.keyRow2Col11.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col11.MouseBack = GetTertiaryImage();
            this.keyRow2Col11.Name = Resources3.StringTable.GetString(10808);
            this.keyRow2Col11.NormlBack = GetDefaultImage();
            this.keyRow2Col11.Palace = true;
            this.keyRow2Col11.Radius = 4;
            this.keyRow2Col11.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col11.Size = new System.Drawing.Size(24, 24);
            this.keyRow2Col11.TabIndex = 50;
            this.keyRow2Col11.Tag = Resources3.StringTable.GetString(10824);
            this.keyRow2Col11.Text = Resources3.StringTable.GetString(10834);
            this.keyRow2Col11.UseMnemonic = false;
            this.keyRow2Col11.UseVisualStyleBackColor = false;
            this.keyRow2Col11.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow2Col10
            // 
            this.keyRow2Col10.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col10.BackgroundImage = GetDefaultImage();
            this.keyRow2Col10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col10.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col10.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col10.DownBack = GetSecondaryImage();
            this.keyRow2Col10.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col10.Font = new System.Drawing.Font(Resources3.StringTable.GetString(10840), 8.5F);
            this.keyRow2Col10.Location = new System.Drawing.Point(243, 30);
            this.keyRow2Col10.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col10.MouseBack = GetTertiaryImage();
            this.keyRow2Col10.Name = Resources3.StringTable.GetString(10852);
            this.keyRow2Col10.NormlBack = GetDefaultImage();
            this.keyRow2Col10.Palace = true;
            this.keyRow2Col10.Radius = 4;
            this.keyRow2Col10.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col10.Size = new System.Drawing.Size(24, 24);
            this.keyRow2Col10.TabIndex = 49;
            this.keyRow2Col10.Tag = Resources3.StringTable.GetString(10866);
            this.keyRow2Col10.Text = Resources3.StringTable.GetString(10876);
            this.keyRow2Col10.UseMnemonic = false;
            this.keyRow2Col10.UseVisualStyleBackColor = false;
            this.keyRow2Col10.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow2Col9
            // 
            this.keyRow2Col9.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col9.BackgroundImage = GetDefaultImage();
            this.keyRow2Col9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col9.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col9.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col9.DownBack = GetSecondaryImage();
            this.keyRow2Col9.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col9.Font = new System.Drawing.Font(Resources3.StringTable.GetString(10882), 8.5F);
            this.keyRow2Col9.Location = new System.Drawing.Point(218, 30);
            this.keyRow2Col9.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col9.MouseBack = GetTertiaryImage();
            this.keyRow2Col9.Name = Resources3.StringTable.GetString(10894);
            this.keyRow2Col9.NormlBack = GetDefaultImage();
            this.keyRow2Col9.Palace = true;
            this.keyRow2Col9.Radius = 4;
            this.keyRow2Col9.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col9.Size = new System.Drawing.Size(24, 24);
            this.keyRow2Col9.TabIndex = 48;
            this.keyRow2Col9.Tag = Resources3.StringTable.GetString(10908);
            this.keyRow2Col9.Text = Resources3.StringTable.GetString(10918);
            this.keyRow2Col9.UseMnemonic = false;
            this.keyRow2Col9.UseVisualStyleBackColor = false;
            this.keyRow2Col9.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow2Col8
            // 
            this.keyRow2Col8.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col8.BackgroundImage = GetDefaultImage();
            this.keyRow2Col8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col8.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col8.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col8.DownBack = GetSecondaryImage();
            this.keyRow2Col8.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col8.Font = new System.Drawing.Font(Resources3.StringTable.GetString(10924), 8.5F);
            this.keyRow2Col8.Location = new System.Drawing.Point(193, 30);
            this.keyRow2Col8.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col8.MouseBack = GetTertiaryImage();
            this.keyRow2Col8.Name = Resources3.StringTable.GetString(10936);
            this.keyRow2Col8.NormlBack = GetDefaultImage();
            this.keyRow2Col8.Palace = true;
            this.keyRow2Col8.Radius = 4;
            this.keyRow2Col8.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col8.Size = new System.Drawing.Size(24, 24);
            this.keyRow2Col8.TabIndex = 47;
            this.keyRow2Col8.Tag = Resources3.StringTable.GetString(10950);
            this.keyRow2Col8.Text = Resources3.StringTable.GetString(10960);
            this.keyRow2Col8.UseMnemonic = false;
            this.keyRow2Col8.UseVisualStyleBackColor = false;
            this.keyRow2Col8.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow2Col7
            // 
            this.keyRow2Col7.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col7.BackgroundImage = GetDefaultImage();
            this.keyRow2Col7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col7.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col7.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col7.DownBack = GetSecondaryImage();
            this.keyRow2Col7.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col7.Font = new System.Drawing.Font(Resources3.StringTable.GetString(10966), 8.5F);
            this.keyRow2Col7.Location = new System.Drawing.Point(168, 30);
            this.keyRow2Col7.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col7.MouseBack = GetTertiaryImage();
            this.keyRow2Col7.Name = Resources3.StringTable.GetString(10978);
            this.keyRow2Col7.NormlBack = GetDefaultImage();
            this.keyRow2Col7.Palace = true;
            this.keyRow2Col7.Radius = 4;
            this.keyRow2Col7.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col7.Size = new System.Drawing.Size(24, 24);
            this.keyRow2Col7.TabIndex = 46;
            this.keyRow2Col7.Tag = Resources3.StringTable.GetString(10992);
            this.keyRow2Col7.Text = Resources3.StringTable.GetString(11002);
            this.keyRow2Col7.UseMnemonic = false;
            this.keyRow2Col7.UseVisualStyleBackColor = false;
            this.keyRow2Col7.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow2Col6
            // 
            this.keyRow2Col6.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col6.BackgroundImage = GetDefaultImage();
            this.keyRow2Col6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col6.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col6.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col6.DownBack = GetSecondaryImage();
            this.keyRow2Col6.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col6.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11008), 8.5F);
            this.keyRow2Col6.Location = new System.Drawing.Point(143, 30);
            this.keyRow2Col6.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col6.MouseBack = GetTertiaryImage();
            this.keyRow2Col6.Name = Resources3.StringTable.GetString(11020);
            this.keyRow2Col6.NormlBack = GetDefaultImage();
            this.keyRow2Col6.Palace = true;
            this.keyRow2Col6.Radius = 4;
            this.keyRow2Col6.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col6.Size = new System.Drawing.Size(24, 24);
            this.keyRow2Col6.TabIndex = 45;
            this.keyRow2Col6.Tag = Resources3.StringTable.GetString(11034);
            this.keyRow2Col6.Text = Resources3.StringTable.GetString(11044);
            this.keyRow2Col6.UseMnemonic = false;
            this.keyRow2Col6.UseVisualStyleBackColor = false;
            this.keyRow2Col6.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow2Col5
            // 
            this.keyRow2Col5.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col5.BackgroundImage = GetDefaultImage();
            this.keyRow2Col5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col5.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col5.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col5.DownBack = GetSecondaryImage();
            this.keyRow2Col5.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col5.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11050), 8.5F);
            this.keyRow2Col5.Location = new System.Drawing.Point(118, 30);
            this.keyRow2Col5.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col5.MouseBack = GetTertiaryImage();
            this.keyRow2Col5.Name = Resources3.StringTable.GetString(11062);
            this.keyRow2Col5.NormlBack = GetDefaultImage();
            this.keyRow2Col5.Palace = true;
            this.keyRow2Col5.Radius = 4;
            this.keyRow2Col5.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col5.Size = new System.Drawing.Size(24, 24);
            this.keyRow2Col5.TabIndex = 44;
            this.keyRow2Col5.Tag = Resources3.StringTable.GetString(11076);
            this.keyRow2Col5.Text = Resources3.StringTable.GetString(11086);
            this.keyRow2Col5.UseMnemonic = false;
            this.keyRow2Col5.UseVisualStyleBackColor = false;
            this.keyRow2Col5.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow2Col4
            // 
            this.keyRow2Col4.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col4.BackgroundImage = GetDefaultImage();
            this.keyRow2Col4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col4.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col4.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col4.DownBack = GetSecondaryImage();
            this.keyRow2Col4.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col4.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11092), 8.5F);
            this.keyRow2Col4.Location = new System.Drawing.Point(93, 30);
            this.keyRow2Col4.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col4.MouseBack = GetTertiaryImage();
            this.keyRow2Col4.Name = Resources3.StringTable.GetString(11104);
            this.keyRow2Col4.NormlBack = GetDefaultImage();
            this.keyRow2Col4.Palace = true;
            this.keyRow2Col4.Radius = 4;
            this.keyRow2Col4.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col4.Size = new System.Drawing.Size(24, 24);
            this.keyRow2Col4.TabIndex = 43;
            this.keyRow2Col4.Tag = Resources3.StringTable.GetString(11118);
            this.keyRow2Col4.Text = Resources3.StringTable.GetString(11128);
            this.keyRow2Col4.UseMnemonic = false;
            this.keyRow2Col4.UseVisualStyleBackColor = false;
            this.keyRow2Col4.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow2Col3
            // 
            this.keyRow2Col3.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col3.BackgroundImage = GetDefaultImage();
            this.keyRow2Col3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col3.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col3.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col3.DownBack = GetSecondaryImage();
            this.keyRow2Col3.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col3.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11134), 8.5F);
            this.keyRow2Col3.Location = new System.Drawing.Point(68, 30);
            this.keyRow2Col3.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col3.MouseBack = GetTertiaryImage();
            this.keyRow2Col3.Name = Resources3.StringTable.GetString(11146);
            this.keyRow2Col3.NormlBack = GetDefaultImage();
            this.keyRow2Col3.Palace = true;
            this.keyRow2Col3.Radius = 4;
            this.keyRow2Col3.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col3.Size = new System.Drawing.Size(24, 24);
            this.keyRow2Col3.TabIndex = 42;
            this.keyRow2Col3.Tag = Resources3.StringTable.GetString(11162);
            this.keyRow2Col3.Text = Resources3.StringTable.GetString(11172);
            this.keyRow2Col3.UseMnemonic = false;
            this.keyRow2Col3.UseVisualStyleBackColor = false;
            this.keyRow2Col3.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow2Col2
            // 
            this.keyRow2Col2.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col2.BackgroundImage = GetDefaultImage();
            this.keyRow2Col2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col2.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col2.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col2.DownBack = GetSecondaryImage();
            this.keyRow2Col2.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col2.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11178), 8.5F);
            this.keyRow2Col2.Location = new System.Drawing.Point(43, 30);
            this.keyRow2Col2.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col2.MouseBack = GetTertiaryImage();
            this.keyRow2Col2.Name = Resources3.StringTable.GetString(11190);
            this.keyRow2Col2.NormlBack = GetDefaultImage();
            this.keyRow2Col2.Palace = true;
            this.keyRow2Col2.Radius = 4;
            this.keyRow2Col2.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col2.Size = new System.Drawing.Size(24, 24);
            this.keyRow2Col2.TabIndex = 41;
            this.keyRow2Col2.Tag = Resources3.StringTable.GetString(11206);
            this.keyRow2Col2.Text = Resources3.StringTable.GetString(11216);
            this.keyRow2Col2.UseMnemonic = false;
            this.keyRow2Col2.UseVisualStyleBackColor = false;
            this.keyRow2Col2.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col13
            // 
            this.keyRow4Col13.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col13.BackgroundImage = GetDefaultImage();
            this.keyRow4Col13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col13.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col13.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col13.DownBack = GetSecondaryImage();
            this.keyRow4Col13.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col13.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11222), 8.5F);
            this.keyRow4Col13.Location = new System.Drawing.Point(323, 82);
            this.keyRow4Col13.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col13.MouseBack = GetTertiaryImage();
            this.keyRow4Col13.Name = Resources3.StringTable.GetString(11234);
            this.keyRow4Col13.NormlBack = GetDefaultImage();
            this.keyRow4Col13.Radius = 4;
            this.keyRow4Col13.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col13.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col13.TabIndex = 40;
            this.keyRow4Col13.Tag = Resources3.StringTable.GetString(11246);
            this.keyRow4Col13.Text = Resources3.StringTable.GetString(11252);
            this.keyRow4Col13.UseMnemonic = false;
            this.keyRow4Col13.UseVisualStyleBackColor = false;
            this.keyRow4Col13.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col12
            // 
            this.keyRow4Col12.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col12.BackgroundImage = GetDefaultImage();
            this.keyRow4Col12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col12.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col12.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col12.DownBack = GetSecondaryImage();
            this.keyRow4Col12.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col12.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11258), 8.5F);
            this.keyRow4Col12.Location = new System.Drawing.Point(297, 82);
            this.keyRow4Col12.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col12.MouseBack = GetTertiaryImage();
            this.keyRow4Col12.Name = Resources3.StringTable.GetString(11270);
            this.keyRow4Col12.NormlBack = GetDefaultImage();
            this.keyRow4Col12.Radius = 4;
            this.keyRow4Col12.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col12.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col12.TabIndex = 39;
            this.keyRow4Col12.Tag = Resources3.StringTable.GetString(11282);
            this.keyRow4Col12.Text = Resources3.StringTable.GetString(11288);
            this.keyRow4Col12.UseMnemonic = false;
            this.keyRow4Col12.UseVisualStyleBackColor = false;
            this.keyRow4Col12.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col11
            // 
            this.keyRow4Col11.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col11.BackgroundImage = GetDefaultImage();
            this.keyRow4Col11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col11.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col11.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col11.DownBack = GetSecondaryImage();
            this.keyRow4Col11.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col11.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11294), 8.5F);
            this.keyRow4Col11.Location = new System.Drawing.Point(271, 82);
            this.keyRow4Col11.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col11.MouseBack = GetTertiaryImage();
            this.keyRow4Col11.Name = Resources3.StringTable.GetString(11306);
            this.keyRow4Col11.NormlBack = GetDefaultImage();
            this.keyRow4Col11.Radius = 4;
            this.keyRow4Col11.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col11.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col11.TabIndex = 38;
            this.keyRow4Col11.Tag = Resources3.StringTable.GetString(11318);
            this.keyRow4Col11.Text = Resources3.StringTable.GetString(11324);
            this.keyRow4Col11.UseMnemonic = false;
            this.keyRow4Col11.UseVisualStyleBackColor = false;
            this.keyRow4Col11.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col10
            // 
            this.keyRow4Col10.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col10.BackgroundImage = GetDefaultImage();
            this.keyRow4Col10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col10.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col10.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col10.DownBack = GetSecondaryImage();
            this.keyRow4Col10.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col10.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11330), 8.5F);
            this.keyRow4Col10.Location = new System.Drawing.Point(245, 82);
            this.keyRow4Col10.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col10.MouseBack = GetTertiaryImage();
            this.keyRow4Col10.Name = Resources3.StringTable.GetString(11342);
            this.keyRow4Col10.NormlBack = GetDefaultImage();
            this.keyRow4Col10.Radius = 4;
            this.keyRow4Col10.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col10.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col10.TabIndex = 37;
            this.keyRow4Col10.Tag = Resources3.StringTable.GetString(11354);
            this.keyRow4Col10.Text = Resources3.StringTable.GetString(11360);
            this.keyRow4Col10.UseMnemonic = false;
            this.keyRow4Col10.UseVisualStyleBackColor = false;
            this.keyRow4Col10.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col9
            // 
            this.keyRow4Col9.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col9.BackgroundImage = GetDefaultImage();
            this.keyRow4Col9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col9.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col9.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col9.DownBack = GetSecondaryImage();
            this.keyRow4Col9.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col9.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11366), 8.5F);
            this.keyRow4Col9.Location = new System.Drawing.Point(219, 82);
            this.keyRow4Col9.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col9.MouseBack = GetTertiaryImage();
            this.keyRow4Col9.Name = Resources3.StringTable.GetString(11378);
            this.keyRow4Col9.NormlBack = GetDefaultImage();
            this.keyRow4Col9.Radius = 4;
            this.keyRow4Col9.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col9.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col9.TabIndex = 36;
            this.keyRow4Col9.Tag = Resources3.StringTable.GetString(11390);
            this.keyRow4Col9.Text = Resources3.StringTable.GetString(11396);
            this.keyRow4Col9.UseMnemonic = false;
            this.keyRow4Col9.UseVisualStyleBackColor = false;
            this.keyRow4Col9.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col8
            // 
            this.keyRow4Col8.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col8.BackgroundImage = GetDefaultImage();
            this.keyRow4Col8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col8.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col8.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col8.DownBack = GetSecondaryImage();
            this.keyRow4Col8.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col8.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11402), 8.5F);
            this.keyRow4Col8.Location = new System.Drawing.Point(193, 82);
            this.keyRow4Col8.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col8.MouseBack = GetTertiaryImage();
            this.keyRow4Col8.Name = Resources3.StringTable.GetString(11414);
            this.keyRow4Col8.NormlBack = GetDefaultImage();
            this.keyRow4Col8.Radius = 4;
            this.keyRow4Col8.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col8.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col8.TabIndex = 35;
            this.keyRow4Col8.Tag = Resources3.StringTable.GetString(11426);
            this.keyRow4Col8.Text = Resources3.StringTable.GetString(11432);
            this.keyRow4Col8.UseMnemonic = false;
            this.keyRow4Col8.UseVisualStyleBackColor = false;
            this.keyRow4Col8.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col7
            // 
            this.keyRow4Col7.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col7.BackgroundImage = GetDefaultImage();
            this.keyRow4Col7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col7.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col7.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col7.DownBack = GetSecondaryImage();
            this.keyRow4Col7.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col7.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11438), 8.5F);
            this.keyRow4Col7.Location = new System.Drawing.Point(167, 82);
            this.keyRow4Col7.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col7.MouseBack = GetTertiaryImage();
            this.keyRow4Col7.Name = Resources3.StringTable.GetString(11450);
            this.keyRow4Col7.NormlBack = GetDefaultImage();
            this.keyRow4Col7.Radius = 4;
            this.keyRow4Col7.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col7.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col7.TabIndex = 34;
            this.keyRow4Col7.Tag = Resources3.StringTable.GetString(11462);
            this.keyRow4Col7.Text = Resources3.StringTable.GetString(11468);
            this.keyRow4Col7.UseMnemonic = false;
            this.keyRow4Col7.UseVisualStyleBackColor = false;
            this.keyRow4Col7.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col6
            // 
            this.keyRow4Col6.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col6.BackgroundImage = GetDefaultImage();
            this.keyRow4Col6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col6.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col6.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col6.DownBack = GetSecondaryImage();
            this.keyRow4Col6.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col6.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11474), 8.5F);
            this.keyRow4Col6.Location = new System.Drawing.Point(141, 82);
            this.keyRow4Col6.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col6.MouseBack = GetTertiaryImage();
            this.keyRow4Col6.Name = Resources3.StringTable.GetString(11486);
            this.keyRow4Col6.NormlBack = GetDefaultImage();
            this.keyRow4Col6.Radius = 4;
            this.keyRow4Col6.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col6.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col6.TabIndex = 33;
            this.keyRow4Col6.Tag = Resources3.StringTable.GetString(11498);
            this.keyRow4Col6.Text = Resources3.StringTable.GetString(11504);
            this.keyRow4Col6.UseMnemonic = false;
            this.keyRow4Col6.UseVisualStyleBackColor = false;
            this.keyRow4Col6.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col5
            // 
            this.keyRow4Col5.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col5.BackgroundImage = GetDefaultImage();
            this.keyRow4Col5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col5.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col5.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col5.DownBack = GetSecondaryImage();
            this.keyRow4Col5.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col5.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11510), 8.5F);
            this.keyRow4Col5.Location = new System.Drawing.Point(115, 82);
            this.keyRow4Col5.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col5.MouseBack = GetTertiaryImage();
            this.keyRow4Col5.Name = Resources3.StringTable.GetString(11522);
            this.keyRow4Col5.NormlBack = GetDefaultImage();
            this.keyRow4Col5.Radius = 4;
            this.keyRow4Col5.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col5.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col5.TabIndex = 32;
            this.keyRow4Col5.Tag = Resources3.StringTable.GetString(11534);
            this.keyRow4Col5.Text = Resources3.StringTable.GetString(11540);
            this.keyRow4Col5.UseMnemonic = false;
            this.keyRow4Col5.UseVisualStyleBackColor = false;
            this.keyRow4Col5.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col4
            // 
            this.keyRow4Col4.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col4.BackgroundImage = GetDefaultImage();
            this.keyRow4Col4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col4.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col4.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col4.DownBack = GetSecondaryImage();
            this.keyRow4Col4.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col4.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11546), 8.5F);
            this.keyRow4Col4.Location = new System.Drawing.Point(89, 82);
            this.keyRow4Col4.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col4.MouseBack = GetTertiaryImage();
            this.keyRow4Col4.Name = Resources3.StringTable.GetString(11558);
            this.keyRow4Col4.NormlBack = GetDefaultImage();
            this.keyRow4Col4.Radius = 4;
            this.keyRow4Col4.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col4.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col4.TabIndex = 31;
            this.keyRow4Col4.Tag = Resources3.StringTable.GetString(11570);
            this.keyRow4Col4.Text = Resources3.StringTable.GetString(11576);
            this.keyRow4Col4.UseMnemonic = false;
            this.keyRow4Col4.UseVisualStyleBackColor = false;
            this.keyRow4Col4.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col3
            // 
            this.keyRow4Col3.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col3.BackgroundImage = GetDefaultImage();
            this.keyRow4Col3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col3.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col3.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col3.DownBack = GetSecondaryImage();
            this.keyRow4Col3.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col3.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11582), 8.5F);
            this.keyRow4Col3.Location = new System.Drawing.Point(63, 82);
            this.keyRow4Col3.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col3.MouseBack = GetTertiaryImage();
            this.keyRow4Col3.Name = Resources3.StringTable.GetString(11594);
            this.keyRow4Col3.NormlBack = GetDefaultImage();
            this.keyRow4Col3.Radius = 4;
            this.keyRow4Col3.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col3.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col3.TabIndex = 30;
            this.keyRow4Col3.Tag = Resources3.StringTable.GetString(11606);
            this.keyRow4Col3.Text = Resources3.StringTable.GetString(11612);
            this.keyRow4Col3.UseMnemonic = false;
            this.keyRow4Col3.UseVisualStyleBackColor = false;
            this.keyRow4Col3.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col2
            // 
            this.keyRow4Col2.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col2.BackgroundImage = GetDefaultImage();
            this.keyRow4Col2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col2.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col2.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col2.DownBack = GetSecondaryImage();
            this.keyRow4Col2.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col2.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11618), 8.5F);
            this.keyRow4Col2.Location = new System.Drawing.Point(37, 82);
            this.keyRow4Col2.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col2.MouseBack = GetTertiaryImage();
            this.keyRow4Col2.Name = Resources3.StringTable.GetString(11630);
            this.keyRow4Col2.NormlBack = GetDefaultImage();
            this.keyRow4Col2.Radius = 4;
            this.keyRow4Col2.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col2.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col2.TabIndex = 29;
            this.keyRow4Col2.Tag = Resources3.StringTable.GetString(11642);
            this.keyRow4Col2.Text = Resources3.StringTable.GetString(11648);
            this.keyRow4Col2.UseMnemonic = false;
            this.keyRow4Col2.UseVisualStyleBackColor = false;
            this.keyRow4Col2.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow4Col1
            // 
            this.keyRow4Col1.BackColor = System.Drawing.Color.Transparent;
            this.keyRow4Col1.BackgroundImage = GetDefaultImage();
            this.keyRow4Col1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow4Col1.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow4Col1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow4Col1.DownBack = GetSecondaryImage();
            this.keyRow4Col1.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow4Col1.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11654), 8.5F);
            this.keyRow4Col1.Location = new System.Drawing.Point(11, 82);
            this.keyRow4Col1.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow4Col1.MouseBack = GetTertiaryImage();
            this.keyRow4Col1.Name = Resources3.StringTable.GetString(11666);
            this.keyRow4Col1.NormlBack = GetDefaultImage();
            this.keyRow4Col1.Radius = 4;
            this.keyRow4Col1.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow4Col1.Size = new System.Drawing.Size(25, 24);
            this.keyRow4Col1.TabIndex = 28;
            this.keyRow4Col1.Tag = Resources3.StringTable.GetString(11678);
            this.keyRow4Col1.Text = Resources3.StringTable.GetString(11684);
            this.keyRow4Col1.UseMnemonic = false;
            this.keyRow4Col1.UseVisualStyleBackColor = false;
            this.keyRow4Col1.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col13
            // 
            this.keyRow3Col13.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col13.BackgroundImage = GetDefaultImage();
            this.keyRow3Col13.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col13.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col13.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col13.DownBack = GetSecondaryImage();
            this.keyRow3Col13.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col13.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11690), 8.5F);
            this.keyRow3Col13.Location = new System.Drawing.Point(323, 56);
            this.keyRow3Col13.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col13.MouseBack = GetTertiaryImage();
            this.keyRow3Col13.Name = Resources3.StringTable.GetString(11702);
            this.keyRow3Col13.NormlBack = GetDefaultImage();
            this.keyRow3Col13.Radius = 4;
            this.keyRow3Col13.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col13.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col13.TabIndex = 27;
            this.keyRow3Col13.Tag = Resources3.StringTable.GetString(11714);
            this.keyRow3Col13.Text = Resources3.StringTable.GetString(11720);
            this.keyRow3Col13.UseMnemonic = false;
            this.keyRow3Col13.UseVisualStyleBackColor = false;
            this.keyRow3Col13.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col12
            // 
            this.keyRow3Col12.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col12.BackgroundImage = GetDefaultImage();
            this.keyRow3Col12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col12.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col12.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col12.DownBack = GetSecondaryImage();
            this.keyRow3Col12.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col12.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11726), 8.5F);
            this.keyRow3Col12.Location = new System.Drawing.Point(297, 56);
            this.keyRow3Col12.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col12.MouseBack = GetTertiaryImage();
            this.keyRow3Col12.Name = Resources3.StringTable.GetString(11738);
            this.keyRow3Col12.NormlBack = GetDefaultImage();
            this.keyRow3Col12.Radius = 4;
            this.keyRow3Col12.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col12.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col12.TabIndex = 26;
            this.keyRow3Col12.Tag = Resources3.StringTable.GetString(11750);
            this.keyRow3Col12.Text = Resources3.StringTable.GetString(11756);
            this.keyRow3Col12.UseMnemonic = false;
            this.keyRow3Col12.UseVisualStyleBackColor = false;
            this.keyRow3Col12.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col11
            // 
            this.keyRow3Col11.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col11.BackgroundImage = GetDefaultImage();
            this.keyRow3Col11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col11.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col11.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col11.DownBack = GetSecondaryImage();
            this.keyRow3Col11.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col11.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11762), 8.5F);
            this.keyRow3Col11.Location = new System.Drawing.Point(271, 56);
            this.keyRow3Col11.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col11.MouseBack = GetTertiaryImage();
            this.keyRow3Col11.Name = Resources3.StringTable.GetString(11774);
            this.keyRow3Col11.NormlBack = GetDefaultImage();
            this.keyRow3Col11.Radius = 4;
            this.keyRow3Col11.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col11.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col11.TabIndex = 25;
            this.keyRow3Col11.Tag = Resources3.StringTable.GetString(11786);
            this.keyRow3Col11.Text = Resources3.StringTable.GetString(11792);
            this.keyRow3Col11.UseMnemonic = false;
            this.keyRow3Col11.UseVisualStyleBackColor = false;
            this.keyRow3Col11.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col10
            // 
            this.keyRow3Col10.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col10.BackgroundImage = GetDefaultImage();
            this.keyRow3Col10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col10.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col10.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col10.DownBack = GetSecondaryImage();
            this.keyRow3Col10.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col10.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11798), 8.5F);
            this.keyRow3Col10.Location = new System.Drawing.Point(245, 56);
            this.keyRow3Col10.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col10.MouseBack = GetTertiaryImage();
            this.keyRow3Col10.Name = Resources3.StringTable.GetString(11810);
            this.keyRow3Col10.NormlBack = GetDefaultImage();
            this.keyRow3Col10.Radius = 4;
            this.keyRow3Col10.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col10.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col10.TabIndex = 24;
            this.keyRow3Col10.Tag = Resources3.StringTable.GetString(11822);
            this.keyRow3Col10.Text = Resources3.StringTable.GetString(11828);
            this.keyRow3Col10.UseMnemonic = false;
            this.keyRow3Col10.UseVisualStyleBackColor = false;
            this.keyRow3Col10.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col9
            // 
            this.keyRow3Col9.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col9.BackgroundImage = GetDefaultImage();
            this.keyRow3Col9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col9.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col9.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col9.DownBack = GetSecondaryImage();
            this.keyRow3Col9.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col9.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11834), 8.5F);
            this.keyRow3Col9.Location = new System.Drawing.Point(219, 56);
            this.keyRow3Col9.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col9.MouseBack = GetTertiaryImage();
            this.keyRow3Col9.Name = Resources3.StringTable.GetString(11846);
            this.keyRow3Col9.NormlBack = GetDefaultImage();
            this.keyRow3Col9.Radius = 4;
            this.keyRow3Col9.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col9.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col9.TabIndex = 23;
            this.keyRow3Col9.Tag = Resources3.StringTable.GetString(11858);
            this.keyRow3Col9.Text = Resources3.StringTable.GetString(11864);
            this.keyRow3Col9.UseMnemonic = false;
            this.keyRow3Col9.UseVisualStyleBackColor = false;
            this.keyRow3Col9.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col8
            // 
            this.keyRow3Col8.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col8.BackgroundImage = GetDefaultImage();
            this.keyRow3Col8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col8.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col8.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col8.DownBack = GetSecondaryImage();
            this.keyRow3Col8.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col8.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11870), 8.5F);
            this.keyRow3Col8.Location = new System.Drawing.Point(193, 56);
            this.keyRow3Col8.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col8.MouseBack = GetTertiaryImage();
            this.keyRow3Col8.Name = Resources3.StringTable.GetString(11882);
            this.keyRow3Col8.NormlBack = GetDefaultImage();
            this.keyRow3Col8.Radius = 4;
            this.keyRow3Col8.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col8.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col8.TabIndex = 22;
            this.keyRow3Col8.Tag = Resources3.StringTable.GetString(11894);
            this.keyRow3Col8.Text = Resources3.StringTable.GetString(11900);
            this.keyRow3Col8.UseMnemonic = false;
            this.keyRow3Col8.UseVisualStyleBackColor = false;
            this.keyRow3Col8.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col7
            // 
            this.keyRow3Col7.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col7.BackgroundImage = GetDefaultImage();
            this.keyRow3Col7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col7.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col7.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col7.DownBack = GetSecondaryImage();
            this.keyRow3Col7.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col7.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11906), 8.5F);
            this.keyRow3Col7.Location = new System.Drawing.Point(167, 56);
            this.keyRow3Col7.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col7.MouseBack = GetTertiaryImage();
            this.keyRow3Col7.Name = Resources3.StringTable.GetString(11918);
            this.keyRow3Col7.NormlBack = GetDefaultImage();
            this.keyRow3Col7.Radius = 4;
            this.keyRow3Col7.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col7.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col7.TabIndex = 21;
            this.keyRow3Col7.Tag = Resources3.StringTable.GetString(11930);
            this.keyRow3Col7.Text = Resources3.StringTable.GetString(11936);
            this.keyRow3Col7.UseMnemonic = false;
            this.keyRow3Col7.UseVisualStyleBackColor = false;
            this.keyRow3Col7.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col6
            // 
            this.keyRow3Col6.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col6.BackgroundImage = GetDefaultImage();
            this.keyRow3Col6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col6.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col6.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col6.DownBack = GetSecondaryImage();
            this.keyRow3Col6.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col6.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11942), 8.5F);
            this.keyRow3Col6.Location = new System.Drawing.Point(141, 56);
            this.keyRow3Col6.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col6.MouseBack = GetTertiaryImage();
            this.keyRow3Col6.Name = Resources3.StringTable.GetString(11954);
            this.keyRow3Col6.NormlBack = GetDefaultImage();
            this.keyRow3Col6.Radius = 4;
            this.keyRow3Col6.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col6.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col6.TabIndex = 20;
            this.keyRow3Col6.Tag = Resources3.StringTable.GetString(11966);
            this.keyRow3Col6.Text = Resources3.StringTable.GetString(11972);
            this.keyRow3Col6.UseMnemonic = false;
            this.keyRow3Col6.UseVisualStyleBackColor = false;
            this.keyRow3Col6.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col5
            // 
            this.keyRow3Col5.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col5.BackgroundImage = GetDefaultImage();
            this.keyRow3Col5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col5.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col5.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col5.DownBack = GetSecondaryImage();
            this.keyRow3Col5.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col5.Font = new System.Drawing.Font(Resources3.StringTable.GetString(11978), 8.5F);
            this.keyRow3Col5.Location = new System.Drawing.Point(115, 56);
            this.keyRow3Col5.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col5.MouseBack = GetTertiaryImage();
            this.keyRow3Col5.Name = Resources3.StringTable.GetString(11990);
            this.keyRow3Col5.NormlBack = GetDefaultImage();
            this.keyRow3Col5.Radius = 4;
            this.keyRow3Col5.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col5.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col5.TabIndex = 19;
            this.keyRow3Col5.Tag = Resources3.StringTable.GetString(12002);
            this.keyRow3Col5.Text = Resources3.StringTable.GetString(12008);
            this.keyRow3Col5.UseMnemonic = false;
            this.keyRow3Col5.UseVisualStyleBackColor = false;
            this.keyRow3Col5.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col4
            // 
            this.keyRow3Col4.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col4.BackgroundImage = GetDefaultImage();
            this.keyRow3Col4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col4.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col4.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col4.DownBack = GetSecondaryImage();
            this.keyRow3Col4.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col4.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12014), 8.5F);
            this.keyRow3Col4.Location = new System.Drawing.Point(89, 56);
            this.keyRow3Col4.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col4.MouseBack = GetTertiaryImage();
            this.keyRow3Col4.Name = Resources3.StringTable.GetString(12026);
            this.keyRow3Col4.NormlBack = GetDefaultImage();
            this.keyRow3Col4.Radius = 4;
            this.keyRow3Col4.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col4.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col4.TabIndex = 18;
            this.keyRow3Col4.Tag = Resources3.StringTable.GetString(12038);
            this.keyRow3Col4.Text = Resources3.StringTable.GetString(12044);
            this.keyRow3Col4.UseMnemonic = false;
            this.keyRow3Col4.UseVisualStyleBackColor = false;
            this.keyRow3Col4.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col3
            // 
            this.keyRow3Col3.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col3.BackgroundImage = GetDefaultImage();
            this.keyRow3Col3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col3.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col3.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col3.DownBack = GetSecondaryImage();
            this.keyRow3Col3.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col3.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12050), 8.5F);
            this.keyRow3Col3.Location = new System.Drawing.Point(63, 56);
            this.keyRow3Col3.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col3.MouseBack = GetTertiaryImage();
            this.keyRow3Col3.Name = Resources3.StringTable.GetString(12062);
            this.keyRow3Col3.NormlBack = GetDefaultImage();
            this.keyRow3Col3.Radius = 4;
            this.keyRow3Col3.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col3.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col3.TabIndex = 17;
            this.keyRow3Col3.Tag = Resources3.StringTable.GetString(12074);
            this.keyRow3Col3.Text = Resources3.StringTable.GetString(12080);
            this.keyRow3Col3.UseMnemonic = false;
            this.keyRow3Col3.UseVisualStyleBackColor = false;
            this.keyRow3Col3.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col2
            // 
            this.keyRow3Col2.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col2.BackgroundImage = GetDefaultImage();
            this.keyRow3Col2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col2.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col2.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col2.DownBack = GetSecondaryImage();
            this.keyRow3Col2.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col2.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12086), 8.5F);
            this.keyRow3Col2.Location = new System.Drawing.Point(37, 56);
            this.keyRow3Col2.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col2.MouseBack = GetTertiaryImage();
            this.keyRow3Col2.Name = Resources3.StringTable.GetString(12098);
            this.keyRow3Col2.NormlBack = GetDefaultImage();
            this.keyRow3Col2.Radius = 4;
            this.keyRow3Col2.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col2.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col2.TabIndex = 16;
            this.keyRow3Col2.Tag = Resources3.StringTable.GetString(12110);
            this.keyRow3Col2.Text = Resources3.StringTable.GetString(12116);
            this.keyRow3Col2.UseMnemonic = false;
            this.keyRow3Col2.UseVisualStyleBackColor = false;
            this.keyRow3Col2.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow3Col1
            // 
            this.keyRow3Col1.BackColor = System.Drawing.Color.Transparent;
            this.keyRow3Col1.BackgroundImage = GetDefaultImage();
            this.keyRow3Col1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow3Col1.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow3Col1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow3Col1.DownBack = GetSecondaryImage();
            this.keyRow3Col1.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow3Col1.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12122), 8.5F);
            this.keyRow3Col1.Location = new System.Drawing.Point(11, 56);
            this.keyRow3Col1.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow3Col1.MouseBack = GetTertiaryImage();
            this.keyRow3Col1.Name = Resources3.StringTable.GetString(12134);
            this.keyRow3Col1.NormlBack = GetDefaultImage();
            this.keyRow3Col1.Radius = 4;
            this.keyRow3Col1.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow3Col1.Size = new System.Drawing.Size(25, 24);
            this.keyRow3Col1.TabIndex = 15;
            this.keyRow3Col1.Tag = Resources3.StringTable.GetString(12146);
            this.keyRow3Col1.Text = Resources3.StringTable.GetString(12152);
            this.keyRow3Col1.UseMnemonic = false;
            this.keyRow3Col1.UseVisualStyleBackColor = false;
            this.keyRow3Col1.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow1Col11
            // 
            this.keyRow1Col11.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col11.BackgroundImage = GetDefaultImage();
            this.keyRow1Col11.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col11.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col11.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col11.DownBack = GetSecondaryImage();
            this.keyRow1Col11.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col11.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12158), 8.5F);
            this.keyRow1Col11.Location = new System.Drawing.Point(271, 4);
            this.keyRow1Col11.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col11.MouseBack = GetTertiaryImage();
            this.keyRow1Col11.Name = Resources3.StringTable.GetString(12170);
            this.keyRow1Col11.NormlBack = GetDefaultImage();
            this.keyRow1Col11.Radius = 4;
            this.keyRow1Col11.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col11.Size = new System.Drawing.Size(25, 24);
            this.keyRow1Col11.TabIndex = 14;
            this.keyRow1Col11.Tag = Resources3.StringTable.GetString(12182);
            this.keyRow1Col11.Text = Resources3.StringTable.GetString(12192);
            this.keyRow1Col11.UseMnemonic = false;
            this.keyRow1Col11.UseVisualStyleBackColor = false;
            this.keyRow1Col11.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow1Col10
            // 
            this.keyRow1Col10.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col10.BackgroundImage = GetDefaultImage();
            this.keyRow1Col10.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col10.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col10.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col10.DownBack = GetSecondaryImage();
            this.keyRow1Col10.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col10.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12198), 8.5F);
            this.keyRow1Col10.Location = new System.Drawing.Point(245, 4);
            this.keyRow1Col10.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col10.MouseBack = GetTertiaryImage();
            this.keyRow1Col10.Name = Resources3.StringTable.GetString(12210);
            this.keyRow1Col10.NormlBack = GetDefaultImage();
            this.keyRow1Col10.Radius = 4;
            this.keyRow1Col10.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col10.Size = new System.Drawing.Size(25, 24);
            this.keyRow1Col10.TabIndex = 13;
            this.keyRow1Col10.Tag = Resources3.StringTable.GetString(12222);
            this.keyRow1Col10.Text = Resources3.StringTable.GetString(12232);
            this.keyRow1Col10.UseMnemonic = false;
            this.keyRow1Col10.UseVisualStyleBackColor = false;
            this.keyRow1Col10.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow1Col9
            // 
            this.keyRow1Col9.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col9.BackgroundImage = GetDefaultImage();
            this.keyRow1Col9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col9.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col9.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col9.DownBack = GetSecondaryImage();
            this.keyRow1Col9.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col9.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12238), 8.5F);
            this.keyRow1Col9.Location = new System.Drawing.Point(219, 4);
            this.keyRow1Col9.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col9.MouseBack = GetTertiaryImage();
            this.keyRow1Col9.Name = Resources3.StringTable.GetString(12250);
            this.keyRow1Col9.NormlBack = GetDefaultImage();
            this.keyRow1Col9.Radius = 4;
            this.keyRow1Col9.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col9.Size = new System.Drawing.Size(25, 24);
            this.keyRow1Col9.TabIndex = 12;
            this.keyRow1Col9.Tag = Resources3.StringTable.GetString(12262);
            this.keyRow1Col9.Text = Resources3.StringTable.GetString(12272);
            this.keyRow1Col9.UseMnemonic = false;
            this.keyRow1Col9.UseVisualStyleBackColor = false;
            this.keyRow1Col9.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow1Col8
            // 
            this.keyRow1Col8.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col8.BackgroundImage = GetDefaultImage();
            this.keyRow1Col8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col8.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col8.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col8.DownBack = GetSecondaryImage();
            this.keyRow1Col8.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col8.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12278), 8.5F);
            this.keyRow1Col8.Location = new System.Drawing.Point(193, 4);
            this.keyRow1Col8.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col8.MouseBack = GetTertiaryImage();
            this.keyRow1Col8.Name = Resources3.StringTable.GetString(12290);
            this.keyRow1Col8.NormlBack = GetDefaultImage();
            this.keyRow1Col8.Radius = 4;
            this.keyRow1Col8.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col8.Size = new System.Drawing.Size(25, 24);
            this.keyRow1Col8.TabIndex = 11;
            this.keyRow1Col8.Tag = Resources3.StringTable.GetString(12302);
            this.keyRow1Col8.Text = Resources3.StringTable.GetString(12312);
            this.keyRow1Col8.UseMnemonic = false;
            this.keyRow1Col8.UseVisualStyleBackColor = false;
            this.keyRow1Col8.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow1Col7
            // 
            this.keyRow1Col7.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col7.BackgroundImage = GetDefaultImage();
            this.keyRow1Col7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col7.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col7.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col7.DownBack = GetSecondaryImage();
            this.keyRow1Col7.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col7.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12318), 8.5F);
            this.keyRow1Col7.Location = new System.Drawing.Point(167, 4);
            this.keyRow1Col7.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col7.MouseBack = GetTertiaryImage();
            this.keyRow1Col7.Name = Resources3.StringTable.GetString(12330);
            this.keyRow1Col7.NormlBack = GetDefaultImage();
            this.keyRow1Col7.Radius = 4;
            this.keyRow1Col7.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col7.Size = new System.Drawing.Size(25, 24);
            this.keyRow1Col7.TabIndex = 10;
            this.keyRow1Col7.Tag = Resources3.StringTable.GetString(12342);
            this.keyRow1Col7.Text = Resources3.StringTable.GetString(12352);
            this.keyRow1Col7.UseMnemonic = false;
            this.keyRow1Col7.UseVisualStyleBackColor = false;
            this.keyRow1Col7.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow1Col6
            // 
            this.keyRow1Col6.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col6.BackgroundImage = GetDefaultImage();
            this.keyRow1Col6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col6.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col6.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col6.DownBack = GetSecondaryImage();
            this.keyRow1Col6.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col6.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12358), 8.5F);
            this.keyRow1Col6.Location = new System.Drawing.Point(141, 4);
            this.keyRow1Col6.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col6.MouseBack = GetTertiaryImage();
            this.keyRow1Col6.Name = Resources3.StringTable.GetString(12370);
            this.keyRow1Col6.NormlBack = GetDefaultImage();
            this.keyRow1Col6.Radius = 4;
            this.keyRow1Col6.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col6.Size = new System.Drawing.Size(25, 24);
            this.keyRow1Col6.TabIndex = 9;
            this.keyRow1Col6.Tag = Resources3.StringTable.GetString(12382);
            this.keyRow1Col6.Text = Resources3.StringTable.GetString(12392);
            this.keyRow1Col6.UseMnemonic = false;
            this.keyRow1Col6.UseVisualStyleBackColor = false;
            this.keyRow1Col6.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow1Col5
            // 
            this.keyRow1Col5.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col5.BackgroundImage = GetDefaultImage();
            this.keyRow1Col5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col5.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col5.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col5.DownBack = GetSecondaryImage();
            this.keyRow1Col5.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col5.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12398), 8.5F);
            this.keyRow1Col5.Location = new System.Drawing.Point(115, 4);
            this.keyRow1Col5.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col5.MouseBack = GetTertiaryImage();
            this.keyRow1Col5.Name = Resources3.StringTable.GetString(12410);
            this.keyRow1Col5.NormlBack = GetDefaultImage();
            this.keyRow1Col5.Radius = 4;
            this.keyRow1Col5.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col5.Size = new System.Drawing.Size(25, 24);
            this.keyRow1Col5.TabIndex = 8;
            this.keyRow1Col5.Tag = Resources3.StringTable.GetString(12424);
            this.keyRow1Col5.Text = Resources3.StringTable.GetString(12434);
            this.keyRow1Col5.UseMnemonic = false;
            this.keyRow1Col5.UseVisualStyleBackColor = false;
            this.keyRow1Col5.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow1Col4
            // 
            this.keyRow1Col4.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col4.BackgroundImage = GetDefaultImage();
            this.keyRow1Col4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col4.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col4.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col4.DownBack = GetSecondaryImage();
            this.keyRow1Col4.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col4.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12440), 8.5F);
            this.keyRow1Col4.Location = new System.Drawing.Point(89, 4);
            this.keyRow1Col4.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col4.MouseBack = GetTertiaryImage();
            this.keyRow1Col4.Name = Resources3.StringTable.GetString(12452);
            this.keyRow1Col4.NormlBack = GetDefaultImage();
            this.keyRow1Col4.Radius = 4;
            this.keyRow1Col4.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col4.Size = new System.Drawing.Size(25, 24);
            this.keyRow1Col4.TabIndex = 7;
            this.keyRow1Col4.Tag = Resources3.StringTable.GetString(12464);
            this.keyRow1Col4.Text = Resources3.StringTable.GetString(12474);
            this.keyRow1Col4.UseMnemonic = false;
            this.keyRow1Col4.UseVisualStyleBackColor = false;
            this.keyRow1Col4.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow1Col3
            // 
            this.keyRow1Col3.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col3.BackgroundImage = GetDefaultImage();
            this.keyRow1Col3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col3.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col3.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col3.DownBack = GetSecondaryImage();
            this.keyRow1Col3.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col3.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12480), 8.5F);
            this.keyRow1Col3.Location = new System.Drawing.Point(63, 4);
            this.keyRow1Col3.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col3.MouseBack = GetTertiaryImage();
            this.keyRow1Col3.Name = Resources3.StringTable.GetString(12492);
            this.keyRow1Col3.NormlBack = GetDefaultImage();
            this.keyRow1Col3.Radius = 4;
            this.keyRow1Col3.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col3.Size = new System.Drawing.Size(25, 24);
            this.keyRow1Col3.TabIndex = 6;
            this.keyRow1Col3.Tag = Resources3.StringTable.GetString(12504);
            this.keyRow1Col3.Text = Resources3.StringTable.GetString(12514);
            this.keyRow1Col3.UseMnemonic = false;
            this.keyRow1Col3.UseVisualStyleBackColor = false;
            this.keyRow1Col3.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow1Col2
            // 
            this.keyRow1Col2.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col2.BackgroundImage = GetDefaultImage();
            this.keyRow1Col2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col2.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col2.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col2.DownBack = GetSecondaryImage();
            this.keyRow1Col2.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col2.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12520), 8.5F);
            this.keyRow1Col2.Location = new System.Drawing.Point(37, 4);
            this.keyRow1Col2.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col2.MouseBack = GetTertiaryImage();
            this.keyRow1Col2.Name = Resources3.StringTable.GetString(12532);
            this.keyRow1Col2.NormlBack = GetDefaultImage();
            this.keyRow1Col2.Radius = 4;
            this.keyRow1Col2.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col2.Size = new System.Drawing.Size(25, 24);
            this.keyRow1Col2.TabIndex = 5;
            this.keyRow1Col2.Tag = Resources3.StringTable.GetString(12544);
            this.keyRow1Col2.Text = Resources3.StringTable.GetString(12554);
            this.keyRow1Col2.UseMnemonic = false;
            this.keyRow1Col2.UseVisualStyleBackColor = false;
            this.keyRow1Col2.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow1Col1
            // 
            this.keyRow1Col1.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col1.BackgroundImage = GetDefaultImage();
            this.keyRow1Col1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col1.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col1.DownBack = GetSecondaryImage();
            this.keyRow1Col1.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col1.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12560), 8.5F);
            this.keyRow1Col1.Location = new System.Drawing.Point(11, 4);
            this.keyRow1Col1.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col1.MouseBack = GetTertiaryImage();
            this.keyRow1Col1.Name = Resources3.StringTable.GetString(12572);
            this.keyRow1Col1.NormlBack = GetDefaultImage();
            this.keyRow1Col1.Radius = 4;
            this.keyRow1Col1.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col1.Size = new System.Drawing.Size(25, 24);
            this.keyRow1Col1.TabIndex = 4;
            this.keyRow1Col1.Tag = Resources3.StringTable.GetString(12584);
            this.keyRow1Col1.Text = Resources3.StringTable.GetString(12594);
            this.keyRow1Col1.UseMnemonic = false;
            this.keyRow1Col1.UseVisualStyleBackColor = false;
            this.keyRow1Col1.Click += new System.EventHandler(this.key_Click);
            // 
            // keyRow2Col1
            // 
            this.keyRow2Col1.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col1.BackgroundImage = GetDefaultImage();
            this.keyRow2Col1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col1.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col1.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col1.DownBack = GetSecondaryImage();
            this.keyRow2Col1.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col1.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12600), 8.5F);
            this.keyRow2Col1.Location = new System.Drawing.Point(3, 30);
            this.keyRow2Col1.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col1.MouseBack = GetTertiaryImage();
            this.keyRow2Col1.Name = Resources3.StringTable.GetString(12612);
            this.keyRow2Col1.NormlBack = GetDefaultImage();
            this.keyRow2Col1.Palace = true;
            this.keyRow2Col1.Radius = 4;
            this.keyRow2Col1.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col1.Size = new System.Drawing.Size(40, 24);
            this.keyRow2Col1.TabIndex = 3;
            this.keyRow2Col1.Tag = Resources3.StringTable.GetString(12632);
            this.keyRow2Col1.Text = Resources3.StringTable.GetString(12638);
            this.keyRow2Col1.UseMnemonic = false;
            this.keyRow2Col1.UseVisualStyleBackColor = false;
            this.keyRow2Col1.Click += new System.EventHandler(this.keyRow2Col1_Click);
            // 
            // keyRow2Col12
            // 
            this.keyRow2Col12.BackColor = System.Drawing.Color.Transparent;
            this.keyRow2Col12.BackgroundImage = GetDefaultImage();
            this.keyRow2Col12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow2Col12.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow2Col12.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow2Col12.DownBack = GetSecondaryImage();
            this.keyRow2Col12.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow2Col12.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12652), 8.5F);
            this.keyRow2Col12.Location = new System.Drawing.Point(293, 30);
            this.keyRow2Col12.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow2Col12.MouseBack = GetTertiaryImage();
            this.keyRow2Col12.Name = Resources3.StringTable.GetString(12664);
            this.keyRow2Col12.NormlBack = GetDefaultImage();
            this.keyRow2Col12.Palace = true;
            this.keyRow2Col12.Radius = 4;
            this.keyRow2Col12.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow2Col12.Size = new System.Drawing.Size(64, 24);
            this.keyRow2Col12.TabIndex = 1;
            this.keyRow2Col12.Tag = Resources3.StringTable.GetString(12690);
            this.keyRow2Col12.Text = Resources3.StringTable.GetString(12696);
            this.keyRow2Col12.UseMnemonic = false;
            this.keyRow2Col12.UseVisualStyleBackColor = false;
            this.keyRow2Col12.Click += new System.EventHandler(this.keyRow2Col12_Click);
            // 
            // keyRow1Col12
            // 
            this.keyRow1Col12.BackColor = System.Drawing.Color.Transparent;
            this.keyRow1Col12.BackgroundImage = GetDefaultImage();
            this.keyRow1Col12.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.keyRow1Col12.BackRectangle = new System.Drawing.Rectangle(4, 4, 4, 4);
            this.keyRow1Col12.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.keyRow1Col12.DownBack = GetSecondaryImage();
            this.keyRow1Col12.DrawType = CCWin.SkinClass.DrawStyle.Img;
            this.keyRow1Col12.Font = new System.Drawing.Font(Resources3.StringTable.GetString(12718), 8.5F);
            this.keyRow1Col12.Location = new System.Drawing.Point(297, 4);
            this.keyRow1Col12.Margin = new System.Windows.Forms.Padding(0);
            this.keyRow1Col12.MouseBack = GetTertiaryImage();
            this.keyRow1Col12.Name = Resources3.StringTable.GetString(12730);
            this.keyRow1Col12.NormlBack = GetDefaultImage();
            this.keyRow1Col12.Palace = true;
            this.keyRow1Col12.Radius = 4;
            this.keyRow1Col12.RoundStyle = CCWin.SkinClass.RoundStyle.All;
            this.keyRow1Col12.Size = new System.Drawing.Size(45, 24);
            this.keyRow1Col12.TabIndex = 0;
            this.keyRow1Col12.Tag = Resources3.StringTable.GetString(12750);
            this.keyRow1Col12.Text = Resources3.StringTable.GetString(12756);
            this.keyRow1Col12.UseMnemonic = false;
            this.keyRow1Col12.UseVisualStyleBackColor = false;
            this.keyRow1Col12.Click += new System.EventHandler(this.keyRow1Col12_Click);
            // 
            // PassKey
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(Resources3.StringTable.GetString(12762))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(360, 110);
            this.ControlBox = false;
            this.Controls.Add(this.keyRow2Col11);
            this.Controls.Add(this.keyRow2Col10);
            this.Controls.Add(this.keyRow2Col9);
            this.Controls.Add(this.keyRow2Col8);
            this.Controls.Add(this.keyRow2Col7);
            this.Controls.Add(this.keyRow2Col6);
            this.Controls.Add(this.keyRow2Col5);
            this.Controls.Add(this.keyRow2Col4);
            this.Controls.Add(this.keyRow2Col3);
            this.Controls.Add(this.keyRow2Col2);
            this.Controls.Add(this.keyRow4Col13);
            this.Controls.Add(this.keyRow4Col12);
            this.Controls.Add(this.keyRow4Col11);
            this.Controls.Add(this.keyRow4Col10);
            this.Controls.Add(this.keyRow4Col9);
            this.Controls.Add(this.keyRow4Col8);
            this.Controls.Add(this.keyRow4Col7);
            this.Controls.Add(this.keyRow4Col6);
            this.Controls.Add(this.keyRow4Col5);
            this.Controls.Add(this.keyRow4Col4);
            this.Controls.Add(this.keyRow4Col3);
            this.Controls.Add(this.keyRow4Col2);
            this.Controls.Add(this.keyRow4Col1);
            this.Controls.Add(this.keyRow3Col13);
            this.Controls.Add(this.keyRow3Col12);
            this.Controls.Add(this.keyRow3Col11);
            this.Controls.Add(this.keyRow3Col10);
            this.Controls.Add(this.keyRow3Col9);
            this.Controls.Add(this.keyRow3Col8);
            this.Controls.Add(this.keyRow3Col7);
            this.Controls.Add(this.keyRow3Col6);
            this.Controls.Add(this.keyRow3Col5);
            this.Controls.Add(this.keyRow3Col4);
            this.Controls.Add(this.keyRow3Col3);
            this.Controls.Add(this.keyRow3Col2);
            this.Controls.Add(this.keyRow3Col1);
            this.Controls.Add(this.keyRow1Col11);
            this.Controls.Add(this.keyRow1Col10);
            this.Controls.Add(this.keyRow1Col9);
            this.Controls.Add(this.keyRow1Col8);
            this.Controls.Add(this.keyRow1Col7);
            this.Controls.Add(this.keyRow1Col6);
            this.Controls.Add(this.keyRow1Col5);
            this.Controls.Add(this.keyRow1Col4);
            this.Controls.Add(this.keyRow1Col3);
            this.Controls.Add(this.keyRow1Col2);
            this.Controls.Add(this.keyRow1Col1);
            this.Controls.Add(this.keyRow2Col1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.keyRow2Col12);
            this.Controls.Add(this.keyRow1Col12);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Resources3.StringTable.GetString(12808);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = Resources3.StringTable.GetString(12826);
            this.TopMost = true;
            this.Deactivate += new System.EventHandler(this.PassKey_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PassKey_FormClosing);
            this.Load += new System.EventHandler(this.PassKey_Load);
            this.ResumeLayout(false);

        }
    }
}
