using System;
using System.Windows.Forms;

namespace WelsaTor
{
    internal static class Program
    {
        /// <summary>
        /// Starts the program on its main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainFr());
        }
    }
}
