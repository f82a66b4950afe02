/*
 * The view model behind the main MDI window: it holds one command per menu action and keeps their
 * enabled flags in step with whether a project is open. New and Open run a modal dialog; on OK the
 * chosen project goes through the CurrentProject setter, which copies it to UserSession, flips the
 * project commands, toggles the data-view commands and raises a property change. Each view command
 * opens a child form whose MdiParent comes from the command's ExecuteParameter, so the caller must
 * set that parameter before executing. The ISO 27001 controls command is driven by ViewRegister
 * events instead of project state, and handler failures are reported through OnErrorOccurred.
 */
using System;

using IsmsExplorer.Application;
using IsmsExplorer.Infrastructure;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Views;

namespace IsmsExplorer.UI.Models {
    public class MainViewModel : ViewModelBase<IView> {
        /// <summary>
        /// Name passed to OnPropertyChanged by the CurrentProject setter; listeners compare against
        /// this string to react to project changes.
        /// </summary>
        public const string CurrentProjectPropertyName = "CurrentProject";

        #region Members Variables

        /// <summary>
        /// Null means no project is open; it is only changed through the private CurrentProject
        /// setter, so the command flags never drift from it.
        /// </summary>
        private Project _currentProject;
        private EventHandlerDelegateCommand _exitCommand;
        private EventHandlerDelegateCommand _newProjectCommand;
        private EventHandlerDelegateCommand _openProjectCommand;
        private EventHandlerDelegateCommand _closeProjectCommand;

        // Isms Data
        private EventHandlerDelegateCommand _viewSoaCommand;
        /// <summary>
        /// Left out of EnableViewCommands: it is enabled from construction, even with no project,
        /// and only the ViewRegister handlers switch it.
        /// </summary>
        private EventHandlerDelegateCommand _viewIso27001ControlsCommand;
        private EventHandlerDelegateCommand _viewAssetOwnerRolesCommand;
        private EventHandlerDelegateCommand _viewAssetCategoriesCommand;
        private EventHandlerDelegateCommand _viewAssetLocationsCommand;
        private EventHandlerDelegateCommand _viewAssetsCommand;
        private EventHandlerDelegateCommand _viewThreatsCommand;
        private EventHandlerDelegateCommand _viewIsmsDocumentsCommand;

        #endregion

        #region Properties

        public Project CurrentProject {
            get { return _currentProject; }
            // Order matters: the field is stored first so UserSession and the command flags read
            // the new value, and the change notification comes last so listeners see a consistent
            // state. For example, opening a project sets new and open to disabled, close to
            // enabled, and all seven data-view commands to enabled; setting null reverses each of
            // these.
            private set {
                _currentProject = value;
                // Publishes the project to UserSession so code outside this view model can reach
                // the open project.
                UserSession.CurrentProject = CurrentProject;

                _newProjectCommand.IsEnabled = (_currentProject == null);
                _openProjectCommand.IsEnabled = (_currentProject == null);
                _closeProjectCommand.IsEnabled = (_currentProject != null);
                EnableViewCommands(_currentProject != null);

                OnPropertyChanged(CurrentProjectPropertyName);
            }
        }

        public EventHandlerDelegateCommand ExitCommand {
            get {
                return _exitCommand;
            }
        }

        public EventHandlerDelegateCommand NewProjectCommand {
            get {
                return _newProjectCommand;
            }
        }

        public EventHandlerDelegateCommand OpenProjectCommand {
            get {
                return _openProjectCommand;
            }
        }

        public EventHandlerDelegateCommand CloseProjectCommand {
            get {
                return _closeProjectCommand;
            }
        }

        public EventHandlerDelegateCommand ViewSoaCommand {
            get {
                return _viewSoaCommand;
            }
        }

        public EventHandlerDelegateCommand ViewIso27001ControlsCommand {
            get {
                return _viewIso27001ControlsCommand;
            }
        }

