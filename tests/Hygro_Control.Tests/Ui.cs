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
        /// Runs action; while it runs, answer is offered every modal form on each tick of a
        /// UI-thread timer until it returns true for that form. Returns the dialogs seen, as
        /// "caption: text".
        /// </summary>
        public static List<string> Answering(Action action, Func<Form, bool> answer)
        {
            var answered = new List<Form>();
            var texts = new List<string>();
            var timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.Modal && form.Visible && !answered.Contains(form))
                    {
                        string text = form.Text + ": " + MessageText(form);
                        if (!texts.Contains(text))
                        {
                            texts.Add(text);
                        }
                        if (answer(form))
                        {
                            answered.Add(form);
                        }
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

        /// <summary>Runs action and clicks buttonText on every dialog it opens.</summary>
        public static List<string> Answering(Action action, string buttonText)
        {
            return Answering(action, form => Click(form, buttonText));
        }

        /// <summary>
        /// Clicks the button with this text, as a user does, once the timer's tick has returned.
        /// </summary>
        public static bool Click(Form form, string buttonText)
        {
            Button button = AllControls(form).OfType<Button>().First(b => b.Text.Replace("&", "") == buttonText);
            form.BeginInvoke(new Action(button.PerformClick));
            return true;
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
