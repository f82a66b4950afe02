using System;
using System.Collections.Generic;

namespace IsmsExplorer.UI.Common
{
    /// <summary>
    /// The views open in the application, so one view model can find or follow another's view
    /// (one controls catalogue at a time; the threats follow the open assets window). Views
    /// register themselves when created and unregister when closed. Used on the UI thread only.
    /// </summary>
    public class ViewRegister
    {
        #region Nested types

        /// <summary>
        /// The view that was registered or unregistered.
        /// </summary>
        public class ViewRegisterEventArgs : EventArgs
        {
            public ViewRegisterEventArgs(IView view)
            {
                View = view;
            }

            public IView View { get; private set; }
        }

        #endregion

        #region Members

        private static readonly ViewRegister _instance = new ViewRegister();
        private readonly List<IView> _views = new List<IView>();

        #endregion

        #region Constructors

        private ViewRegister()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The one register of the application.
        /// </summary>
        public static ViewRegister Instance
        {
            get { return _instance; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised after a view has been added.
        /// </summary>
        public event EventHandler<ViewRegisterEventArgs> ViewRegistered;

        /// <summary>
        /// Raised after a view has been removed.
        /// </summary>
        public event EventHandler<ViewRegisterEventArgs> ViewUnregistered;

        #endregion

        #region Public Methods

        public void RegisterView(IView view)
        {
            _views.Add(view);
            EventHandler<ViewRegisterEventArgs> handler = ViewRegistered;
            if (handler != null)
            {
                handler(this, new ViewRegisterEventArgs(view));
            }
        }

        /// <summary>
        /// A view that is not registered is ignored and raises nothing.
        /// </summary>
        public void UnregisterView(IView view)
        {
            if (!_views.Remove(view))
            {
                return;
            }
            EventHandler<ViewRegisterEventArgs> handler = ViewUnregistered;
            if (handler != null)
            {
                handler(this, new ViewRegisterEventArgs(view));
            }
        }

        /// <summary>
        /// The first registered view of exactly this type, or null.
        /// </summary>
        public IView GetView(Type viewType)
        {
            return _views.Find(v => v.GetType() == viewType);
        }

        #endregion
    }
}