        public EventHandlerDelegateCommand ViewAssetOwnerRolesCommand {
            get {
                return _viewAssetOwnerRolesCommand;
            }
        }

        public EventHandlerDelegateCommand ViewAssetCategoriesCommand {
            get {
                return _viewAssetCategoriesCommand;
            }
        }

        public EventHandlerDelegateCommand ViewAssetLocationsCommand {
            get {
                return _viewAssetLocationsCommand;
            }
        }

        public EventHandlerDelegateCommand ViewAssetsCommand {
            get {
                return _viewAssetsCommand;
            }
        }

        public EventHandlerDelegateCommand ViewThreatsCommand {
            get {
                return _viewThreatsCommand;
            }
        }

        /// <summary>
        /// The property name has no Command suffix, so bindings must use ViewIsmsDocuments.
        /// </summary>
        public EventHandlerDelegateCommand ViewIsmsDocuments {
            get {
                return _viewIsmsDocumentsCommand;
            }
        }

        #endregion

        /// <summary>
        /// Leaves View null; it must be assigned before the exit command runs, since that handler
        /// calls View.Close.
        /// </summary>
        public MainViewModel()
            : this(null) {
        }

        /// <summary>
        /// CurrentProject is still null here, so new and open start enabled and close starts
        /// disabled. Commands created without a flag are switched off by the EnableViewCommands
        /// call at the end.
        /// </summary>
        public MainViewModel(IView view) {
            View = view;
            _exitCommand = new EventHandlerDelegateCommand(ExitCommandHandler, true);
            _newProjectCommand = new EventHandlerDelegateCommand(NewProjectCommandHandler, CurrentProject == null);
            _openProjectCommand = new EventHandlerDelegateCommand(OpenProjectCommandHandler, CurrentProject == null);
            _closeProjectCommand = new EventHandlerDelegateCommand(CloseProjectCommandHandler, CurrentProject != null);
            _viewSoaCommand = new EventHandlerDelegateCommand(ViewSoaCommandHandler);
            _viewIso27001ControlsCommand = new EventHandlerDelegateCommand(ViewIso27001ControlsCommandHandler, true);
            _viewAssetOwnerRolesCommand = new EventHandlerDelegateCommand(ViewAssetOwnerRolesCommandHandler);
            _viewAssetCategoriesCommand = new EventHandlerDelegateCommand(ViewAssetCategoriesCommandHandler);
            _viewAssetLocationsCommand = new EventHandlerDelegateCommand(ViewAssetLocationsCommandHandler);
            _viewAssetsCommand = new EventHandlerDelegateCommand(ViewAssetsCommandHandler);
            _viewIsmsDocumentsCommand = new EventHandlerDelegateCommand(ViewIsmsDocumentsCommandHandler);
            _viewThreatsCommand = new EventHandlerDelegateCommand(ViewThreatsCommandHandler);

            // ViewRegister events tracking
            ViewRegister.Instance.ViewRegistered += new EventHandler<ViewRegister.ViewRegisterEventArgs>(Instance_ViewRegistered);
            // Subscribes to the shared ViewRegister instance so this view model can follow child
            // views opened from anywhere.
            ViewRegister.Instance.ViewUnregistered += new EventHandler<ViewRegister.ViewRegisterEventArgs>(Instance_ViewUnregistered);

            // Only enable certain commands if the CurrentProject is not null.
            EnableViewCommands(CurrentProject != null);
        }

        /// <summary>
        /// Re-enables the controls command once an Iso27001ControlsView leaves the register; the
        /// check is an exact type match, so derived views are ignored.
        /// </summary>
        private void Instance_ViewUnregistered(object sender, ViewRegister.ViewRegisterEventArgs e) {
            if (e.View != null && e.View.GetType() == typeof(Iso27001ControlsView)) {
                _viewIso27001ControlsCommand.IsEnabled = true;
            }
        }

