using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace App.Tests
{
    /// <summary>
    /// Runs steps in order, each on the next visible window of its type, from a UI timer (it ticks
    /// inside modal dialogs too, so a step may open the dialog the next step handles). Completes
    /// TabsWindow for the main window's own dialogs.
    /// </summary>
    internal sealed class Steps : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };

        private readonly Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();

        public Steps()
        {
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        public bool Done => steps.Count == 0;

        /// <summary>
        /// The first failure of a step (its window is then closed, so the test goes on).
        /// </summary>
        public Exception Error { get; private set; }

        public Steps Then<T>(Action<T> step) where T : Form
        {
            steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => step((T)f)));
            return this;
        }

        /// <summary>
        /// Raises a protected On... method, as the control does when its event happens.
        /// </summary>
        public static void Raise(object owner, string method, params object[] args)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.Invoke(owner, args);
                    return;
                }
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (steps.Count == 0)
            {
                return;
            }
            Type type = steps.Peek().Key;
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && type.IsInstanceOfType(f));
            if (form != null)
            {
                Action<Form> step = steps.Dequeue().Value;
                // Run outside the tick: mono does not tick a timer again while its handler runs.
                form.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        step(form);
                    }
                    catch (Exception ex)
                    {
                        Error = Error ?? ex;
                        form.Close();
                    }
                }));
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
