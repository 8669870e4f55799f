using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace WelsaTor
{

    /// <summary>
    /// Support form that posts an identifier and a problem description to the support server and
    /// reports whether it was accepted.
    /// </summary>
    public class PublicAdForm : CCWin.CCSkinMain
    {
        private System.ComponentModel.IContainer components = null;
        private CCWin.SkinControl.SkinLabel skinLabel1;
        private CCWin.SkinControl.SkinLabel skinLabel2;
        private CCWin.SkinControl.SkinWaterTextBox txtiden;
        private CCWin.SkinControl.SkinWaterTextBox txtmessage;
        private CCWin.SkinControl.SkinButton onSub;
        private CCWin.SkinControl.SkinButton onCancel;

        public PublicAdForm()
        {
            this.InitializeComponent();
        }

        private void PubAdForm_Load(object sender, EventArgs e)
        {
            AppConfig.AppState.ApplySkin((Form) this);
        }

        private void onSub_Click(object sender, EventArgs e)
        {
            string identifier = this.txtiden.Text.Replace("Application.StartupPath + \"\\日志记录\\", "");
            string message = this.txtmessage.Text.Replace("\\", "");
            // Emptiness is checked after the replacements, so a description made only of
            // backslashes counts as empty.
            if (identifier == "" || message == "")
            {
                MessageBox.Show("您输入的的客服信息为空，请重新检查后填写?", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (message.Length > 300)
            {
                MessageBox.Show("您反馈的信息过长", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {

                try
                {
                    IDictionary<string, string> parameters = new Dictionary<string, string>();
                    parameters.Add("Iden", this.txtiden.Text);
                    parameters.Add("Mesage", this.txtmessage.Text);
                    // Fields are posted in the system default code page, and the reply is read in
                    // that same encoding so both sides agree.
                    HttpWebResponse httpWebResponse = HttpWebResponseUtility.CreatePostHttpResponse(AppConfig.AppState.FeedbackUrl, parameters, new int?(), null, Encoding.Default, null);
                    StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.Default);
                    string reply = streamReader.ReadToEnd();
                    streamReader.Close();
                    httpWebResponse.Close();
                    // Only the exact reply body "0" means success. Any other body, including an
                    // empty one, is shown as a failure and the form stays open.
                    if (reply == "0")
                    {
                        MessageBox.Show("您的反馈信息已成功提交到我们的服务平台:" + Environment.NewLine + " 1、若您赶时间，可以加QQ:10000000/微信:SupportDemo，把发生故障时的画面发给我们快速解决;" + Environment.NewLine + " 2、或者20分钟后重新登录软件。客服正在解决中，回头给您送个神秘大礼表示感谢?", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("您反馈的信息提交失败，请重新填写?", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                catch
                {
                    MessageBox.Show("您反馈的信息提交失败，请重新填写?", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        } //Dispose

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublicAdForm));
            this.skinLabel1 = new CCWin.SkinControl.SkinLabel();
            this.skinLabel2 = new CCWin.SkinControl.SkinLabel();
            this.txtiden = new CCWin.SkinControl.SkinWaterTextBox();
            this.txtmessage = new CCWin.SkinControl.SkinWaterTextBox();
            this.onSub = new CCWin.SkinControl.SkinButton();
            this.onCancel = new CCWin.SkinControl.SkinButton();
            this.SuspendLayout();
            // 
            // skinLabel1
            // 
            this.skinLabel1.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel1.BorderColor = System.Drawing.Color.White;
            this.skinLabel1.Font = new System.Drawing.Font("微软雅黑",9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel1.ForeColor = System.Drawing.Color.White;
            this.skinLabel1.Location = new System.Drawing.Point(7, 45);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new System.Drawing.Size(68, 17);
            this.skinLabel1.TabIndex = 0;
            this.skinLabel1.Text = "您的标识：";
            // 
            // skinLabel2
            // 
            this.skinLabel2.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑",9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.ForeColor = System.Drawing.Color.White;
            this.skinLabel2.Location = new System.Drawing.Point(7, 82);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(68, 17);
            this.skinLabel2.TabIndex = 1;
            this.skinLabel2.Text = "您的描述：";
            // 
            // txtiden
            // 
            this.txtiden.Location = new System.Drawing.Point(72, 45);
            this.txtiden.Name = "txtiden";
            this.txtiden.Size = new System.Drawing.Size(302, 21);
            this.txtiden.TabIndex = 2;
            this.txtiden.WaterColor = System.Drawing.Color.FromArgb(127,127,127);
            this.txtiden.WaterText = "手机号+QQ+微信等您的标识";
            // 
            // txtmessage
            // 
            this.txtmessage.Location = new System.Drawing.Point(72, 82);
            this.txtmessage.Multiline = true;
            this.txtmessage.Name = "txtmessage";
            this.txtmessage.Size = new System.Drawing.Size(302, 136);
            this.txtmessage.TabIndex = 3;
            this.txtmessage.WaterColor = System.Drawing.Color.FromArgb(127,127,127);
            this.txtmessage.WaterText = "您遭遇的问题描述或者您建议的功能，使用过程中遇到什么问题或者建议的功能，需要新增哪些功能";
            // 
            // onSub
            // 
            this.onSub.BackColor = System.Drawing.Color.Transparent;
            this.onSub.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.onSub.DownBack = null;
            this.onSub.Location = new System.Drawing.Point(106, 235);
            this.onSub.MouseBack = null;
            this.onSub.Name = "onSub";
            this.onSub.NormlBack = null;
            this.onSub.Size = new System.Drawing.Size(75, 23);
            this.onSub.TabIndex = 4;
            this.onSub.Text = "提交";
            this.onSub.UseVisualStyleBackColor = true;
            this.onSub.Click += new System.EventHandler(this.onSub_Click);
            // 
            // onCancel
            // 
            this.onCancel.BackColor = System.Drawing.Color.Transparent;
            this.onCancel.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.onCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.onCancel.DownBack = null;
            this.onCancel.Location = new System.Drawing.Point(240, 235);
            this.onCancel.MouseBack = null;
            this.onCancel.Name = "onCancel";
            this.onCancel.NormlBack = null;
            this.onCancel.Size = new System.Drawing.Size(75, 23);
            this.onCancel.TabIndex = 5;
            this.onCancel.Text = "取消";
            this.onCancel.UseVisualStyleBackColor = true;
            // 
            // PubAdForm
            // 
            this.AcceptButton = this.onSub;
            this.CancelButton = this.onCancel;
            this.ClientSize = new System.Drawing.Size(416, 265);
            this.Controls.Add(this.onCancel);
            this.Controls.Add(this.onSub);
            this.Controls.Add(this.txtmessage);
            this.Controls.Add(this.txtiden);
            this.Controls.Add(this.skinLabel2);
            this.Controls.Add(this.skinLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "PubAdForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "联系客服说明";
            this.Load += new System.EventHandler(this.PubAdForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
