using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Localization;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models;
using IsmsExplorer.UI.Views;

namespace IsmsExplorer.UI.Views
{
    public partial class MainView : RadForm, IView
    {
        private const string MAIN_TITLE = @"<html>  Information Security Management System Explorer";
        /// <summary>
        /// Gets the model behind this view
        /// </summary>
        public MainViewModel ViewModel { get; set; }

        /// <summary>
        /// Lets the Telerik type resolver look up types in this assembly, set once before any
        /// MainView is built.
        /// </summary>
        static MainView()
        {
            RadTypeResolver.Instance.ResolveTypesInCurrentAssembly = true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MainView()
        {
            InitializeComponent();

            // The view model gets this form as its view before the handlers are attached, so
            // changes it raises during its own construction do not reach these handlers.
            ViewModel = new MainViewModel(this);
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            ViewModel.ErrorOccurred += ViewModel_ErrorOccurred;
            // Only New Project follows CanExecuteChanged directly. The other menu items get their
            // enabled state when their drop-down opens.
            ViewModel.NewProjectCommand.CanExecuteChanged += NewProjectCommand_CanExecuteChanged;
        }

        /// <summary>
        /// Handles the Error event of the ViewModel control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The <see cref="ErrorInfoEventArgs"/> instance containing the event data</param>
        private void ViewModel_ErrorOccurred(object sender, ErrorInfoEventArgs e)
        {
            UIHelper.ShowErrorMessage(this, e.Message, e.Caption);
        }

        /// <summary>
        /// Handles the PropertyChanged event of the ViewModel control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data</param>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CurrentProject is acted on; other property names are ignored.
            switch (e.PropertyName)
            {
                case "CurrentProject":
                    OnCurrentProjectChanged();
                    break;
            }
        }

        /// <summary>
        /// Handles the event when the current project changes
        /// </summary>
        private void OnCurrentProjectChanged()
        {
            UpdateTitle();
        }

        /// <summary>
        /// Puts the current project's name in the title bar after MAIN_TITLE, or shows MAIN_TITLE
        /// alone when no project is open. Names over 64 characters are cut to 64 and followed by
        /// "...", so a 100-character name shows as its first 64 characters plus three dots, 67 in
        /// all. A null Name on a non-null project would throw here.
        /// </summary>
        private void UpdateTitle()
        {
            // Update the title with the project name
            if (ViewModel.CurrentProject != null)
            {
                var projName = ViewModel.CurrentProject.Name;
                if (projName.Length > 64)
                {
                    projName = projName.Substring(0, 64);
                    projName += "...";
                }
                // The title starts with "<html>", so the <b> tags around the project name are read
                // as markup by the form's HTML-like text rendering and are not shown literally.
                Text = MAIN_TITLE + " - " + " <b>[" + projName + "]</b>";
            }
            else
            {
                Text = MAIN_TITLE;
            }
        }

        /// <summary>
        /// Handles the Load event of the MainView control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data</param>
        private void MainView_Load(object sender, EventArgs e)
        {
            // The form becomes an MDI container on Load and radDock1 picks up MDI children by
            // itself, turning each into a tool window. The views opened by the commands rely on
            // this to appear docked.
            IsMdiContainer = true;
            radDock1.AutoDetectMdiChildren = true;
            radDock1.MdiChildrenDockType = DockType.ToolWindow;

            // The title, user and version labels are filled on Load, after InitializeComponent has
            // cleared Text, so the first title does not wait for a CurrentProject change.
            UpdateTitle();
            UpdateLoggedInUser();
            UpdateVersion();
        }

        /// <summary>
        /// Updates the version.
        /// </summary>
        private void UpdateVersion()
        {
            // The version is fixed at "0.0", and the date shown is today's date at load time in
            // the long format of the current culture.
            var fmt = "<html>ISMS Version:  <b>{0}</b>  created  <b>{1}</b></html>";
            lblIsmsVersion.Text = string.Format(fmt, "0.0", DateTime.Now.ToLongDateString());
        }

        /// <summary>
        /// Updates the logged in user.
        /// </summary>
        private void UpdateLoggedInUser()
        {
            var fmt = "<html>Logged in user:  <b>{0}</b></html>";
            var identity = WindowsIdentity.GetCurrent();
            if (identity != null)
                lblLoggedInUser.Text = string.Format(fmt, identity.Name);
            else
                lblLoggedInUser.Text = string.Format(fmt, "UNKNOWN");
        }

        /// <summary>
        /// Handles the Click event of the mnuMainFileExit control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data</param>
        private void mnuMainFileExit_Click(object sender, EventArgs e)
        {
            if (ViewModel.ExitCommand.CanExecute(this))
            {
                ViewModel.ExitCommand.Execute(this);
            }
        }

