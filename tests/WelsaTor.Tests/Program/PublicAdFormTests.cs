using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using CCWin.SkinControl;
using Xunit;

namespace WelsaTor.Tests.Program
{
    [Collection("WinForms")]
    public class PublicAdFormTests
    {
        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static void Fill(PublicAdForm form, string iden, string message)
        {
            Ui.Get<SkinWaterTextBox>(form, "txtiden").Text = iden;
            Ui.Get<SkinWaterTextBox>(form, "txtmessage").Text = message;
        }

        [Fact]
        public void FeedbackIsPostedToTheServerAndAcknowledged()
        {
            int port = FreePort();
            FeedbackServer.FeedbackServer server = new FeedbackServer.FeedbackServer("http://127.0.0.1:" + port + "/");
            server.Start();
            AppConfig.AppState.FeedbackUrl = "http://127.0.0.1:" + port + "/rx/InsertMes.ashx";
            MainFr main = new MainFr();
            try
            {
                main.Show();
                var seen = Ui.Answering(() => Ui.Click(main, "feedbackButton"), form =>
                {
                    if (!(form is PublicAdForm feedback)) return;
                    Fill(feedback, "13800000111", "导入时号码包为空");
                    Ui.Click(feedback, "onSub");
                    Assert.False(feedback.Visible);
                });
                Assert.Equal(2, seen.Count);
                Assert.StartsWith("操作提示|您的反馈信息已成功提交到我们的服务平台", seen[1]);
                Assert.Equal(new[] { new KeyValuePair<string, string>("13800000111", "导入时号码包为空") }, server.Messages);
            }
            finally
            {
                Ui.CloseAll();
                server.Stop();
            }
        }

        [Fact]
        public void EmptyAndOverLongFeedbackAndAFailedPostAreRefused()
        {
            AppConfig.AppState.FeedbackUrl = "http://127.0.0.1:" + FreePort() + "/rx/InsertMes.ashx";
            PublicAdForm feedback = new PublicAdForm();
            try
            {
                var seen = Ui.Answering(() => feedback.ShowDialog(), form =>
                {
                    if (form != feedback) return;
                    Fill(feedback, "13800000111", "\\\\");
                    Ui.Click(feedback, "onSub");
                    Fill(feedback, "13800000111", new string('长', 301));
                    Ui.Click(feedback, "onSub");
                    Fill(feedback, "13800000111", "无人接收");
                    Ui.Click(feedback, "onSub");
                    Assert.True(feedback.Visible);
                });
                Assert.Equal(new[] { "PublicAdForm", "温馨提示|您输入的的客服信息为空，请重新检查后填写?", "操作提示|您反馈的信息过长", "操作提示|您反馈的信息提交失败，请重新填写?" }, seen);
            }
            finally
            {
                Ui.CloseAll();
            }
        }
    }
}
