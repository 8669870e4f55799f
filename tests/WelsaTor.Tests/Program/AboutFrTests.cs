using System.Windows.Forms;
using App.Licensing;
using CCWin.SkinControl;
using Xunit;

namespace WelsaTor.Tests.Program
{
    [Collection("WinForms")]
    public class AboutFrTests
    {
        [Fact]
        public void ShowsNameAndVersionAndRefusesAWrongRegistrationCode()
        {
            Ui.UseShippedData();
            MainFr main = new MainFr();
            try
            {
                main.Show();
                var seen = Ui.Answering(() => Ui.Click(main, "aboutButton"), form =>
                {
                    if (form is AboutFr about)
                    {
                        Assert.Equal("WelsaTor" + main.ProductVersion, Ui.Get<Label>(about, "label3").Text);
                        Ui.Click(about, "thereg");
                    }
                    if (form is RegFr reg)
                    {
                        Ui.Get<SkinWaterTextBox>(reg, "codeTextBox").Text = "123456";
                        Ui.Click(reg, "regButton");
                        Assert.True(reg.Visible);
                    }
                });
                Assert.Equal(new[] { "AboutFr", "RegFr", "注册|注册码不正确，请检查后重新输入。" }, seen);
                Assert.False(Session2.Current2.RegFl);
                Assert.False(new RegistryLicense().IsRegistered());
            }
            finally
            {
                Ui.CloseAll();
            }
        }
    }
}
