/*
 * Backs the open-project dialog: loads every project from ProjectService into a list bound through
 * a BindingSource, tracks the selected project and enables the Open and Edit commands from that
 * state. Edit shows a ProjectView modally and, on OK, reloads the list and reselects the edited
 * project; Open sets the view's dialog result to OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Views;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.Application.Projects;

namespace IsmsExplorer.UI.Models
{
    public class OpenProjectViewModel : ViewModelBase<IOpenProjectView>
    {
        public const string SelectedProjectPropertyName = "SelectedProject";

        private IList<Project> _projectsList = new List<Project>();
        private BindingSource _projectsSource = new BindingSource();
        private Project _selectedProject;
        private EventHandlerDelegateCommand _openCommand;
        private EventHandlerDelegateCommand _editCommand;

        public EventHandlerDelegateCommand OpenCommand
        {
            get { return _openCommand; }
        }

        public EventHandlerDelegateCommand EditCommand
        {
            get { return _editCommand; }
        }

        public IList<Project> ProjectsList
        {
            get { return _projectsList; }
            private set { _projectsList = value; }
        }

        public BindingSource ProjectsSource
        {
            get { return _projectsSource; }
            private set { _projectsSource = value; }
        }

        /// <summary>
        /// Typed as object for data binding; anything that is not a Project is stored as null, and
        /// command states are refreshed before the change is announced.
        /// </summary>
        public object SelectedProject
        {
            get { return _selectedProject; }
            set
            {
                _selectedProject = value as Project;
                UpdateCommands();
                OnPropertyChanged(SelectedProjectPropertyName);
            }
        }
        #region Constructors

        public OpenProjectViewModel()
            : this(null)
        {
        }

        public OpenProjectViewModel(IOpenProjectView view)
        {
            // Order matters: UpdateCommands dereferences both commands, so it and the
            // SelectedProject setter may run only after they are created below.
            this.View = view;

            GetModelData();

            _openCommand = new EventHandlerDelegateCommand(OpenCommandHandler, false);
            _editCommand = new EventHandlerDelegateCommand(EditCommandHandler, false);

            UpdateCommands();
        }
        #endregion

        private void GetModelData()
        {
            _projectsList = ProjectService.GetAllProjects();
            _projectsSource.DataSource = _projectsList;
        }

        private void OpenCommandHandler(object sender, System.EventArgs e)
        {
            if (SelectedProject != null)
            {
                View.DialogResult = DialogResult.OK;
            }
        }

        private void EditCommandHandler(object sender, System.EventArgs e)
        {
            try
            {
                using (ProjectView projectView = new ProjectView())
                {
                    projectView.ViewModel.CurrentProject = SelectedProject as Project;

                    EventHandlerDelegateCommand command = sender as EventHandlerDelegateCommand;
                    // The command's ExecuteParameter is used as the owner window; a sender that is
                    // not the command fails here and is reported through OnErrorOccurred in the
                    // catch below.
                    DialogResult result = projectView.ShowDialog(command.ExecuteParameter as IWin32Window);

                    if (result == DialogResult.OK)
                    {
                        Project editedProject = projectView.ViewModel.CurrentProject;
                        // The list is reloaded from ProjectService so the edit shows, then the
                        // project returned by the dialog is selected.
                        GetModelData();
                        SelectedProject = editedProject;
                    }
                }
            }
            catch (System.Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error launching edit ISMS form"));
            }
        }

        /// <summary>
        /// Open depends only on there being at least one project, not on the selection; Edit needs
        /// a selected project.
        /// </summary>
        private void UpdateCommands()
        {
            CancelCommand.IsEnabled = true;

            OpenCommand.IsEnabled = ProjectsList != null && ProjectsList.Count > 0;

            EditCommand.IsEnabled = (SelectedProject != null);
        }
    }
}
