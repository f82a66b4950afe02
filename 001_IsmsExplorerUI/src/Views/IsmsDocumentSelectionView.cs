/*
 * Offers a dialog for choosing one document link from a grid. The constructor creates the view
 * model and defines the grid's columns. The caller sets ProjectID, which is passed through to the
 * view model, and shows the dialog. Load binds the grid to DocumentsSource, and Select closes with
 * OK only when a document is selected, which the caller then reads through SelectedDocument.
 */
using System;
using System.Windows.Forms;

using Telerik.WinControls.UI;

using IsmsExplorer.Model.Documents;
using IsmsExplorer.UI.Models;

namespace IsmsExplorer.UI.Views
{
    /// <summary>
    /// Picks one document link of an ISMS: the scope and SoA documents of an ISMS, a SoA item's
    /// reference, a control's documentation.
    /// </summary>
    public partial class IsmsDocumentSelectionView : RadForm
    {
        public IsmsDocumentSelectionView()
        {
            InitializeComponent();
            ViewModel = new IsmsDocumentSelectionViewModel();
            InitialiseDocumentsGrid();
        }

        public IsmsDocumentSelectionViewModel ViewModel { get; private set; }

        /// <summary>
        /// The value is held only by the view model; the form keeps no copy.
        /// </summary>
        public int ProjectID
        {
            get { return ViewModel.ProjectID; }
            set { ViewModel.ProjectID = value; }
        }

        /// <summary>
        /// Read after the dialog ends with OK.
        /// </summary>
        public IsmsDocumentLink SelectedDocument
        {
            get { return ViewModel.SelectedDocument; }
        }

        /// <summary>
        /// Defines two explicit columns bound to DocumentName and DocumentURL, with Fill sizing
        /// sharing the width.
        /// </summary>
        void InitialiseDocumentsGrid()
        {
            gvDocuments.SelectionMode = GridViewSelectionMode.FullRowSelect;
            gvDocuments.MasterTemplate.AutoGenerateColumns = false;
            gvDocuments.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            GridViewTextBoxColumn documentNameColumn = new GridViewTextBoxColumn();
            documentNameColumn.Name = "documentNameColumn";
            documentNameColumn.HeaderText = "Document";
            documentNameColumn.FieldName = "DocumentName";
            gvDocuments.MasterTemplate.Columns.Add(documentNameColumn);

            GridViewTextBoxColumn documentUrlColumn = new GridViewTextBoxColumn();
            documentUrlColumn.Name = "documentUrlColumn";
            documentUrlColumn.HeaderText = "Location";
            documentUrlColumn.FieldName = "DocumentURL";
            gvDocuments.MasterTemplate.Columns.Add(documentUrlColumn);
        }

        void IsmsDocumentSelectionView_Load(object sender, EventArgs e)
        {
            // The grid moves the source's current position, which is the selected document.
            gvDocuments.DataSource = ViewModel.DocumentsSource;
            // Select starts enabled only when a document is already selected at load.
            btnSelect.Enabled = ViewModel.SelectedDocument != null;
        }

        void btnSelect_Click(object sender, EventArgs e)
        {
            // The null check keeps the dialog open when nothing is selected, so OK always comes
            // with a document to read.
            if (ViewModel.SelectedDocument != null)
            {
                DialogResult = DialogResult.OK;
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the dialog without a selection.
            DialogResult = DialogResult.Cancel;
        }
    }
}
