using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WelsaTor.Tests.Program
{
    [Collection("WinForms")]
    public class PhoneLocationFormTests
    {
        /// <summary>
        /// The lookup's SQL is a hidden string, which hands back its key "LocNumsSql": SQLite
        /// refuses it on the worker thread, and the unhandled exception ends the process, so the
        /// job runs in a process of its own.
        /// </summary>
        [Fact]
        public void OpensOnTheMainWindowsNumbersWithBusyFormWhileItLooksThemUp()
        {
            var result = Child.Run("location");
            Assert.Contains("BusyForm over PhoneLocationForm", result.Item1);
            Assert.Contains("grid: 13800000111 15000000008", result.Item1);
            Assert.Contains("LocNumsSql", result.Item2);
        }

        [Fact]
        public void ExportIsRefusedWhileUnregistered()
        {
            Ui.UseShippedData();
            PhoneLocationForm location = new PhoneLocationForm();
            try
            {
                var seen = Ui.Answering(() => Ui.Click(location, "ExportBtn"));
                Assert.Empty(seen);
                Assert.Contains(Application.OpenForms.OfType<PopWindow>(), pop => pop.Visible);
            }
            finally
            {
                Ui.CloseAll();
                location.Dispose();
            }
        }
    }
}
