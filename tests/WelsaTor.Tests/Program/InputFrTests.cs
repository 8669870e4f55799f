using CCWin.SkinControl;
using Xunit;

namespace WelsaTor.Tests.Program
{
    [Collection("WinForms")]
    public class InputFrTests
    {
        /// <summary>
        /// The entry's pattern is a hidden string, which hands back its key "RangePat1": an entry
        /// is accepted when it holds that key and refused otherwise, with the hidden message.
        /// </summary>
        [Fact]
        public void AnEntryIsCheckedAgainstItsPatternAndHandedBack()
        {
            Ui.UseShippedData();
            MainFr main = new MainFr();
            try
            {
                main.Show();
                var seen = Ui.Answering(() => Ui.Click(main, "inputButton"), form =>
                {
                    if (!(form is InputFr input)) return;
                    SkinWaterTextBox entry = Ui.Get<SkinWaterTextBox>(input, "skinWaterTextBox1");
                    entry.Text = "13800000111";
                    Ui.Click(input, "skinButton1");
                    Assert.True(input.Visible);
                    Assert.Equal("", input.InputTxt);
                    entry.Text = "RangePat1";
                    Ui.Click(input, "skinButton1");
                });
                Assert.Equal(new[] { "InputFr", "InputMsg2|InputMsg1" }, seen);
                Assert.Equal(new[] { "RangePat1" }, main.PhoneNums);
            }
            finally
            {
                Ui.CloseAll();
            }
        }
    }
}
