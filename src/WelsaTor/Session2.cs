using System.IO;
using App.Licensing;

namespace WelsaTor
{
    /// <summary>
    /// The program's run: whether it is registered, and where its rules store lives.
    /// </summary>
    public class Session2
    {
        public static Session2 Current2 = new Session2();

        /// <summary>
        /// True only when the registration check has found the product registered; the export
        /// waits on it.
        /// </summary>
        public bool RegFl;

        public string RegexStorePath;

        public Session2()
        {
            RegFl = new RegistryLicense().IsRegistered();
            RegexStorePath = Path.Combine(AppConfig.AppState.DataPath, "Regex.xml");
        }
    }
}
