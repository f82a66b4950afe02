using System;
using System.ComponentModel;
using System.Windows.Forms;

using IsmsExplorer.UI.Common;

namespace IsmsExplorer.UI.Models
{
    /// <summary>
    /// Base of the view models: the view, property-change and error notification for the view,
    /// a ready-made Cancel command, and a dispose hook.
    /// </summary>
    /// <typeparam name="T">The kind of view the model drives.</typeparam>
    public abstract class ViewModelBase<T> : INotifyPropertyChanged, IDisposable
        where T : class, IView
    {
        public const string CurrentProjectPropertyName = "CurrentProject";

        #region Members
        private EventHandlerDelegateCommand _cancelCommand;
        #endregion

        #region Constructors

        /// <summary>
        /// The Cancel command exists, enabled, before a subclass constructor runs, so the
        /// subclass can change its flag straight away.
        /// </summary>
        protected ViewModelBase()
        {
            _cancelCommand = new EventHandlerDelegateCommand(CancelCommandHandler, true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The view this model drives; null when the model is made without one.
        /// </summary>
        public T View { get; protected set; }

        public EventHandlerDelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised instead of throwing, so the view shows the message.
        /// </summary>
        public event EventHandler<ErrorInfoEventArgs> ErrorOccurred;

        #endregion

        #region Protected Methods

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void OnErrorOccurred(ErrorInfoEventArgs e)
        {
            EventHandler<ErrorInfoEventArgs> handler = ErrorOccurred;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Ends the view's dialog with Cancel.
        /// </summary>
        protected virtual void CancelCommandHandler(object sender, EventArgs e)
        {
            View.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Releases what the model holds on to, such as handlers on shared objects.
        /// </summary>
        protected virtual void DisposeViewModel()
        {
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            DisposeViewModel();
        }

        #endregion
    }
}
