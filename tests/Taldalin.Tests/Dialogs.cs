/*
 * Answers modal dialogs by polling: a timer snapshots the open forms, tags each new modal one,
 * records its text and posts its answer to the form's own thread. Dispose stops the polling.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Taldalin.Tests
{
    /// <summary>
    /// Answers the modal dialogs (message boxes) that the program's code shows while a test runs,
    /// and keeps their texts, so a test can run code that asks the user.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly System.Threading.Timer timer;
        private readonly DialogResult answer;
        public readonly List<string> Texts = new List<string>();
        /// <summary>When set, answers the dialogs that are not message boxes.</summary>
        public Action<Form> Answer;

        public Dialogs(DialogResult answer = DialogResult.OK)
        {
            this.answer = answer;
            // The timer first fires after 100 ms and then every 100 ms on a pool thread, so Texts
            // is locked and all form work is posted with BeginInvoke.
            timer = new System.Threading.Timer(Scan, null, 100, 100);
        }

        private void Scan(object state)
        {
            Form[] open;
            try
            {
                // Copying can throw if a form opens or closes meanwhile; that tick is skipped and
                // the next one retries.
                open = new Form[Application.OpenForms.Count];
                ((System.Collections.ICollection)Application.OpenForms).CopyTo(open, 0);
            }
            catch (Exception)
            {
                return;
            }
            foreach (Form form in open)
            {
                if (form == null || !form.Modal || !form.IsHandleCreated || form.Tag as string == "answered")
                {
                    continue;
                }
                // The tag stops later ticks, which can run before the posted close, from recording
                // or answering the same form twice.
                form.Tag = "answered";
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                lock (Texts)
                {
                    Texts.Add(text != null ? Convert.ToString(text.GetValue(form)) : form.Text);
                }
                // Forms with msgbox_text always get the fixed answer; other forms get Answer, or
                // the fixed answer when Answer is null.
                Action<Form> act = text == null ? Answer : null;
                form.BeginInvoke(new Action(() =>
                {
                    if (act != null)
                    {
                        act(form);
                        return;
                    }
                    form.DialogResult = answer;
                    form.Close();
                }));
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
