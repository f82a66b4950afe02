using System.Windows.Forms;

namespace IsmsExplorer.UI.Common
{
    /// <summary>
    /// The window a view model drives. Every member is one a Form already has, so a form only
    /// declares the interface; it is an IWin32Window so the view can own the dialogs the view
    /// model opens.
    /// </summary>
    public interface IView : IWin32Window
    {
        void Show();

        DialogResult DialogResult { get; set; }

        DialogResult ShowDialog(IWin32Window owner);

        void Close();

        event FormClosingEventHandler FormClosing;

        event FormClosedEventHandler FormClosed;
    }
}