        /// <summary>
        /// Disables the controls command while an Iso27001ControlsView is registered, so the menu
        /// cannot open a second one alongside it.
        /// </summary>
        private void Instance_ViewRegistered(object sender, ViewRegister.ViewRegisterEventArgs e) {
            if (e.View != null && e.View.GetType() == typeof(Iso27001ControlsView)) {
                _viewIso27001ControlsCommand.IsEnabled = false;
            }
        }

        #region Event Handlers

        /// <summary>
        /// Pattern shared by every view handler below: the sender is taken as the command, and its
        /// ExecuteParameter is cast to a Form for MdiParent. A null command or a non-Form parameter
        /// throws inside the try and is reported instead of escaping.
        /// </summary>
        private void ViewSoaCommandHandler(object sender, EventArgs e) {
            try {
                EventHandlerDelegateCommand cmd = sender as EventHandlerDelegateCommand;

                // MdiParent is set in the initializer before Show, so the form opens as a child of
                // the main window.
                StatementOfApplicabilityView soaView = new StatementOfApplicabilityView {
                    MdiParent = (System.Windows.Forms.Form)cmd.ExecuteParameter
                };
                soaView.Show();
            } catch (Exception ex) {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error loading Statement of Applicability"));
            }
        }

        private void ViewIso27001ControlsCommandHandler(object sender, EventArgs e) {
            try {
                EventHandlerDelegateCommand cmd = sender as EventHandlerDelegateCommand;

                Iso27001ControlsView view = new Iso27001ControlsView {
                    MdiParent = (System.Windows.Forms.Form)cmd.ExecuteParameter
                };
                view.Show();
            } catch (Exception ex) {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error loading ISO 27001 Controls"));
            }
        }

        private void ViewThreatsCommandHandler(object sender, EventArgs e) {
            try {
                EventHandlerDelegateCommand cmd = sender as EventHandlerDelegateCommand;

                ThreatsAndTreatmentsView view = new ThreatsAndTreatmentsView {
                    MdiParent = (System.Windows.Forms.Form)cmd.ExecuteParameter
                };
                view.Show();
            } catch (Exception ex) {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error loading Threats and Treatments"));
            }
        }

        private void ViewAssetOwnerRolesCommandHandler(object sender, EventArgs e) {
            try {
                EventHandlerDelegateCommand cmd = sender as EventHandlerDelegateCommand;

                // Unlike the SoA, controls, assets and documents views, the three asset lookup
                // views take a string argument in their constructors.
                AssetOwnerRolesView view = new AssetOwnerRolesView("Asset Owner Roles") {
                    MdiParent = (System.Windows.Forms.Form)cmd.ExecuteParameter
                };
                view.Show();
            } catch (Exception ex) {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error loading Asset Owner Roles"));
            }
        }

        private void ViewAssetCategoriesCommandHandler(object sender, EventArgs e) {
            try {
                EventHandlerDelegateCommand cmd = sender as EventHandlerDelegateCommand;

                AssetCategoriesView view = new AssetCategoriesView("Asset Categories") {
                    MdiParent = (System.Windows.Forms.Form)cmd.ExecuteParameter
                };
                view.Show();
            } catch (Exception ex) {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error loading Asset Categories"));
            }
        }

        private void ViewAssetLocationsCommandHandler(object sender, EventArgs e) {
            try {
                EventHandlerDelegateCommand cmd = sender as EventHandlerDelegateCommand;

                AssetLocationsView view = new AssetLocationsView("Asset Locations") {
                    MdiParent = (System.Windows.Forms.Form)cmd.ExecuteParameter
                };
                view.Show();
            } catch (Exception ex) {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error loading Asset Locations"));
            }
        }

        private void ViewAssetsCommandHandler(object sender, EventArgs e) {
            try {
                EventHandlerDelegateCommand cmd = sender as EventHandlerDelegateCommand;

                AssetView view = new AssetView {
                    MdiParent = (System.Windows.Forms.Form)cmd.ExecuteParameter
                };
                view.Show();
            } catch (Exception ex) {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error loading Assets"));
            }
        }

