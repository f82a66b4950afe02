/*
 * Hosts an asset editing form with a list of assets beside editors for name, category, owner,
 * location and C-I-A value, all bound to an AssetViewModel created in the constructor. WinForms
 * data bindings push each edit to the view model as the control property changes. The form listens
 * to the view model's PropertyChanged to refresh its caption and button states. Button clicks run
 * the view model's commands after a CanExecute check. The form registers with ViewRegister when
 * constructed and unregisters, detaching its view-model handlers, when closed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.UI.Common;
using IsmsExplorer.Model;

namespace IsmsExplorer.UI.Views
{
    public partial class AssetView : RadForm, IView
    {
        public AssetView()
        {
            // Must run first, because the bindings and button updates below touch the controls
            // created here.
            this.InitializeComponent();

            // The view model is built around this view and must exist before the subscriptions,
            // bindings and command reads that follow, which all dereference ViewModel.
            this.ViewModel = new IsmsExplorer.UI.Models.AssetViewModel(this);
            this.Title = PLAIN_TITLE;
            this.ViewModel.PropertyChanged += this.ViewModel_PropertyChanged;
            this.ViewModel.ErrorOccurred += this.ViewModel_ErrorOccurred;

            this.listAssets.SortStyle = Telerik.WinControls.Enumerations.SortStyle.Ascending;

            // Bind the view's properties to the view model
            bool bind = true;
            // Subscriptions are in place before binding, so changes raised while bindings attach
            // are already routed. UpdateTitle then shows "Assets", and UpdateCommands copies each
            // command's initial IsEnabled onto its button.
            this.BindViewToModel(bind);
            this.UpdateTitle();
            this.UpdateCommands();

            // Paired with UnregisterView in OnFormClosed.
            ViewRegister.Instance.RegisterView(this);
        }

        /// <summary>
        /// The view model of the view.
        /// </summary>
        public IsmsExplorer.UI.Models.AssetViewModel ViewModel { get; set; }

        #region IView implementation

        /// <summary>
        /// The explicit IView members forward to the Form's own members, so code holding only an
        /// IView can show, close and observe this form.
        /// </summary>
        void IView.Show()
        {
            base.Show();
        }

        DialogResult IView.DialogResult
        {
            get
            {
                return this.DialogResult;
            }
            set
            {
                this.DialogResult = value;
            }
        }

        DialogResult IView.ShowDialog(IWin32Window owner)
        {
            return this.ShowDialog(owner);
        }

        void IView.Close()
        {
            this.Close();
        }

        event FormClosingEventHandler IView.FormClosing
        {
            add { this.FormClosing += value; }
            remove { this.FormClosing -= value; }
        }

        event FormClosedEventHandler IView.FormClosed
        {
            add { this.FormClosed += value; }
            remove { this.FormClosed -= value; }
        }

        /// <summary>
        /// Setting Title does not change the caption by itself; UpdateTitle copies it into Text.
        /// </summary>
        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
            }
        }

        #endregion
               
        #region Event handlers

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Any answer other than Yes cancels the close. Button2, the No button, is the default,
            // so pressing Enter keeps the form open with its edits.
            if (this.ViewModel.IsDirty)
            {
                if (UIHelper.ShowYesNoQuestion(this, "There are unsaved changes, exit without saving?", 
                    MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
            // Raises FormClosing, including to those subscribed through IView.FormClosing.
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Detaching here stops later view-model events from updating or showing messages on a
            // closed form.
            this.ViewModel.PropertyChanged -= this.ViewModel_PropertyChanged;
            this.ViewModel.ErrorOccurred -= this.ViewModel_ErrorOccurred;
            ViewRegister.Instance.UnregisterView(this);
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Bind the view's properties to the view model.
        /// </summary>
        private void BindViewToModel(bool bind)
        {
            // True attaches every binding and data source. False clears them in the same groups
            // and sets each data source to null.
            if (bind)
            {
                // Properties
                this.listAssets.DisplayMember = "Name";
                // Binding SelectedValue with OnPropertyChanged writes SelectedAsset as soon as the
                // selection moves, not when focus leaves the list.
                this.listAssets.DataBindings.Add("SelectedValue", this.ViewModel, "SelectedAsset", false, DataSourceUpdateMode.OnPropertyChanged);
                this.listAssets.DataSource = this.ViewModel.AssetSource;
                
                this.txtName.DataBindings.Add("Text", this.ViewModel, "Name", false, DataSourceUpdateMode.OnPropertyChanged);

                this.cbCategory.DataBindings.Add("SelectedValue", this.ViewModel, "SelectedCategory", false, DataSourceUpdateMode.OnPropertyChanged);
                this.cbLocation.DataBindings.Add("SelectedValue", this.ViewModel, "SelectedLocation", false, DataSourceUpdateMode.OnPropertyChanged);
                this.cbOwner.DataBindings.Add("SelectedValue", this.ViewModel, "SelectedRole", false, DataSourceUpdateMode.OnPropertyChanged);
                
                // The designer gives this box the mask "0", so it accepts one digit. Its text
                // flows to ValueCIA on each change.
                this.txtValueCIA.DataBindings.Add("Text", this.ViewModel, "ValueCIA", false, DataSourceUpdateMode.OnPropertyChanged);

                this.cbCategory.DisplayMember = "Name";
                this.cbCategory.DataSource = this.ViewModel.AssetCategoriesSource;

                this.cbLocation.DisplayMember = "Name";
                this.cbLocation.DataSource = this.ViewModel.AssetLocationsSource;

                this.cbOwner.DisplayMember = "Name";
                this.cbOwner.DataSource = this.ViewModel.AssetOwnerRolesSource;
            }
            else
            {
                this.listAssets.DataBindings.Clear();
                this.listAssets.DataSource = null;

                this.txtName.DataBindings.Clear();

                this.cbCategory.DataBindings.Clear();
                this.cbLocation.DataBindings.Clear();
                this.cbOwner.DataBindings.Clear();

                this.txtValueCIA.DataBindings.Clear();

                this.cbCategory.DataSource = null;
                this.cbLocation.DataSource = null;
                this.cbOwner.DataSource = null;
            }
        }
        
        private void AssetView_Load(object sender, EventArgs e)
        {
            // With an empty asset source nothing is selected, and the editors keep whatever the
            // view model supplies.
            if (this.listAssets.Items.Count > 0)
            {
                this.listAssets.SelectedIndex = 0;  // Automatically display the first item
            }
        }

        private void ViewModel_ErrorOccurred(object sender, IsmsExplorer.UI.Models.ErrorInfoEventArgs e)
        {
            UIHelper.ShowErrorMessage(this, e.Message, e.Caption);
        }

        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only SelectedAsset and IsDirty change the form; every other property name is ignored
            // here because bindings already handle it.
            switch (e.PropertyName)
            {
                case "SelectedAsset":
                    this.OnSelectedAssetChanged();
                    break;
                case "IsDirty":
                    this.OnIsDirtyChanged();
                    break;
                default:
                    break;
            }
        }
                
        private void OnIsDirtyChanged()
        {
            if (this.ViewModel.IsDirty)
            {
                // The trailing asterisk marks unsaved edits. It is removed once IsDirty turns
                // false again.
                this.Title = "Assets*";                
            }
            else
            {
                this.Title = PLAIN_TITLE;
            }
            // Both steps are needed: the caption follows Title only through UpdateTitle, and the
            // Save and Cancel buttons follow the commands' changed IsEnabled only through
            // UpdateCommands.
            this.UpdateTitle();
            this.UpdateCommands();
        }

        private void OnSelectedAssetChanged()
        {
            this.UpdateCommands();
        }

        /// <summary>
        /// Updates the title of the view.
        /// </summary>
        private void UpdateTitle()
        {
            this.Text = this.Title;
        }
        
        private void listAssets_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
        }

        private void cbCategory_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
        }

        private void cbOwner_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
        }
        
        private void cbLocation_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
        }

        private void txtValueCIA_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Skipping Execute when CanExecute is false leaves the form unchanged. The finally
            // block restores the default cursor even if saving throws.
            if (this.ViewModel.SaveCommand.CanExecute(this))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.ViewModel.SaveCommand.Execute(this);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void btnCancelChanges_Click(object sender, EventArgs e)
        {
            if (this.ViewModel.CancelChangesCommand.CanExecute(this))
            {
                // No wait cursor is set here, unlike the other command buttons.
                this.ViewModel.CancelChangesCommand.Execute(this);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (this.ViewModel.AddCommand.CanExecute(this))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Focus moves to the name box before the command runs, so the new asset's name
                    // can be typed straight away.
                    this.txtName.Focus();
                    this.ViewModel.AddCommand.Execute(this);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.ViewModel.DeleteCommand.CanExecute(this))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Deleting runs under the wait cursor. The cursor is restored in finally
                    // whether or not the command throws.
                    this.ViewModel.DeleteCommand.Execute(this);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (this.ViewModel.RefreshCommand.CanExecute(this))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Refresh follows the same CanExecute check and cursor handling as Save.
                    this.ViewModel.RefreshCommand.Execute(this);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        #endregion

        /// <summary>
        /// Updates the all commands on the view.
        /// </summary>
        protected void UpdateCommands()
        {
            // Reads IsEnabled rather than calling CanExecute. It runs at construction and whenever
            // IsDirty or SelectedAsset changes, so any other change to a command's state is not
            // shown until one of those fires.
            this.btnRefresh.Enabled = this.ViewModel.RefreshCommand.IsEnabled;
            this.btnAdd.Enabled = this.ViewModel.AddCommand.IsEnabled;
            this.btnDelete.Enabled = this.ViewModel.DeleteCommand.IsEnabled;
            this.btnCancelChanges.Enabled = this.ViewModel.CancelChangesCommand.IsEnabled;
            this.btnSave.Enabled = this.ViewModel.SaveCommand.IsEnabled;
        }

        /// <summary>
        /// The title of the View.
        /// </summary>
        private string _title;
        /// <summary>
        /// Caption used whenever there are no unsaved changes, and at construction.
        /// </summary>
        private const string PLAIN_TITLE = "Assets";
    }
}
