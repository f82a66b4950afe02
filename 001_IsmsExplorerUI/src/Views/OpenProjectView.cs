using System;
using System.ComponentModel;
using System.Windows.Forms;

using Telerik.WinControls.UI;

using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models;

namespace IsmsExplorer.UI.Views
{
    /// <summary>
    /// The Open / Edit ISMS dialog: the list of every ISMS, Open (ends the dialog with OK for the
    /// selected one), Edit (the ISMS dialog in edit mode) and Cancel.
    /// </summary>
    public partial class OpenProjectView : RadForm, IOpenProjectView
    {
        public OpenProjectView()
        {
            InitializeComponent();
            ViewModel = new OpenProjectViewModel(this);
            ViewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);
            ViewModel.ErrorOccurred += new EventHandler<ErrorInfoEventArgs>(ViewModel_ErrorOccurred);
        }

        public OpenProjectViewModel ViewModel { get; private set; }

        private void OpenProjectView_Load(object sender, EventArgs e)
        {
            listProjects.DisplayMember = "Name";
            listProjects.DataSource = ViewModel.ProjectsSource;
            // No ValueMember, so the selected value is the Project itself.
            listProjects.DataBindings.Add("SelectedValue", ViewModel, OpenProjectViewModel.SelectedProjectPropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
            // Selecting the first ISMS means Open always has one to open.
            if (listProjects.Items.Count > 0)
            {
                listProjects.SelectedIndex = 0;
            }
            UpdateCommands();
        }

        private void ViewModel_ErrorOccurred(object sender, ErrorInfoEventArgs e)
        {
            UIHelper.ShowErrorMessage(this, e.Message, e.Caption);
        }

        /// <summary>
        /// Under Mono a binding does not follow changes the view model makes itself (the edited
        /// ISMS after Edit), so the list is moved here.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == OpenProjectViewModel.SelectedProjectPropertyName)
            {
                listProjects.SelectedValue = ViewModel.SelectedProject;
                UpdateCommands();
            }
        }

        private void UpdateCommands()
        {
            btnOpen.Enabled = ViewModel.OpenCommand.IsEnabled;
            btnEdit.Enabled = ViewModel.EditCommand.IsEnabled;
            btnCancel.Enabled = ViewModel.CancelCommand.IsEnabled;
        }

        /// <summary>
        /// The view is the execute parameter: Edit uses it as the owner of the ISMS dialog.
        /// </summary>
        private void Execute(EventHandlerDelegateCommand command)
        {
            if (command.CanExecute(this))
            {
                command.Execute(this);
            }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            Execute(ViewModel.OpenCommand);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Execute(ViewModel.EditCommand);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Execute(ViewModel.CancelCommand);
        }
    }
}
