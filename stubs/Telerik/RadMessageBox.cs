// Stand-in for Telerik UI for WinForms, written from this project's callers
// (001_IsmsExplorerUI/src); built on System.Windows.Forms.
// The message box UIHelper shows for errors, information and yes/no questions.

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

        public static DialogResult Show(IWin32Window owner, string text, string caption,
            MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, HtmlText.ToPlain(text), HtmlText.ToPlain(caption) ?? string.Empty,
                buttons, ToMessageBoxIcon(icon), defaultButton);
        }

        private static MessageBoxIcon ToMessageBoxIcon(RadMessageIcon icon)
        {
            switch (icon)
            {
                case RadMessageIcon.Error:
                    return MessageBoxIcon.Error;
                case RadMessageIcon.Question:
                    return MessageBoxIcon.Question;
                default:
                    return MessageBoxIcon.Information;
            }
        }
    }
}
