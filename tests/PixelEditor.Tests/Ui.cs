using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// The tests share static settings and one X display: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PixelEditor.Tests
{
    /// <summary>
    /// Answers the modal windows (message boxes, dialogs) that a UI action opens, as a user would.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Runs the action on this (UI) thread; each modal window it opens gets the next answer: a
        /// button's text ("Yes", "OK" …; "" leaves a window that closes itself alone), or a function
        /// that works the window and returns the button text to press (null closes it). Returns the texts (message or title) shown.
        /// </summary>
        public static List<string> Answer(Action action, params object[] answers)
        {
            var shown = new List<string>();
            // Windows already open belong to an outer Answer: a nested call answers only new ones.
            var handled = new HashSet<Form>(Application.OpenForms.Cast<Form>().Where(f => f.Modal));
            int next = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!f.Modal || !f.Visible || handled.Contains(f))
                        continue;
                    handled.Add(f);
                    FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    shown.Add(msg != null ? (string)msg.GetValue(f) : f.Text);
                    object answer = next < answers.Length ? answers[next++] : null;
                    var work = answer as Func<Form, string>;
                    string button = work != null ? work(f) : answer as string;
                    if (button == string.Empty)
                        continue;
                    Button b = button == null ? null : FindButton(f, button);
                    if (b != null)
                        b.PerformClick();
                    else
                        f.Close();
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
            return shown;
        }

        /// <summary>
        /// Hides the windows that this thread opened, but keep: a first start's welcome window, which
        /// Mono leaves on screen when its owner is disposed. A window of another thread is left
        /// alone: Mono would wait on this thread for its unmap, for ever.
        /// </summary>
        public static void HideOpenForms(Form keep = null)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != keep && !f.InvokeRequired).ToArray())
            {
                f.Hide();
            }
        }

        /// <summary>Lets pending window messages (paint, load, timers) run.</summary>
        public static void Pump(int milliseconds = 100)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        static Button FindButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button && c.Text.Replace("&", "") == text)
                    return (Button)c;
                Button inner = FindButton(c, text);
                if (inner != null)
                    return inner;
            }
            return null;
        }
    }
}
