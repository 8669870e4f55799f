using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace WelsaTor.Tests.Program
{
    [Collection("WinForms")]
    public class MainFrTests
    {
        [Fact]
        public void OpensWithItsNumberList()
        {
            Ui.UseShippedData();
            MainFr main = new MainFr();
            try
            {
                main.Show();
                ListBox list = Ui.Get<ListBox>(main, "numberList");
                Assert.True(list.Visible);
                Assert.Empty(main.PhoneNums);
                Assert.Same(main, AppConfig.AppState.Main);
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void WindowsTakeTheMainWindowsLookAsTheyLoad()
        {
            Ui.UseShippedData();
            MainFr main = new MainFr();
            try
            {
                main.BackColor = Color.SteelBlue;
                main.TitleColor = Color.Gold;
                main.Show();
                var seen = Ui.Answering(() => Ui.Click(main, "configButton"), form =>
                {
                    Assert.Equal(Color.SteelBlue, form.BackColor);
                    Assert.Equal(Color.Gold, ((ConfigFr)form).TitleColor);
                });
                Assert.Equal(new[] { "ConfigFr" }, seen);
            }
            finally
            {
                Ui.CloseAll();
            }
        }
    }
}
