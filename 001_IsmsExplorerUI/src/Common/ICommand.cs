using System;

namespace IsmsExplorer.UI.Common
{
    /// <summary>
    /// An action a view can run without knowing the view model's handler, and whose enabled
    /// state it can follow.
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Whether the command may run now.
        /// </summary>
        bool CanExecute(object parameter);

        /// <summary>
        /// Runs the command; the parameter is usually the calling window.
        /// </summary>
        void Execute(object parameter);

        /// <summary>
        /// Raised when the result of CanExecute may have changed.
        /// </summary>
        event EventHandler CanExecuteChanged;
    }
}
