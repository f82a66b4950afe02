// Stand-in for Telerik UI for WinForms, written from this project's callers
// (001_IsmsExplorerUI/src); built on System.Windows.Forms.
// The message box UIHelper shows for errors, information and yes/no questions.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>The icon shown beside the message.</summary>
    public enum RadMessageIcon
    {
        Info,
        Question,
        Error
    }

    /// <summary>
    /// A modal message box owned by the given window (which may be null); returns the button
    /// pressed. Html-like markup in the text is shown without its tags.
    /// </summary>
    public static class RadMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption,
            MessageBoxButtons buttons, RadMessageIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// A form of its own: Mono's MessageBox form throws on some letter keys. Enter presses
        /// the default button.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption,
            MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton)
        {
            DialogResult[] results = buttons == MessageBoxButtons.YesNo
                ? new[] { DialogResult.Yes, DialogResult.No }
                : new[] { DialogResult.OK };
            using (Form box = new Form())
            {
                box.Text = HtmlText.ToPlain(caption) ?? string.Empty;
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.MinimizeBox = false;
                box.MaximizeBox = false;
                box.ShowInTaskbar = false;
                box.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                Icon image = ToSystemIcon(icon);
                box.Paint += (s, e) => e.Graphics.DrawIcon(image, 14, 14);

                // Long text wraps at 420 pixels (Mono's Label measures it on one line).
                Label label = new Label();
                label.Text = HtmlText.ToPlain(text);
                Size textSize = TextRenderer.MeasureText(label.Text, label.Font, new Size(420, 0), TextFormatFlags.WordBreak);
                label.Bounds = new Rectangle(new Point(60, 20), textSize);
                box.Controls.Add(label);

                int buttonTop = Math.Max(textSize.Height, 32) + 34;
                int width = Math.Max(textSize.Width + 78, results.Length * 87 + 12);
                box.ClientSize = new Size(width, buttonTop + 35);
                int defaultIndex = defaultButton == MessageBoxDefaultButton.Button2 ? results.Length - 1 : 0;
                for (int i = 0; i < results.Length; i++)
                {
                    Button button = new Button();
                    button.Name = results[i].ToString();
                    button.Text = results[i].ToString();
                    button.DialogResult = results[i];
                    button.SetBounds(width - (results.Length - i) * 87, buttonTop, 75, 23);
                    box.Controls.Add(button);
                    if (i == defaultIndex)
                    {
                        box.AcceptButton = button;
                        box.ActiveControl = button;
                    }
                }
                return box.ShowDialog(owner);
            }
        }

        private static Icon ToSystemIcon(RadMessageIcon icon)
        {
            switch (icon)
            {
                case RadMessageIcon.Error:
                    return SystemIcons.Error;
                case RadMessageIcon.Question:
                    return SystemIcons.Question;
                default:
                    return SystemIcons.Information;
            }
        }
    }
}
