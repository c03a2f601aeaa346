using SmartNet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Tests
{
    /// <summary>
    /// Looks at the open windows on a UI timer (it ticks inside Application.Run and inside modal
    /// dialogs of the same thread), notes the messages shown and closes them.
    /// </summary>
    internal sealed class DialogWatcher : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };

        public readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Every message box seen, also those with the same text.
        /// </summary>
        public readonly HashSet<Form> Boxes = new HashSet<Form>();

        /// <summary>
        /// Types of the windows seen on screen.
        /// </summary>
        public readonly HashSet<Type> Shown = new HashSet<Type>();

        /// <summary>
        /// Decides whether a message box may be closed now (default: always).
        /// </summary>
        public Func<string, bool> MayClose = text => true;

        public DialogResult Answer = DialogResult.OK;

        public DialogWatcher()
        {
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.Visible)
                {
                    Shown.Add(form.GetType());
                }
                if (form is MessageBoxTips box && box.Visible)
                {
                    Boxes.Add(box);
                    if (!Messages.Contains(box.Message))
                    {
                        Messages.Add(box.Message);
                    }
                    if (MayClose(box.Message))
                    {
                        box.DialogResult = Answer;
                    }
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
