using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NineteenTouch.Tests
{
    /// <summary>
    /// Runs test code on one thread with a message loop, as the program's own UI thread, so that
    /// timers tick and worker threads' Invoke calls are answered.
    /// </summary>
    static class Ui
    {
        private static readonly Control marshal;

        static Ui()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Control created = null;
            Thread thread = new Thread(delegate()
            {
                created = new Control();
                created.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            marshal = created;
        }

        public static void Run(Action action)
        {
            Exception error = null;
            marshal.Invoke((MethodInvoker)delegate
            {
                try { action(); }
                catch (Exception e) { error = e; }
            });
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Pumps messages until the condition holds, or fails after five seconds.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs open, which shows modal dialogs, and hands each dialog on top to answer until it
        /// is closed.
        /// </summary>
        public static void Answer(Action open, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (top != null)
                    answer(top);
            };
            timer.Start();
            try { open(); }
            finally { timer.Stop(); }
        }

        /// <summary>
        /// Presses and releases the mouse at the given point, as a finger on the screen does.
        /// </summary>
        public static void Touch(Control control, int x, int y, int toX, int toY)
        {
            Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Call(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, toX, toY, 0));
        }

        public static void Call(Control control, string method, MouseEventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
