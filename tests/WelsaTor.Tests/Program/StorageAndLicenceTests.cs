using System.IO;
using App.Licensing;
using App.Storage;
using Xunit;

namespace WelsaTor.Tests.Program
{
    public class StorageAndLicenceTests
    {
        /// <summary>As RegexAddFr adds a rule and ConfigFr lists the rules.</summary>
        [Fact]
        public void AddEntryKeepsARuleAndRefusesADuplicateName()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<root><COUNT>0</COUNT><LIST /></root>");
            var store = new XmlSettingsStore(path);
            Assert.True(store.AddEntry("a", "^1$", true, "n"));
            Assert.False(store.AddEntry("a", "^2$", true, "n"));
            Assert.Equal(new object[] { "a", "^1$", "true", "n" }, store.GetEntries().Rows[0].ItemArray);
            Assert.Equal(1, store.GetEntries().Rows.Count);
        }

        /// <summary>
        /// As the session reads the registration at start and RegFr checks a code against this
        /// machine's: nothing is registered and no code passes.
        /// </summary>
        [Fact]
        public void TheLicenceCheckStaysShut()
        {
            RegistryLicense license = new RegistryLicense();
            Assert.False(license.IsRegistered());
            Assert.False(new Session2().RegFl);
            string machine = license.GetHardwareId();
            Assert.False(license.VerifyCode("", machine));
            Assert.False(license.VerifyCode(machine, machine));
        }
    }
}
