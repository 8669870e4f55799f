using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace WelsaTor.Tests.Program
{
    /// <summary>
    /// Drives the program's windows in tests: its data, their controls, and the modal windows
    /// that they open, which are answered so that no test waits on one.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Points the program at the shipped database and at a fresh copy of the rules store.
        /// </summary>
        public static void UseShippedData()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            AppConfig.AppState.DataPath = data;
            string store = Path.GetTempFileName();
            File.Copy(Path.Combine(data, "Regex.xml"), store, true);
            Session2.Current2.RegexStorePath = store;
        }

        /// <summary>
        /// Runs body. Each modal window that opens meanwhile is noted (a message box as
        /// "caption|text", any other window by its type name), handed once to answer, which may
        /// drive it, and closed if it is still open then. A failure inside answer is thrown after body.
        /// </summary>
        public static List<string> Answering(Action body, Action<Form> answer = null)
        {
            List<string> seen = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            Exception failure = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!form.Modal || !form.Visible || !handled.Add(form)) continue;
                        seen.Add(Describe(form));
                        Form opened = form;
                        // Answered after this tick, so that the timer goes on ticking for any
                        // window that the answer opens.
                        opened.BeginInvoke((MethodInvoker)delegate
                        {
                            try
                            {
                                if (answer != null) answer(opened);
                            }
                            catch (Exception e)
                            {
                                if (failure == null) failure = e;
                            }
                            if (!opened.IsDisposed && opened.Visible) opened.Close();
                        });
                    }
                };
                timer.Start();
                body();
            }
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
            return seen;
        }

        private static string Describe(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? form.GetType().Name : form.Text + "|" + text.GetValue(form);
        }

        /// <summary>A control or other field that a window holds under this name.</summary>
        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Clicks the button or tool strip item that a window holds under this name.</summary>
        public static void Click(object owner, string name)
        {
            object control = Get<object>(owner, name);
            if (control is ToolStripItem) ((ToolStripItem)control).PerformClick();
            else ((Button)control).PerformClick();
        }

        /// <summary>Closes every window that is still open.</summary>
        public static void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) form.Close();
        }
    }
}
