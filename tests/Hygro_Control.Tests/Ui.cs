using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Hygro_Control.Tests
{
    /// <summary>
    /// Runs the window on the test's thread: messages are pumped while a test waits, and modal
    /// dialogs are answered from a UI-thread timer, as a user would answer them.
    /// </summary>
    public static class Ui
    {
        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 5000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int milliseconds)
        {
            PumpUntil(() => false, milliseconds);
        }

        /// <summary>
        /// Runs action; every modal form that opens meanwhile is handed to answer, once. Returns
        /// the dialogs seen, as "caption: text".
        /// </summary>
        public static List<string> Answering(Action action, Action<Form> answer)
        {
            var seen = new List<Form>();
            var texts = new List<string>();
            var timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.Modal && form.Visible && !seen.Contains(form))
                    {
                        seen.Add(form);
                        texts.Add(form.Text + ": " + MessageText(form));
                        answer(form);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>Clicks the button with this text, as a user does.</summary>
        public static void Click(Form form, string buttonText)
        {
            Button button = AllControls(form).OfType<Button>().First(b => b.Text.Replace("&", "") == buttonText);
            button.PerformClick();
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>The text a message box shows, which Mono's message box draws itself.</summary>
        private static string MessageText(Form form)
        {
            var field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field == null ? "" : (string)field.GetValue(form);
        }
    }
}
