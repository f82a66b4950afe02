/*
 * Backs a dialog that creates a new ISMS project or edits an existing one. Assigning
 * CurrentProject copies the project into the editable properties with dirty tracking switched off,
 * then refreshes which commands are enabled. Later edits to the name, start date or either
 * document link set IsDirty, and that enables the create/save command. That handler builds a fresh
 * Project from the edited values, keeping the loaded project's ID, then validates it, saves it
 * through ProjectService and sets the view's DialogResult to OK. If anything fails, the exception
 * is reported through OnErrorOccurred instead. The two view commands hand the linked document's
 * URL to Process.Start.
 */
using System;
using System.Windows.Forms;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.UI.Common;
using IsmsExplorer.Application.Projects;

namespace IsmsExplorer.UI.Models
{
    public class ProjectViewModel : ViewModelBase<IView>
    {
        /// <summary>
        /// Declared with new, so it hides a member of the same name in ViewModelBase.
        /// </summary>
        public new const string CurrentProjectPropertyName = "CurrentProject";
        public const string ScopeDocumentPropertyName = "ScopeDocument";
        public const string SoaDocumentPropertyName = "SoaDocument";
        public const string IsDirtyPropertyName = "IsDirty";
        
        /// <summary>
        /// While false, OnFieldChanged leaves IsDirty alone; UpdateProjectFields clears it while it
        /// loads values.
        /// </summary>
        private bool _markDirty = true;
        private bool _isDirty;
        private Project _currentProject;
        /// <summary>
        /// A new project's start date defaults to when this view model was constructed.
        /// </summary>
        private DateTime _projectStartDate = DateTime.Now;
        private string _projectName;
        private IsmsDocumentLink _scopeDocument;
        private IsmsDocumentLink _soaDocument;

        private EventHandlerDelegateCommand _createSaveCommand;
        private EventHandlerDelegateCommand _changeScopeCommand;
        private EventHandlerDelegateCommand _viewScopeCommand;
        private EventHandlerDelegateCommand _changeSoaCommand;
        private EventHandlerDelegateCommand _viewSoaCommand;

