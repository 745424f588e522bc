using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using CommonAll.MyControl;
using DevComponents.DotNetBar;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the forms on one UI thread, as the program does, and answers the modal dialogs they open.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread t = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        private static bool loggedIn;

        /// <summary>
        /// Runs the action on the UI thread, logged in as the administrator.
        /// </summary>
        public static void Run(Action action)
        {
            if (!loggedIn)
            {
                loggedIn = true;
                Run(() =>
                {
                    string msg = "";
                    if (!CommonAll.UserSys.UserInfo.Login("admin", "admin", ref msg)) throw new Exception(msg);
                });
            }
            Exception error = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                work.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.WaitOne();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Does the action; each modal window it opens goes, in order, to the next answer, or when
        /// none is left a message box is answered with its first button and any other window is
        /// closed. Returns the texts of the message boxes and the titles of the other windows.
        /// </summary>
        public static List<string> Dialogs(Action action, params Action<Form>[] answers)
        {
            List<string> seen = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            using (Timer timer = new Timer { Interval = 30 })
            {
                timer.Tick += (s, e) =>
                {
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !handled.Contains(x));
                    if (f == null) return;
                    handled.Add(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(text != null ? (string)text.GetValue(f) : "[" + f.Text + "]");
                    if (queue.Count > 0) queue.Dequeue()(f);
                    else if (text != null) f.DialogResult = f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f).Equals(MessageBoxButtons.YesNo) ? DialogResult.Yes : DialogResult.OK;
                    else f.Close();
                };
                timer.Start();
                action();
            }
            return seen;
        }

        public static Action<Form> Answer(DialogResult result)
        {
            return f => f.DialogResult = result;
        }

        public static T Get<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new ArgumentException(name);
        }

        public static T Find<T>(Control parent, string name = null) where T : Control
        {
            return All(parent).OfType<T>().First(c => name == null || c.Name == name);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>
        /// Clicks the toolbar button with this text on the first bar of the control.
        /// </summary>
        public static void Click(Control owner, string text)
        {
            All(owner).OfType<Bar>().First().Items.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }

        /// <summary>
        /// Types the text and presses Enter.
        /// </summary>
        public static void Enter(CtData ct, object value)
        {
            ct.CtValue = value;
            ct.GetType().GetMethod("InputFinish", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ct, null);
        }
    }
}
