using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace WelsaTor.Tests.Program
{
    /// <summary>
    /// Runs a job of the program in a process of its own (mono WelsaTor.Tests.exe JOB), for a job
    /// whose worker thread may end the process: the test reads what it wrote.
    /// </summary>
    internal static class Child
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args[0] == "location") Location();
        }

        /// <summary>
        /// Starts the job, waits at most a minute for its process to end, and hands back its
        /// output and its error output.
        /// </summary>
        public static Tuple<string, string> Run(string job)
        {
            string exe = new Uri(typeof(Child).Assembly.CodeBase).LocalPath;
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + job);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                if (!process.WaitForExit(60000)) process.Kill();
                return Tuple.Create(output, error.Result);
            }
        }

        /// <summary>
        /// The main window with two numbers opens PhoneLocationForm; while BusyForm shows, this
        /// writes which window owns it and the numbers in the grid. After ten seconds it ends.
        /// </summary>
        private static void Location()
        {
            Ui.UseShippedData();
            MainFr main = new MainFr();
            main.PhoneNums.AddRange(new[] { "13800000111", "15000000008" });
            main.Show();
            Timer timer = new Timer { Interval = 50 };
            DateTime end = DateTime.Now.AddSeconds(10);
            timer.Tick += delegate
            {
                BusyForm busy = Application.OpenForms.OfType<BusyForm>().FirstOrDefault(form => form.Visible);
                if (busy != null && timer.Tag == null)
                {
                    timer.Tag = busy;
                    string[,] grid = Ui.Get<string[,]>(busy.Owner, "gridData");
                    Console.WriteLine("BusyForm over " + busy.Owner.GetType().Name);
                    Console.WriteLine("grid: " + string.Join(" ", Enumerable.Range(0, grid.GetLength(1)).Select(i => grid[0, i])));
                }
                if (DateTime.Now > end) Environment.Exit(0);
            };
            timer.Start();
            Ui.Click(main, "locationButton");
        }
    }
}
