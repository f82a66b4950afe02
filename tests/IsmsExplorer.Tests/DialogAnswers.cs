using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IsmsExplorer.Tests
{
    /// <summary>
    /// Answers the modal dialogs a job opens, in the order they open, from a timer that ticks
    /// inside their message loops, as a user would. A dialog beyond the expected ones (an error
    /// message) is closed and reported, and so is an answer that throws.
    /// </summary>
    internal sealed class DialogAnswers : IDisposable
    {
        private readonly Queue<Action<Form>> _answers;
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        private readonly List<string> _problems = new List<string>();
        private readonly Timer _timer = new Timer { Interval = 50 };

        public DialogAnswers(params Action<Form>[] answers)
        {
            _answers = new Queue<Action<Form>>(answers);
            _timer.Tick += delegate
            {
                Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !_answered.Contains(f));
                if (dialog == null)
                    return;
                _answered.Add(dialog);
                Action<Form> answer = _answers.Count > 0 ? _answers.Dequeue() : null;
                // Answered from the dialog's message loop, not from the tick: a dialog the
                // answer opens is then answered by later ticks.
                dialog.BeginInvoke((Action)delegate
                {
                    try
                    {
                        if (answer == null)
                            throw new InvalidOperationException("unexpected dialog");
                        answer(dialog);
                    }
                    catch (Exception ex)
                    {
                        _problems.Add(dialog.GetType().Name + " \"" + dialog.Text + "\": " + ex.Message);
                        dialog.DialogResult = DialogResult.Abort;
                    }
                });
            };
            _timer.Start();
        }

        public void AssertAllAnswered()
        {
            Assert.Empty(_problems);
            Assert.Empty(_answers);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }

        /// <summary>
        /// Clicks the button of that name, or failing that the one showing that text ("Yes").
        /// </summary>
        public static void Click(Control form, string button)
        {
            Control[] named = form.Controls.Find(button, true);
            IButtonControl target = named.Length > 0
                ? (IButtonControl)named[0]
                : AllControls(form).OfType<Button>().First(b => b.Text.Replace("&", "") == button);
            target.PerformClick();
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                    yield return grandChild;
            }
        }
    }
}