        /// <summary>
        /// The setter refreshes the commands and raises the change even when the value is
        /// unchanged, which keeps the save command in step with the flag.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                UpdateCommands();
                OnPropertyChanged(IsDirtyPropertyName);
            }
        }

        public DateTime ProjectStartDate
        {
            get { return _projectStartDate; }
            set
            {
                _projectStartDate = value;
                OnFieldChanged();
            }
        }

        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                _projectName = value;
                OnFieldChanged();
            }
        }

        /// <summary>
        /// The change runs only when the new link differs under !=, so assigning the same link
        /// neither marks the model dirty nor raises a change.
        /// </summary>
        public IsmsDocumentLink SoaDocument
        {
            get { return _soaDocument; }
            set
            {
                if (_soaDocument != value)
                {
                    _soaDocument = value;
                    OnFieldChanged();
                    OnPropertyChanged(SoaDocumentPropertyName);
                }
            }
        }

        public IsmsDocumentLink ScopeDocument
        {
            get { return _scopeDocument; }
            set
            {
                if (_scopeDocument != value)
                {
                    _scopeDocument = value;
                    OnFieldChanged();
                    OnPropertyChanged(ScopeDocumentPropertyName);
                }
            }
        }

        /// <summary>
        /// Loads the project's values into the editable properties, or resets them when null, then
        /// re-evaluates the commands.
        /// </summary>
        public Project CurrentProject
        {
            get { return _currentProject; }
            set
            {
                _currentProject = value;
                UpdateProjectFields();
                UpdateCommands();
            }
        }

        /// <summary>
        /// True until a project is loaded or a save succeeds, because the save handler stores the
        /// saved project in _currentProject.
        /// </summary>
        public bool IsNewProject
        {
            get { return _currentProject == null; }
        }

        public EventHandlerDelegateCommand CreateSaveCommand
        {
            get { return _createSaveCommand; }
        }
        
        public EventHandlerDelegateCommand ChangeScopeCommand
        {
            get { return _changeScopeCommand; }
        }

        public EventHandlerDelegateCommand ViewScopeCommand
        {
            get { return _viewScopeCommand; }
        }

        public EventHandlerDelegateCommand ChangeSoaCommand
        {
            get { return _changeSoaCommand; }
        }

        public EventHandlerDelegateCommand ViewSoaCommand
        {
            get { return _viewSoaCommand; }
        }

        public ProjectViewModel() : this(null) { }

        public ProjectViewModel(IView view)
        {
            View = view;
            
            //default is false since we are displaying project data on the view.
            CancelCommand.IsEnabled = false;

            _createSaveCommand = new EventHandlerDelegateCommand(CreateSaveCommandHandler);
            _changeScopeCommand = new EventHandlerDelegateCommand(ChangeScopeCommandHandler);
            _viewScopeCommand = new EventHandlerDelegateCommand(ViewScopeCommandHandler);
            _changeSoaCommand = new EventHandlerDelegateCommand(ChangeSoaCommandHandler);
            _viewSoaCommand = new EventHandlerDelegateCommand(ViewSoaCommandHandler);
            
            UpdateCommands();
        }

        void CreateSaveCommandHandler(object sender, EventArgs e)
        {
            bool isNewProject = IsNewProject;
            try
            {
                Project p = new Project(ProjectName);
                // ID 0 marks a new project; Validate relies on this to decide whether to check for
                // duplicate names.
                p.ID = CurrentProject != null ? CurrentProject.ID : 0;
                p.StartDate = ProjectStartDate;
                p.ScopeDocument = ScopeDocument;
                p.SoaDocument = SoaDocument;
                
                Validate(p);
                ProjectService.SaveProject(p);
                // Writes the field directly, so the setter does not reload the fields or refresh
                // the commands.
                _currentProject = p;

                UIHelper.ShowInfoMessage(View, String.Format("ISMS successfully {0}", isNewProject ? "created" : "saved"), "");
                View.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Validation failures land here too; DialogResult stays unset in that case, so the
                // dialog remains open for correction.
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error " + (isNewProject ? "creating" : "saving") + " ISMS"));
            }
        }

        protected override void CancelCommandHandler(object sender, EventArgs e)
        {
            View.DialogResult = DialogResult.Cancel;
        }

        void ChangeScopeCommandHandler(object sender, EventArgs e)
        {
        }

        void ViewScopeCommandHandler(object sender, EventArgs e)
        {
            OpenIsmsDocument(ScopeDocument);
        }

        void ChangeSoaCommandHandler(object sender, EventArgs e)
        {
        }

        void ViewSoaCommandHandler(object sender, EventArgs e)
        {
            OpenIsmsDocument(SoaDocument);
        }

        /// <summary>
        /// A null link does nothing. The view commands are disabled in that case anyway, because
        /// UpdateCommands enables them only when a link is set.
        /// </summary>
        void OpenIsmsDocument(IsmsDocumentLink doc)
        {
            if (doc != null)
            {
                try
                {
                    System.Diagnostics.Process.Start(doc.DocumentURL);
                }
                catch (Exception ex)
                {
                    OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, string.Format("Error opening document {0}", doc.DocumentURL)));
                }
            }
        }

        /// <summary>
        /// An empty or null name is rejected for every project. The name lookup runs only for new
        /// projects (ID 0), so an existing project keeps its name without being checked.
        /// </summary>
        void Validate(Project p)
        {
            if (String.IsNullOrEmpty(p.Name))
            {
                throw new Exception("ISMS name cannot be empty");
            }
            else if (p.ID == 0 && ProjectService.GetProjectByName(p.Name) != null)
            {
                throw new Exception("ISMS with same name already exists in database");
            }
        }

        void OnFieldChanged()
        {
            if (_markDirty)
            {
                IsDirty = true;
            }
        }

        /// <summary>
        /// Cancel and both change commands are enabled on every refresh. Save depends on IsDirty,
        /// and each view command depends on its link being non-null.
        /// </summary>
        void UpdateCommands()
        {
            CancelCommand.IsEnabled = true;
            _createSaveCommand.IsEnabled = IsDirty;
            _changeScopeCommand.IsEnabled = true;
            _changeSoaCommand.IsEnabled = true;
            _viewScopeCommand.IsEnabled = ScopeDocument != null;
            _viewSoaCommand.IsEnabled = SoaDocument != null;
        }

        void UpdateProjectFields()
        {
            // The previous flag is restored in finally, so if any assignment or the StartDate cast
            // throws, dirty tracking is not left switched off.
            bool oldMarkDirty = _markDirty;
            try
            {
                _markDirty = false;
                if (_currentProject != null)
                {
                    ProjectName = _currentProject.Name;
                    ProjectStartDate = (DateTime)_currentProject.StartDate;
                    ScopeDocument = _currentProject.ScopeDocument;
                    SoaDocument = _currentProject.SoaDocument;
                }
                else
                {
                    ProjectName = null;
                    // With no project loaded the form shows a blank name, today's date and no
                    // links.
                    ProjectStartDate = DateTime.Now;
                    ScopeDocument = null;
                    SoaDocument = null;
                }
            }
            finally
            {
                _markDirty = oldMarkDirty;
            }
        }
    }
}