        /// <summary>
        /// Handles the Click event of the mnuMainFileNewProject control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data</param>
        private void mnuMainFileNewProject_Click(object sender, EventArgs e)
        {
            // Each menu handler checks CanExecute before running, since a click can arrive through
            // a keyboard binding (Ctrl+O on Open) whatever state the item was left in.
            if (ViewModel.NewProjectCommand.CanExecute(this))
            {
                try
                {
                    // The wait cursor is set only around Execute, and the finally block puts the
                    // default cursor back even when the command throws.
                    Cursor = Cursors.WaitCursor;
                    ViewModel.NewProjectCommand.Execute(this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Handles the CanExecuteChanged event of the NewProjectCommand control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data</param>
        void NewProjectCommand_CanExecuteChanged(object sender, EventArgs e)
        {
            mnuMainFileNewProject.Enabled = ViewModel.NewProjectCommand.IsEnabled;
        }

        /// <summary>
        /// Handles the Click event of the mnuMainFileOpenProject control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data</param>
        private void mnuMainFileOpenProject_Click(object sender, EventArgs e)
        {
            if (ViewModel.OpenProjectCommand.CanExecute(this))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ViewModel.OpenProjectCommand.Execute(this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the mnuMainFileCloseProject control
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data</param>
        private void mnuMainFileCloseProject_Click(object sender, EventArgs e)
        {
            if (ViewModel.CloseProjectCommand.CanExecute(this))
            {
                ViewModel.CloseProjectCommand.Execute(this);
            }
        }

        /// <summary>
        /// Refreshes the File items from each command's IsEnabled just before the menu shows, so
        /// their state matches the view model at the moment the user sees them.
        /// </summary>
        private void mnuMainFile_DropDownOpening(object sender, CancelEventArgs e)
        {
            mnuMainFileNewProject.Enabled = ViewModel.NewProjectCommand.IsEnabled;
            mnuMainFileCloseProject.Enabled = ViewModel.CloseProjectCommand.IsEnabled;
            mnuMainFileOpenProject.Enabled = ViewModel.OpenProjectCommand.IsEnabled;
        }

        private void mnuMainViewSoa_Click(object sender, EventArgs e)
        {
            if (ViewModel.ViewSoaCommand.CanExecute(this))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ViewModel.ViewSoaCommand.Execute(this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void mnuMainViewIso27001Controls_Click(object sender, EventArgs e)
        {
            if (ViewModel.ViewIso27001ControlsCommand.CanExecute(this))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ViewModel.ViewIso27001ControlsCommand.Execute(this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void mnuMainViewAssetOwnerRoles_Click(object sender, EventArgs e)
        {
            if (ViewModel.ViewAssetOwnerRolesCommand.CanExecute(this))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ViewModel.ViewAssetOwnerRolesCommand.Execute(this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void mnuMainViewAssets_Click(object sender, EventArgs e)
        {
            if (ViewModel.ViewAssetsCommand.CanExecute(this))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ViewModel.ViewAssetsCommand.Execute(this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }

        }

        private void mnuMainViewAssetCategories_Click(object sender, EventArgs e)
        {
            if (ViewModel.ViewAssetCategoriesCommand.CanExecute(this))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ViewModel.ViewAssetCategoriesCommand.Execute(this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void mnuMainViewAssetLocations_Click(object sender, EventArgs e)
        {
            if (ViewModel.ViewAssetLocationsCommand.CanExecute(this))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ViewModel.ViewAssetLocationsCommand.Execute(this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void mnuMainViewThreats_Click(object sender, EventArgs e)
        {
            if (ViewModel.ViewThreatsCommand.CanExecute(this))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ViewModel.ViewThreatsCommand.Execute(this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void mnuMainViewDocuments_Click(object sender, EventArgs e)
        {
            if (ViewModel.ViewIsmsDocuments.CanExecute(this))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    ViewModel.ViewIsmsDocuments.Execute(this);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Refreshes every View item from its command's IsEnabled each time the menu opens, so
        /// items become available or not as a project is opened or closed.
        /// </summary>
        private void mnuMainView_DropDownOpening(object sender, CancelEventArgs e)
        {
            mnuMainViewAssetOwnerRoles.Enabled = ViewModel.ViewAssetOwnerRolesCommand.IsEnabled;
            mnuMainViewAssetCategories.Enabled = ViewModel.ViewAssetCategoriesCommand.IsEnabled;
            mnuMainViewAssetLocations.Enabled = ViewModel.ViewAssetLocationsCommand.IsEnabled;
            mnuMainViewAssets.Enabled = ViewModel.ViewAssetsCommand.IsEnabled;
            mnuMainViewThreats.Enabled = ViewModel.ViewThreatsCommand.IsEnabled;
            mnuMainViewIso27001Controls.Enabled = ViewModel.ViewIso27001ControlsCommand.IsEnabled;
            mnuMainViewDocuments.Enabled = ViewModel.ViewIsmsDocuments.IsEnabled;
            mnuMainViewSoa.Enabled = ViewModel.ViewSoaCommand.IsEnabled;
        }

        /// <summary>
        /// Closes every window docked in radDock1. Counting down from the last index keeps the loop
        /// valid if Close removes the window from DockWindows, since that shifts only indexes
        /// already visited.
        /// </summary>
        public void CloseProjectRelatedViews()
        {
            // Close in reverse order (remember to use reverse for loops)
            for (var i = radDock1.DockWindows.Count - 1; i >= 0; i--)
            {
                var dw = radDock1.DockWindows[i];
                dw.Close();
            }
        }

        #region IView Members
        /// <summary>
        /// The IView members pass through to the form's own members, so the view model can show,
        /// close and watch the window without a reference to RadForm.
        /// </summary>
        void IView.Show()
        {
            Show();
        }

        DialogResult IView.DialogResult
        {
            get
            {
                return DialogResult;
            }
            set
            {
                DialogResult = value;
            }
        }

        DialogResult IView.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        void IView.Close()
        {
            Close();
        }

        event FormClosingEventHandler IView.FormClosing
        {
            add
            {
                FormClosing += value;
            }
            remove
            {
                FormClosing -= value;
            }
        }
        event FormClosedEventHandler IView.FormClosed
        {
            add
            {
                FormClosed += value;
            }
            remove
            {
                FormClosed -= value;
            }
        }

        #endregion
    }
}