        private void ViewIsmsDocumentsCommandHandler(object sender, EventArgs e) {
            try {
                EventHandlerDelegateCommand cmd = sender as EventHandlerDelegateCommand;

                IsmsDocumentLinkView view = new IsmsDocumentLinkView {
                    MdiParent = (System.Windows.Forms.Form)cmd.ExecuteParameter
                };
                view.Show();
            } catch (Exception ex) {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error loading ISMS Documents"));
            }
        }

        /// <summary>
        /// Touches exactly the seven project-dependent view commands; the ISO 27001 controls
        /// command is deliberately not in this list.
        /// </summary>
        private void EnableViewCommands(bool enable) {
            _viewAssetOwnerRolesCommand.IsEnabled = enable;
            _viewAssetCategoriesCommand.IsEnabled = enable;
            _viewAssetLocationsCommand.IsEnabled = enable;
            _viewAssetsCommand.IsEnabled = enable;
            _viewThreatsCommand.IsEnabled = enable;
            _viewIsmsDocumentsCommand.IsEnabled = enable;
            _viewSoaCommand.IsEnabled = enable;
        }

        /// <summary>
        /// Closing the main view is the whole exit action; no project cleanup happens here.
        /// </summary>
        private void ExitCommandHandler(object sender, EventArgs e) {
            View.Close();
        }

        /// <summary>
        /// The dialog's CurrentProject is reset to null before showing, so only a project produced
        /// inside the dialog is accepted. Both an OK result and a non-null project are required;
        /// cancelling leaves the current state untouched.
        /// </summary>
        private void NewProjectCommandHandler(object sender, EventArgs e) {
            try {
                ProjectView view = new ProjectView();
                view.ViewModel.CurrentProject = null;
                EventHandlerDelegateCommand cmd = sender as EventHandlerDelegateCommand;
                // ExecuteParameter is used with as, so a value that is not a window becomes a null
                // owner rather than an exception.
                System.Windows.Forms.DialogResult result = view.ShowDialog(cmd.ExecuteParameter as System.Windows.Forms.IWin32Window);
                if (result == System.Windows.Forms.DialogResult.OK && view.ViewModel.CurrentProject != null) {
                    CurrentProject = view.ViewModel.CurrentProject;
                }
            } catch (Exception ex) {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error creating ISMS"));
            }
        }

        private void OpenProjectCommandHandler(object sender, EventArgs e) {
            try {
                OpenProjectView view = new OpenProjectView();
                // Here sender is cast directly, so a sender that is not a command throws
                // InvalidCastException, which the catch reports.
                System.Windows.Forms.DialogResult result = view.ShowDialog(((EventHandlerDelegateCommand)sender).ExecuteParameter as System.Windows.Forms.IWin32Window);
                if (result == System.Windows.Forms.DialogResult.OK && view.ViewModel.SelectedProject != null) {
                    // With as, a selected item that is not a Project yields null, and the setter
                    // then applies the no-project state, disabling the view commands.
                    CurrentProject = view.ViewModel.SelectedProject as Project;
                }
            } catch (Exception ex) {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error opening ISMS"));
            }
        }

        private void CloseProjectCommandHandler(object sender, EventArgs e) {
            try {
                // Only acts when ExecuteParameter is a MainView; any other parameter makes the
                // command do nothing and the project stays open.
                MainView view = ((EventHandlerDelegateCommand)sender).ExecuteParameter as MainView;
                if (view != null) {
                    // The project is cleared before the child views close, so the view commands
                    // are already disabled while those windows shut.
                    CurrentProject = null;
                    view.CloseProjectRelatedViews();
                }
            } catch (Exception ex) {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error closing ISMS"));
            }
        }

        #endregion
    }
}
