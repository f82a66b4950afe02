/*
 * A modal picker form that lists ISO 27001 controls in a read-only, filterable grid. The
 * constructor builds the designer controls and then adds three explicit columns. On Load the form
 * applies MultipleSelection, fetches every control from Iso27001ControlService and wraps the list
 * in a BindingList and a BindingSource bound to the grid. It then best-fits the columns. Select
 * and Cancel only set DialogResult, so callers read SelectedControls once the dialog returns.
 */
using IsmsExplorer.Model.Iso27001;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using IsmsExplorer.Application.Iso27001;
using IsmsExplorer.UI.Common;

namespace IsmsExplorer.UI.Views
{
    public partial class Iso27001ControlSelectionView : Telerik.WinControls.UI.RadForm, IView
    {
        /// <summary>
        /// Backing store for SelectedControls. It is refilled only while rows are selected, so it
        /// keeps its last contents otherwise.
        /// </summary>
        List<Iso27001Control> _selectedControls = new List<Iso27001Control>();
        BindingSource _isoControlsSource = new BindingSource();
        BindingList<Iso27001Control> _isoControlsList;

        /// <summary>
        /// Anything assigned here before Load is replaced when Load builds a new list.
        /// </summary>
        public BindingList<Iso27001Control> IsoControlsList
        {
            get { return _isoControlsList; }
            set { _isoControlsList = value; }
        }

        /// <summary>
        /// Load also replaces this with a new BindingSource.
        /// </summary>
        public BindingSource IsoControlsSource
        {
            get { return _isoControlsSource; }
            set { _isoControlsSource = value; }
        }

        /// <summary>
        /// With no selected rows the previous contents are returned, which is empty if no row was
        /// ever selected. Rows whose bound item is not an Iso27001Control are skipped. The result
        /// is a read-only wrapper over the shared list, so a later read that refills the list also
        /// changes what earlier results show.
        /// </summary>
        public IList<Iso27001Control> SelectedControls
        {
            get
            {
                if (gvControls.SelectedRows.Count > 0)
                {
                    _selectedControls.Clear();
                    foreach (GridViewRowInfo r in gvControls.SelectedRows)
                    {
                        Iso27001Control ctl = r.DataBoundItem as Iso27001Control;
                        if (ctl != null)
                        {
                            _selectedControls.Add(ctl);
                        }
                    }
                }
                return _selectedControls.AsReadOnly();
            }
        }

        /// <summary>
        /// Read only in Load, so it must be set before the form is shown.
        /// </summary>
        public bool MultipleSelection { get; set; }

        public Iso27001ControlSelectionView()
        {
            this.InitializeComponent();
            this.InitialiseIsoControlsGrid();
        }


        void InitialiseIsoControlsGrid()
        {
            gvControls.ViewRowFormatting += new RowFormattingEventHandler(gv_ViewRowFormatting);
            gvControls.EnableFiltering = true;
            // MultipleSelection is applied on Load, because callers set it after the constructor.
            gvControls.SelectionMode = GridViewSelectionMode.FullRowSelect;
            gvControls.AllowAddNewRow = false;
            gvControls.AllowAutoSizeColumns = true;
            gvControls.AllowEditRow = false;
            gvControls.AllowDeleteRow = false;
            gvControls.AllowDragToGroup = false;
            gvControls.AutoSizeRows = true;

            // With auto-generation off, only the three columns below appear, and each one binds
            // through its FieldName to the control property of that name.
            this.gvControls.MasterTemplate.AutoGenerateColumns = false;
            this.gvControls.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            // 
            // referenceIDColumn
            // 
            GridViewTextBoxColumn referenceIDColumn = new GridViewTextBoxColumn();
            referenceIDColumn.Name = "referenceIDColumn";
            referenceIDColumn.HeaderText = "Reference";
            referenceIDColumn.FieldName = "ReferenceID";
            referenceIDColumn.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            referenceIDColumn.AutoSizeMode = BestFitColumnMode.HeaderCells;
            this.gvControls.MasterTemplate.Columns.Add(referenceIDColumn);

            // 
            // isoControlNameColumn
            // 
            GridViewTextBoxColumn isoControlNameColumn = new GridViewTextBoxColumn();
            isoControlNameColumn.Name = "isoControlNameColumn";
            isoControlNameColumn.HeaderText = "Control Name";
            isoControlNameColumn.FieldName = "Name";
            isoControlNameColumn.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
            this.gvControls.MasterTemplate.Columns.Add(isoControlNameColumn);
            // 
            // isoControlDescriptionColumn
            // 
            GridViewTextBoxColumn isoControlDescriptionColumn = new GridViewTextBoxColumn();
            isoControlDescriptionColumn.Name = "isoControlDescriptionColumn";
            isoControlDescriptionColumn.HeaderText = "Description";
            isoControlDescriptionColumn.FieldName = "Description";
            isoControlDescriptionColumn.WrapText = true;
            isoControlDescriptionColumn.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
            this.gvControls.MasterTemplate.Columns.Add(isoControlDescriptionColumn);
        }

        /// <summary>
        /// Header rows get a bold font. Data rows have their local fill, back colour, colour count
        /// and fore colour cleared, so they fall back to the theme's styling.
        /// </summary>
        void gv_ViewRowFormatting(object sender, RowFormattingEventArgs e)
        {
            if (e.RowElement is GridTableHeaderRowElement)
            {
                // A header already made bold keeps its font, so no new one is made each time.
                if (!e.RowElement.Font.Bold)
                {
                    e.RowElement.Font = new Font(e.RowElement.Font, FontStyle.Bold);
                }
            }
            else
            {
                e.RowElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
                e.RowElement.ResetValue(LightVisualElement.BackColorProperty, ValueResetFlags.Local);
                e.RowElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
                e.RowElement.ResetValue(LightVisualElement.ForeColorProperty, ValueResetFlags.Local);
            }
        }

        void Iso27001ControlSelectionView_Load(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Applied here rather than in the constructor, so a value the caller sets after
                // construction still takes effect.
                gvControls.MultiSelect = this.MultipleSelection;
                // An exception from the service is not caught here; the finally only restores the
                // cursor.
                _isoControlsList = new BindingList<Iso27001Control>(Iso27001ControlService.FindAllControls(null));
                _isoControlsSource = new BindingSource();
                _isoControlsSource.DataSource = _isoControlsList;
                this.gvControls.DataSource = _isoControlsSource;
                // Best-fitting runs after binding, because the DisplayedDataCells columns size to
                // the loaded rows.
                this.gvControls.Columns["referenceIDColumn"].BestFit();
                this.gvControls.Columns["isoControlNameColumn"].BestFit();
                this.gvControls.Columns["isoControlDescriptionColumn"].BestFit();
                UpdateCommands();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Select is enabled only if rows are selected when this runs, and within this form it runs
        /// only on Load.
        /// </summary>
        void UpdateCommands()
        {
            this.btnCancel.Enabled = true;
            this.btnSelect.Enabled = gvControls.SelectedRows.Count > 0;
        }

        #region Events
        void txtFilter_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For a modal form, setting DialogResult closes it; SelectedControls then gives the chosen
        /// rows.
        /// </summary>
        void btnSelect_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }


        private void timer1_Tick(object sender, EventArgs e)
        {

        }

        #endregion

    }
}
