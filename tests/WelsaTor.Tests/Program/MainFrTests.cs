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
    }
}
