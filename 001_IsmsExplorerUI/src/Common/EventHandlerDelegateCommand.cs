/*
 * Wraps a plain EventHandler as an ICommand whose availability is a stored flag. Execute records
 * the parameter in ExecuteParameter and then calls the handler with this command as sender and
 * empty event args, so the handler reads the parameter from the sender.
 */
using System;
using System.Windows.Forms;

namespace IsmsExplorer.UI.Common
{
    public class EventHandlerDelegateCommand : ICommand
    {
        public virtual bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                // Fires even when the new value equals the old one, so listeners re-query
                // CanExecute after every assignment.
                OnCanExecuteChanged();
            }
        }

        public object ExecuteParameter
        {
            get { return _executeParam; }
        }

        public EventHandlerDelegateCommand(EventHandler handler, bool isEnabled)
        {
            _handler = handler;
            this._isEnabled = isEnabled;
        }

        public EventHandlerDelegateCommand(EventHandler handler)
            : this(handler, false)
        {
            _handler = handler;
        }

        public virtual void Execute(object parameter)
        {
            // The parameter is stored before the call, because the handler gets no other route to
            // it.
            _executeParam = parameter;
            _handler(this, EventArgs.Empty);
        }

        public virtual bool CanExecute(object parameter)
        {
            // The parameter is ignored, so the answer depends only on IsEnabled.
            return _isEnabled;
        }

        protected virtual void OnCanExecuteChanged()
        {
            EventHandler dg = this.CanExecuteChanged;

            if (dg != null)
            {
                dg(this, EventArgs.Empty);
            }
        }


        public event EventHandler CanExecuteChanged;

        protected object _executeParam;
        protected EventHandler _handler;
        protected bool _isEnabled;
    }
}
