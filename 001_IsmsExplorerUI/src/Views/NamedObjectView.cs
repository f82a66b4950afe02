using System;
using System.ComponentModel;
using System.Windows.Forms;

using Telerik.WinControls.UI;

using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models;

namespace IsmsExplorer.UI.Views
{
    /// <summary>
    /// Base form for editing a list of named items (asset categories, locations, owner roles). A
    /// subclass creates its view model, hooks the two handlers below and binds the list and the name
    /// box in OnNamedObjectViewLoad.
    /// </summary>
    public partial class NamedObjectView : RadForm, INamedObjectView
    {
        public NamedObjectView(string title)
        {
            InitializeComponent();
            Text = title;
        }

        public NamedObjectViewModel ViewModel { get; set; }

        private void NamedObjectView_Load(object sender, EventArgs e)
        {
            OnNamedObjectViewLoad();
        }

        protected virtual void OnNamedObjectViewLoad()
        {
        }

        protected void ViewModel_ErrorOccurred(object sender, ErrorInfoEventArgs e)
        {
            UIHelper.ShowErrorMessage(this, e.Message, e.Caption);
        }

        /// <summary>
        /// The view model does not copy the selected item's name into Name, so the view does it on
        /// a new selection and when edit mode ends (Cancel Changes leaves the edited text behind).
        /// </summary>
        protected void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case NamedObjectViewModel.SelectedItemPropertyName:
                    ShowSelectedName();
                    UpdateCommands();
                    break;
                case NamedObjectViewModel.InEditModePropertyName:
                    // While editing, the name box is open and the list is locked on the edited item.
                    txtName.ReadOnly = !ViewModel.InEditMode;
                    listBox1.Enabled = !ViewModel.InEditMode;
                    if (!ViewModel.InEditMode)
                    {
                        ShowSelectedName();
                    }
                    UpdateCommands();
                    break;
                case NamedObjectViewModel.IsDirtyPropertyName:
                    UpdateCommands();
                    break;
                case NamedObjectViewModel.ItemAddedPropertyName:
                    // The view model leaves selecting the added item to the view.
                    ViewModel.SelectedItem = ViewModel.AddedItem;
                    break;
            }
        }

        /// <summary>
        /// Goes through the name box, whose binding sets Name.
        /// </summary>
        private void ShowSelectedName()
        {
            INamedObject item = ViewModel.SelectedItem as INamedObject;
            txtName.Text = item != null ? item.Name : string.Empty;
        }

        /// <summary>
        /// Copies each command's enabled flag onto its button, once the view model has worked
        /// them out (nothing else does so for an empty list, and Add must then be possible).
        /// </summary>
        protected void UpdateCommands()
        {
            ViewModel.UpdateCommands();
            btnEdit.Enabled = ViewModel.EditCommand.IsEnabled;
            btnSave.Enabled = ViewModel.SaveCommand.IsEnabled;
            btnAdd.Enabled = ViewModel.AddCommand.IsEnabled;
            btnDelete.Enabled = ViewModel.DeleteCommand.IsEnabled;
            btnCancelChanges.Enabled = ViewModel.CancelChangesCommand.IsEnabled;
        }

        private void Execute(EventHandlerDelegateCommand command)
        {
            if (command.CanExecute(this))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    command.Execute(this);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            Execute(ViewModel.EditCommand);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Execute(ViewModel.SaveCommand);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Execute(ViewModel.AddCommand);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Execute(ViewModel.DeleteCommand);
        }

        private void btnCancelChanges_Click(object sender, EventArgs e)
        {
            Execute(ViewModel.CancelChangesCommand);
        }
    }
}
