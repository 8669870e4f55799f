using System.Linq;
using System.Windows.Forms;
using App.Storage;
using CCWin.SkinControl;
using Xunit;

namespace WelsaTor.Tests.Program
{
    /// <summary>
    /// The rules window and RegexAddFr. Their messages are hidden strings, which hand back their
    /// keys: each refusal is told apart by its key.
    /// </summary>
    [Collection("WinForms")]
    public class RulesTests
    {
        private static void Fill(RegexAddFr add, string name, string pattern, string sample)
        {
            Ui.Get<SkinWaterTextBox>(add, "nameTextBox").Text = name;
            Ui.Get<SkinWaterTextBox>(add, "patternTextBox").Text = pattern;
            Ui.Get<SkinWaterTextBox>(add, "sampleTextBox").Text = sample;
        }

        [Fact]
        public void ARuleIsTestedSavedAndShownInTheRulesWindow()
        {
            Ui.UseShippedData();
            new XmlSettingsStore(Session2.Current2.RegexStorePath).AddEntry("手机", @"^1\d{10}$", true, "十一位");
            MainFr main = new MainFr();
            try
            {
                main.Show();
                var seen = Ui.Answering(() => Ui.Click(main, "configButton"), form =>
                {
                    if (form is ConfigFr config)
                    {
                        TreeView tree = Ui.Get<TreeView>(config, "ruleTree");
                        Assert.Equal("手机", tree.Nodes[0].Text);
                        Assert.True(tree.Nodes[0].Checked);
                        Assert.Equal(new[] { @"^1\d{10}$", "十一位" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text));
                        Ui.Click(config, "addButton");
                        Assert.Equal(new[] { "手机", "尾号8" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
                    }
                    if (form is RegexAddFr add)
                    {
                        Fill(add, "尾号8", "8$", "15000000008");
                        Ui.Click(add, "testButton");
                        Ui.Get<SkinWaterTextBox>(add, "sampleTextBox").Text = "15000000001";
                        Ui.Click(add, "testButton");
                        Ui.Click(add, "saveButton");
                        Assert.False(add.Visible);
                    }
                });
                Assert.Equal(new[] { "ConfigFr", "RegexAddFr", "7816|7786", "7856|7824", "8032|8018" }, seen);
                Assert.Equal(new[] { "手机", "尾号8" }, new XmlSettingsStore(Session2.Current2.RegexStorePath).GetEntries().Rows.Cast<System.Data.DataRow>().Select(row => (string)row[0]));
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void EmptyInvalidAndDuplicateRulesAreRefused()
        {
            Ui.UseShippedData();
            new XmlSettingsStore(Session2.Current2.RegexStorePath).AddEntry("手机", @"^1\d{10}$", true, "");
            ConfigFr config = new ConfigFr();
            try
            {
                config.Show();
                var seen = Ui.Answering(() => new RegexAddFr().ShowDialog(config), form =>
                {
                    if (!(form is RegexAddFr add)) return;
                    Ui.Click(add, "testButton");
                    Fill(add, "", "", "138");
                    Ui.Click(add, "testButton");
                    Ui.Click(add, "saveButton");
                    Fill(add, "新规则", "", "138");
                    Ui.Click(add, "saveButton");
                    Fill(add, "新规则", "(", "138");
                    Ui.Click(add, "saveButton");
                    Fill(add, "手机", "^138", "138");
                    Ui.Click(add, "saveButton");
                    Assert.True(add.Visible);
                });
                Assert.Equal(new[] { "RegexAddFr", "7746|7724", "7778|7754", "7928|7864", "7960|7936", "8010|7978", "8076|8040" }, seen);
                Assert.Equal(1, new XmlSettingsStore(Session2.Current2.RegexStorePath).GetEntries().Rows.Count);
            }
            finally
            {
                Ui.CloseAll();
            }
        }
    }
}
