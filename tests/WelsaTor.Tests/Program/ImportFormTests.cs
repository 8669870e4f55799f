using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CCWin.SkinControl;
using Xunit;

namespace WelsaTor.Tests.Program
{
    [Collection("WinForms")]
    public class ImportFormTests
    {
        private static string[] Texts(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
        }

        private static void PutAll(ImportForm import)
        {
            foreach (ListViewItem item in Ui.Get<ListView>(import, "numberList").Items) item.Checked = true;
            Ui.Click(import, "addButton");
        }

        [Fact]
        public void NumbersOfAFolderGoToTheMainWindow()
        {
            Ui.UseShippedData();
            MainFr main = new MainFr();
            try
            {
                main.Show();
                Ui.Answering(() => Ui.Click(main, "importButton"), form =>
                {
                    if (!(form is ImportForm import)) return;
                    TreeView tree = Ui.Get<TreeView>(import, "folderTree");
                    Assert.Equal(new[] { "靓号", "普通号" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text));
                    Assert.Equal(new[] { "AAA", "ABAB" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text));

                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    ListView numbers = Ui.Get<ListView>(import, "numberList");
                    Assert.Equal(new[] { "13900000222", "13800000111" }, Texts(numbers));
                    PutAll(import);

                    Ui.Get<ToolStripComboBox>(import, "statusCombo").SelectedIndex = 1;
                    Assert.Equal(new[] { "13700000333" }, Texts(numbers));
                    Assert.Equal(1, numbers.Items[0].ImageIndex);
                    PutAll(import);

                    Assert.Equal(new[] { "13900000222", "13800000111", "13700000333" }, Texts(Ui.Get<ListView>(import, "boundList")));
                    Assert.Equal("合计3个号码，折合30000个扩充", Ui.Get<SkinLabel>(import, "totalLabel").Text);
                    Ui.Click(import, "okButton");
                });
                Assert.Equal(new[] { "13900000222", "13800000111", "13700000333" }, main.PhoneNums);
                Assert.Equal(3, Ui.Get<ListBox>(main, "numberList").Items.Count);
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void AnEmptyListAndMoreThan200AreRefused()
        {
            Ui.UseShippedData();
            MainFr main = new MainFr();
            try
            {
                main.Show();
                var seen = Ui.Answering(() => Ui.Click(main, "importButton"), form =>
                {
                    if (!(form is ImportForm import)) return;
                    Ui.Click(import, "okButton");
                    Assert.True(import.Visible);

                    TreeView tree = Ui.Get<TreeView>(import, "folderTree");
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    for (int i = 0; i < 101; i++) PutAll(import);
                    SkinLabel total = Ui.Get<SkinLabel>(import, "totalLabel");
                    Assert.Equal("合计202个号码，折合2020000个扩充", total.Text);
                    Assert.Equal(Color.Red, total.ForeColor);
                    Ui.Click(import, "okButton");
                    Assert.True(import.Visible);
                    Assert.Empty(import.Results);
                });
                Assert.Equal(new[] { "ImportForm", "提示|绑定的列表为空，请放入号码", "提示|一次最多只能绑定200个靓号，\n如果您需要绑定更多的号码，请使用左侧的号码系统去绑定。" }, seen);
                Assert.Empty(main.PhoneNums);
            }
            finally
            {
                Ui.CloseAll();
            }
        }
    }
}
