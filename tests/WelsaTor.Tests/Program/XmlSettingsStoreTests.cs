using System.IO;
using App.Storage;
using Xunit;

namespace WelsaTor.Tests
{
    public class XmlSettingsStoreTests
    {
        [Fact]
        public void AddEntryRefusesADuplicateName()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<root><COUNT>0</COUNT><LIST /></root>");
            var store = new XmlSettingsStore(path);
            Assert.True(store.AddEntry("a", "^1$", true, "n"));
            Assert.False(store.AddEntry("a", "^2$", true, "n"));
            Assert.Equal(1, store.GetEntries().Rows.Count);
        }
    }
}
