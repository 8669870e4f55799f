using System;
using System.IO;
using System.Windows.Forms;
using CCWin;

namespace AppConfig
{
    /// <summary>
    /// The program's settings and shared look: where its data lives, where feedback is posted,
    /// and the main window whose look every other window takes when it loads.
    /// </summary>
    public static class AppState
    {
        /// <summary>The folder of the database file and the rules store.</summary>
        public static string DataPath = Path.Combine(Application.StartupPath, "data");

        /// <summary>
        /// Where PublicAdForm posts feedback: the environment variable WELSATOR_FEEDBACK_URL when
        /// set, else the feedback server's address.
        /// </summary>
        public static string FeedbackUrl = Environment.GetEnvironmentVariable("WELSATOR_FEEDBACK_URL") ?? "http://203.0.113.10/rx/InsertMes.ashx";

        /// <summary>The main window, once it is open.</summary>
        public static CCSkinMain Main;

        /// <summary>
        /// Gives a skinned window that loads the main window's colours and back images; the main
        /// window keeps its own.
        /// </summary>
        public static void ApplySkin(Form form)
        {
            CCSkinMain skinned = form as CCSkinMain;
            if (Main == null || skinned == null || skinned == Main) return;
            skinned.BackColor = Main.BackColor;
            skinned.TitleColor = Main.TitleColor;
            skinned.BackPalace = Main.BackPalace;
            skinned.BorderPalace = Main.BorderPalace;
        }
    }
}
