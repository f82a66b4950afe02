/*
 * Runs the ISMS document register form: a list of document links, edit fields for the selected
 * link, and a grid of the ISO controls linked to it. A row change in dgvDocuments moves
 * DocumentSource.Current, which sets the view model's SelectedDocument; the view model's
 * PropertyChanged then leads back to OnSelectedDocumentChanged, which refreshes the fields and
 * buttons. Typing in a field writes the value into the view model, except while _updatingFields is
 * set because the view itself is filling the fields. Buttons run view model commands through
 * ExecuteCommand, which refreshes the enabled states afterwards. The constructor subscribes to
 * three events and the FormClosed handler removes them again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models;
using IsmsExplorer.UI.Properties;

namespace IsmsExplorer.UI.Views
{
    /// <summary>
    /// The ISMS document register of the open ISMS: the document links, the fields of the selected
    /// one, and the ISO controls it documents.
    /// </summary>
    public partial class IsmsDocumentLinkView : RadForm, IView
    {
        public IsmsDocumentLinkView()
        {
            this.InitializeComponent();

            // Each handler added here has a matching removal in IsmsDocumentLinkView_FormClosed,
            // so a new subscription needs one there too.
            this.ViewModel = new IsmsDocumentLinkViewModel(this);
            this.ViewModel.PropertyChanged += this.ViewModel_PropertyChanged;
            this.ViewModel.ErrorOccurred += this.ViewModel_ErrorOccurred;
            // The view model follows DocumentSource.Current for the control list and
            // SelectedDocument for the fields; this handler keeps the two in step.
            this.ViewModel.DocumentSource.CurrentChanged += this.DocumentSource_CurrentChanged;

            // The images and the controls grid columns are set up before BindViewToModel assigns
            // data sources, so the grid shows only the columns defined in
            // InitialiseIsoControlsGrid.
            this.InitialiseDocumentImages();
            this.InitialiseIsoControlsGrid();
            this.BindViewToModel();
            // These two calls run here once because no IsDirty change has been raised yet to
            // trigger them.
            this.UpdateTitle();
            this.UpdateCommands();
        }

        /// <summary>
        /// The view model of the view.
        /// </summary>
        public IsmsDocumentLinkViewModel ViewModel { get; private set; }

        /// <summary>
        /// Set while the view writes the view model's values into the fields, so the fields'
        /// change events do not write them back and mark the document dirty.
        /// </summary>
        private bool _updatingFields;

        private void InitialiseDocumentImages()
        {
            // The keys are those of IsmsDocumentLinkViewModel.GetImageKeyFromDataItem: the file
            // extension plus ".bmp".
            foreach (string name in new string[] { "bak", "bmp", "doc", "docx", "eap", "generic", "gif", "html", "jpg", "pdf", "png", "ppt", "pptx", "rtf", "txt", "xls", "xlsx", "zip" })
            {
                // For example, the resource "docx" is stored under the key "docx.bmp", which is
                // the key dgvDocuments_CellFormatting looks up.
                this.imageListDocuments.Images.Add(name + ".bmp", (Image)Resources.ResourceManager.GetObject(name, Resources.Culture));
            }
        }

        /// <summary>
        /// Makes the controls grid a read-only list with single full-row selection and three
        /// explicit columns, bound by FieldName to ReferenceID, Name and Description of the bound
        /// items.
        /// </summary>
        private void InitialiseIsoControlsGrid()
        {
            gvControls.ReadOnly = true;
            gvControls.MultiSelect = false;
            gvControls.SelectionMode = GridViewSelectionMode.FullRowSelect;
            gvControls.AllowAddNewRow = false;
            gvControls.AllowEditRow = false;
            gvControls.AllowDeleteRow = false;
            gvControls.AllowDragToGroup = false;
            gvControls.AutoSizeRows = true;
            gvControls.EnableFiltering = false;
            // With generation off, only the three columns added below appear, and Fill spreads
            // them across the grid's width.
            gvControls.MasterTemplate.AutoGenerateColumns = false;
            gvControls.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            GridViewTextBoxColumn referenceIDColumn = new GridViewTextBoxColumn();
            referenceIDColumn.Name = "referenceIDColumn";
            referenceIDColumn.HeaderText = "Reference";
            referenceIDColumn.FieldName = "ReferenceID";
            referenceIDColumn.TextAlignment = ContentAlignment.MiddleCenter;
            referenceIDColumn.AutoSizeMode = BestFitColumnMode.HeaderCells;
            gvControls.MasterTemplate.Columns.Add(referenceIDColumn);

            GridViewTextBoxColumn isoControlNameColumn = new GridViewTextBoxColumn();
            isoControlNameColumn.Name = "isoControlNameColumn";
            isoControlNameColumn.HeaderText = "Control Name";
            isoControlNameColumn.FieldName = "Name";
            isoControlNameColumn.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
            gvControls.MasterTemplate.Columns.Add(isoControlNameColumn);

            GridViewTextBoxColumn isoControlDescriptionColumn = new GridViewTextBoxColumn();
            isoControlDescriptionColumn.Name = "isoControlDescriptionColumn";
            isoControlDescriptionColumn.HeaderText = "Description";
            isoControlDescriptionColumn.FieldName = "Description";
            // Together with AutoSizeRows set above, wrapping lets a row grow as tall as its
            // description needs.
            isoControlDescriptionColumn.WrapText = true;
            isoControlDescriptionColumn.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
            gvControls.MasterTemplate.Columns.Add(isoControlDescriptionColumn);
        }

        /// <summary>
        /// Binds the lists to the view model's sources. The edit fields are not bound: the view
        /// model raises no change for them, so UpdateFields copies them in whenever it changes
        /// them itself.
        /// </summary>
        private void BindViewToModel()
        {
            // Assigning the combo's DataSource can select an item and raise SelectedIndexChanged,
            // and the flag stops that handler from writing a repository type into the view model.
            _updatingFields = true;
            try
            {
                // Generation is off so the grid keeps its designer columns, including colImage,
                // which CellFormatting fills.
                this.dgvDocuments.AutoGenerateColumns = false;
                this.dgvDocuments.DataSource = this.ViewModel.DocumentSource;

                // Each item is a Tuple<int, string>; the combo shows Item2, and Item1 is the ID
                // that RepositoryTypeIndex and cbRepositoryType_SelectedIndexChanged work with.
                this.cbRepositoryType.DisplayMember = "Item2";
                this.cbRepositoryType.DataSource = this.ViewModel.RepositoryTypeIdSource;

                this.gvControls.DataSource = this.ViewModel.IsoControlsSource;
            }
            finally
            {
                _updatingFields = false;
            }
        }

        private void IsmsDocumentLinkView_Load(object sender, EventArgs e)
        {
            // The first document is shown on open, as the Assets view does.
            this.ViewModel.SelectedDocument = this.ViewModel.DocumentSource.Current;
            // The explicit call fills the fields even when setting SelectedDocument raises no
            // change.
            this.UpdateFields();
        }

        private void IsmsDocumentLinkView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaching the handlers stops the view model and its source from calling back into
            // the closed form.
            this.ViewModel.DocumentSource.CurrentChanged -= this.DocumentSource_CurrentChanged;
            this.ViewModel.PropertyChanged -= this.ViewModel_PropertyChanged;
            this.ViewModel.ErrorOccurred -= this.ViewModel_ErrorOccurred;
        }

        private void ViewModel_ErrorOccurred(object sender, ErrorInfoEventArgs e)
        {
            UIHelper.ShowErrorMessage(this, e.Message, e.Caption);
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only selection and dirty state are handled here; the field values are copied in by
            // UpdateFields.
            switch (e.PropertyName)
            {
                case IsmsDocumentLinkViewModel.SelectedDocumentPropertyName:
                    this.OnSelectedDocumentChanged();
                    break;
                case IsmsDocumentLinkViewModel.IsDirtyPropertyName:
                    this.UpdateTitle();
                    this.UpdateCommands();
                    break;
                default:
                    break;
            }
        }

        private void DocumentSource_CurrentChanged(object sender, EventArgs e)
        {
            // Setting Position in OnSelectedDocumentChanged raises CurrentChanged again; by then
            // SelectedDocument and Current are the same object, so this guard stops a second
            // assignment.
            if (!object.ReferenceEquals(this.ViewModel.SelectedDocument, this.ViewModel.DocumentSource.Current))
            {
                this.ViewModel.SelectedDocument = this.ViewModel.DocumentSource.Current;
            }
        }

        /// <summary>
        /// A document the view model selects itself (after Save, Delete or Cancel Changes) becomes
        /// the current row. Add selects nothing and leaves the row where it is.
        /// </summary>
        private void OnSelectedDocumentChanged()
        {
            object document = this.ViewModel.SelectedDocument;
            // With no selection the current row is left alone; otherwise IndexOf finds the row
            // holding the same item and Position moves to it.
            if (document != null && !object.ReferenceEquals(document, this.ViewModel.DocumentSource.Current))
            {
                this.ViewModel.DocumentSource.Position = this.ViewModel.DocumentSource.IndexOf(document);
            }
            // The fields and buttons are refreshed in both cases, including after Add, where the
            // row is not moved.
            this.UpdateFields();
            this.UpdateCommands();
        }

        private void UpdateFields()
        {
            // Copies each value from the view model into its box under _updatingFields. Null
            // strings show as empty text, and the document type shows as its integer text, for
            // example 3 as "3".
            _updatingFields = true;
            try
            {
                this.txtName.Text = this.ViewModel.FileName ?? string.Empty;
                this.txtUrl.Text = this.ViewModel.URL ?? string.Empty;
                // An ID with no entry gives -1, which leaves the combo without a selection.
                this.cbRepositoryType.SelectedIndex = this.RepositoryTypeIndex(this.ViewModel.RepositoryTypeID);
                this.txtVersion.Text = this.ViewModel.RepositoryVersion ?? string.Empty;
                this.txtDocumentType.Text = this.ViewModel.DocumentTypeID.ToString();
                this.txtDescription.Text = this.ViewModel.Description ?? string.Empty;
            }
            finally
            {
                _updatingFields = false;
            }
        }

        /// <summary>
        /// Does a linear search of RepositoryTypeIdSource comparing Item1. For example, with [(1,
        /// "a"), (5, "b")], ID 5 gives 1 and ID 7 gives -1.
        /// </summary>
        private int RepositoryTypeIndex(int repositoryTypeID)
        {
            for (int i = 0; i < this.ViewModel.RepositoryTypeIdSource.Count; i++)
            {
                if (((Tuple<int, string>)this.ViewModel.RepositoryTypeIdSource[i]).Item1 == repositoryTypeID)
                {
                    return i;
                }
            }
            return -1;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Each field handler like this one writes back only what the user typed, not what
            // UpdateFields put in the box.
            if (!_updatingFields) this.ViewModel.FileName = this.txtName.Text;
        }

        private void txtUrl_TextChanged(object sender, EventArgs e)
        {
            if (!_updatingFields) this.ViewModel.URL = this.txtUrl.Text;
        }

        private void cbRepositoryType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Position -1 means no item is selected, and the repository type is then left
            // unchanged.
            if (!_updatingFields && e.Position > -1)
            {
                // Turns the chosen position back into an ID through Item1 of the tuple at that
                // position.
                this.ViewModel.RepositoryTypeID = ((Tuple<int, string>)this.ViewModel.RepositoryTypeIdSource[e.Position]).Item1;
            }
        }

        private void txtVersion_TextChanged(object sender, EventArgs e)
        {
            if (!_updatingFields) this.ViewModel.RepositoryVersion = this.txtVersion.Text;
        }

        private void txtDocumentType_TextChanged(object sender, EventArgs e)
        {
            int documentTypeID;
            // Text that does not parse as an int, such as "" or "3a", leaves DocumentTypeID at its
            // last value; "12" sets it to 12.
            if (!_updatingFields && int.TryParse(this.txtDocumentType.Text, out documentTypeID))
            {
                this.ViewModel.DocumentTypeID = documentTypeID;
            }
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            if (!_updatingFields) this.ViewModel.Description = this.txtDescription.Text;
        }

        private void dgvDocuments_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Row -1 is the header, and only the image column is given a value here; the other
            // columns show their bound data.
            if (e.RowIndex > -1 && e.ColumnIndex == this.colImage.Index)
            {
                // The view model works out the key from the row's bound item.
                string key = this.ViewModel.GetImageKeyFromDataItem(this.dgvDocuments.Rows[e.RowIndex].DataBoundItem);
                // Extensions without an image of their own show the generic one.
                e.Value = this.imageListDocuments.Images[key] ?? this.imageListDocuments.Images["generic.bmp"];
            }
        }

        private void dgvDocuments_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row (-1) opens nothing; on a data row it passes that
            // row's item to the view model.
            if (e.RowIndex > -1)
            {
                this.ViewModel.OpenSelectedDocument(this.dgvDocuments.Rows[e.RowIndex].DataBoundItem);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            this.ExecuteCommand(this.ViewModel.BrowseCommand, this);
            // Browse fills the name and URL in the view model, which raises no change for them.
            this.UpdateFields();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.ExecuteCommand(this.ViewModel.SaveCommand, this);
        }

        private void btnCancelChanges_Click(object sender, EventArgs e)
        {
            this.ExecuteCommand(this.ViewModel.CancelChangesCommand, this);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The name box gets focus before Add runs.
            this.txtName.Focus();
            this.ExecuteCommand(this.ViewModel.AddCommand, this);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.ExecuteCommand(this.ViewModel.DeleteCommand, this);
        }

        private void btnAddControls_Click(object sender, EventArgs e)
        {
            // CanExecute is checked first so that the picker dialog does not open when the command
            // is disabled. An empty choice runs nothing.
            if (this.ViewModel.AddIsoControlsForDocumentCommand.CanExecute(this))
            {
                // The command takes the chosen controls as its parameter.
                List<Iso27001Control> controls = UIHelper.SelectIso27001Controls(this, true);
                if (controls.Count > 0)
                {
                    this.ExecuteCommand(this.ViewModel.AddIsoControlsForDocumentCommand, controls);
                }
            }
        }

        private void btnRemoveControl_Click(object sender, EventArgs e)
        {
            this.ExecuteCommand(this.ViewModel.DeleteIsoControlForDocumentCommand, this);
        }

        private void btnRefreshControls_Click(object sender, EventArgs e)
        {
            this.ExecuteCommand(this.ViewModel.RefreshIsoControlsListForDocumentCommand, this);
        }

        /// <summary>
        /// CanExecute is asked with the form, while Execute gets the given parameter, which is the
        /// form itself except for the list of chosen controls. The finally block restores the
        /// cursor even if the command throws, and UpdateCommands runs whether or not the command
        /// ran.
        /// </summary>
        private void ExecuteCommand(EventHandlerDelegateCommand command, object parameter)
        {
            if (command.CanExecute(this))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    command.Execute(parameter);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
            this.UpdateCommands();
        }

        private void UpdateTitle()
        {
            // The asterisk marks unsaved changes; this runs on every IsDirty change.
            this.Text = this.ViewModel.IsDirty ? "ISMS Documents*" : "ISMS Documents";
        }

        /// <summary>
        /// Enabled states are copied from the commands, so this runs after anything that can
        /// change them.
        /// </summary>
        private void UpdateCommands()
        {
            this.btnBrowse.Enabled = this.ViewModel.BrowseCommand.IsEnabled;
            this.btnSave.Enabled = this.ViewModel.SaveCommand.IsEnabled;
            this.btnCancelChanges.Enabled = this.ViewModel.CancelChangesCommand.IsEnabled;
            this.btnAdd.Enabled = this.ViewModel.AddCommand.IsEnabled;
            this.btnDelete.Enabled = this.ViewModel.DeleteCommand.IsEnabled;
            this.btnAddControls.Enabled = this.ViewModel.AddIsoControlsForDocumentCommand.IsEnabled;
            this.btnRemoveControl.Enabled = this.ViewModel.DeleteIsoControlForDocumentCommand.IsEnabled;
            this.btnRefreshControls.Enabled = this.ViewModel.RefreshIsoControlsListForDocumentCommand.IsEnabled;
        }
    }
}
