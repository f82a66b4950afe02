/*
 * Shows a form for one selected asset: its threats, the treatments applied to them, the ISO
 * controls linked to a treatment and the documents linked to a control. All data is read and
 * changed through ThreatsAndTreatmentsViewModel. The constructor builds the grid columns, binds
 * gvThreats and gvTreatment to one shared source, binds gvControls to the ISO-control source and
 * binds lbDocuments to the document source. A right mouse press on any of the four controls stores
 * that control in _rightClickedControl and shows one shared context menu; ctxMnu_DropDownOpening
 * enables its items and the click handlers act by comparing the stored control's Name.
 * Double-clicks and the Delete key reach the same edit, delete and disassociate helpers, and the
 * view model's PropertyChanged drives the asset label and column refits until FormClosed unwires
 * everything.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using IsmsExplorer.UI.Models;
using System.Drawing;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models.DTO;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Model.Documents;

namespace IsmsExplorer.UI.Views
{
    public partial class ThreatsAndTreatmentsView : RadForm, IView
    {
        /// <summary>
        /// Caption set in the constructor after InitializeComponent, replacing the empty Text the
        /// designer assigns.
        /// </summary>
        private const string MAIN_TITLE = "Threats and Treatments";
        /// <summary>
        /// Telerik HTML-like markup for lblThreats, where {0} is the asset name drawn bold in blue
        /// (RGB 0,0,255). With a name of Server01 the label text becomes "&lt;html&gt;Threats for
        /// Asset: &lt;color=0,0,255&gt;&lt;b&gt;Server01&lt;/b&gt;".
        /// </summary>
        private const string THREATS_LABEL = "<html>Threats for Asset: <color=0,0,255><b>{0}</b>";
        /// <summary>
        /// The control on which the right mouse button was last pressed. It is set in
        /// control_MouseDown and compared by Name in the menu's opening and click handlers to
        /// decide what each item does. It is null until the first right-click and keeps its value
        /// after the menu closes.
        /// </summary>
        private Control _rightClickedControl;

        /// <summary>
        /// Created in the constructor. The grids, the list and the event subscriptions are tied to
        /// that instance, so assigning another view model later does not rebind them. FormClosed
        /// unsubscribes and disposes whatever instance the property holds at close.
        /// </summary>
        public ThreatsAndTreatmentsViewModel ViewModel { get; set; }

        public ThreatsAndTreatmentsView()
        {
            // Must run first, because every control used below is created here.
            InitializeComponent();

            this.Text = MAIN_TITLE;

            // Created before the grid setup because both initialisers, and the list binding below,
            // read its sources. The view passes itself to the view model's constructor.
            ViewModel = new ThreatsAndTreatmentsViewModel(this);
            InitialiseThreatsAndTreatmentsGrids();
            InitialiseIsoControlsGrid();

            // DisplayMember is set before DataSource so the list shows DocumentName as soon as
            // items are bound.
            lbDocuments.DisplayMember = "DocumentName";
            lbDocuments.DataSource = ViewModel.DocumentSource;

            // Wire up the right click for the grid views and list so we know which is selected
            gvThreats.MouseDown += new MouseEventHandler(control_MouseDown);
            gvTreatment.MouseDown += new MouseEventHandler(control_MouseDown);
            gvControls.MouseDown += new MouseEventHandler(control_MouseDown);
            lbDocuments.MouseDown += new MouseEventHandler(control_MouseDown);
            // Each menu item has one click handler for all four controls; the handler picks its
            // action from _rightClickedControl.
            ctxMnuAddNew.Click += new EventHandler(ctxMnuAddNew_Click);
            ctxMnuDelete.Click += new EventHandler(ctxMnuDelete_Click);
            ctxMnuEdit.Click += new EventHandler(ctxMnuEdit_Click);
            ctxMnuRefresh.Click += new EventHandler(ctxMnuRefresh_Click);

            // Only SelectedAsset and SelectedThreatAndTreatment changes are acted on (see
            // ViewModel_PropertyChanged). ThreatsAndTreatmentsView_FormClosed removes both
            // subscriptions.
            ViewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);
            ViewModel.ErrorOccurred += new EventHandler<ErrorInfoEventArgs>(ViewModel_ErrorOccurred);

            // Paired with UnregisterView in ThreatsAndTreatmentsView_FormClosed.
            ViewRegister.Instance.RegisterView(this);
        }
        #region Private Methods

        /// <summary>
        /// Sets up gvControls as a single-row-select list with three fixed columns, then binds it
        /// to ViewModel.IsoControlsSource. It runs from the constructor after the view model
        /// exists.
        /// </summary>
        private void InitialiseIsoControlsGrid()
        {
            gvControls.ViewRowFormatting += new RowFormattingEventHandler(gv_ViewRowFormatting);
            gvControls.MultiSelect = false;

            gvControls.EnableFiltering = false;
            gvControls.ShowFilteringRow = false;
            gvControls.SelectionMode = GridViewSelectionMode.FullRowSelect;
            // Adding, editing and deleting rows inside the grid are turned off, so changes go only
            // through the context menu and the Delete key handler.
            gvControls.AllowAddNewRow = false;
            gvControls.AllowAutoSizeColumns = true;
            gvControls.AllowEditRow = false;
            gvControls.AllowDeleteRow = false;
            gvControls.AllowDragToGroup = false;
            gvControls.AutoSizeRows = true;
            // Suppresses the grid's own row menu so that only ctxMnu appears.
            gvControls.ContextMenuOpening += new ContextMenuOpeningEventHandler(gvControls_ContextMenuOpening);
            // With auto-generation off, only the columns added below appear. Each FieldName has to
            // name a property of the bound items, as ReferenceID, Name and Description do.
            gvControls.MasterTemplate.AutoGenerateColumns = false;
            gvControls.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            // ReferenceID
            GridViewTextBoxColumn columnIsoReferenceID = new GridViewTextBoxColumn();
            columnIsoReferenceID.Name = "referenceIDColumn";
            columnIsoReferenceID.HeaderText = "Reference";
            columnIsoReferenceID.FieldName = "ReferenceID";           
            columnIsoReferenceID.TextAlignment = ContentAlignment.MiddleCenter;
            // The reference column is sized to its header text, while the name and description
            // columns fit the cells currently displayed.
            columnIsoReferenceID.AutoSizeMode = BestFitColumnMode.HeaderCells;
            gvControls.MasterTemplate.Columns.Add(columnIsoReferenceID);

            // Name
            GridViewTextBoxColumn columnIsoControlName = new GridViewTextBoxColumn();
            columnIsoControlName.Name = "isoControlNameColumn";
            columnIsoControlName.HeaderText = "Control Name";
            columnIsoControlName.FieldName = "Name";            
            columnIsoControlName.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
            gvControls.MasterTemplate.Columns.Add(columnIsoControlName);

            // Description
            GridViewTextBoxColumn columnIsoControlDescription = new GridViewTextBoxColumn();
            columnIsoControlDescription.Name = "isoControlDescriptionColumn";
            columnIsoControlDescription.HeaderText = "Description";
            columnIsoControlDescription.FieldName = "Description";            
            columnIsoControlDescription.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
            gvControls.MasterTemplate.Columns.Add(columnIsoControlDescription);

            gvControls.DataSource = ViewModel.IsoControlsSource;
        }

        /// <summary>
        /// Builds the columns of gvThreats (vulnerability, likelihood, impact and risk exposure per
        /// threat) and of gvTreatment (the managed values). Both grids are bound to the same
        /// ViewModel.ThreatsAndTreatmentsSource, so they show one source through different columns.
        /// </summary>
        private void InitialiseThreatsAndTreatmentsGrids()
        {
            // Conditional formatting
            // For Risk Exposure, mark the column red of the RE is greater than the threshold, else mark it green
            ConditionalFormattingObject conditionalFormattingRed = new ConditionalFormattingObject(
                "MarkRed", ConditionTypes.Greater, ThreatsAndTreatmentsViewModel.RISK_EXPOSURE_THRESHOLD.ToString(), "", false);
            // Greater and LessOrEqual against the same threshold mean a cell matches at most one
            // rule. A value equal to RISK_EXPOSURE_THRESHOLD is painted dark green, and any value
            // above it is painted red, both with white text.
            conditionalFormattingRed.CellBackColor = Color.Red;
            conditionalFormattingRed.CellForeColor = Color.White;

            ConditionalFormattingObject conditionalFormattingGreen = new ConditionalFormattingObject(
                "MarkGreen", ConditionTypes.LessOrEqual, ThreatsAndTreatmentsViewModel.RISK_EXPOSURE_THRESHOLD.ToString(), "", false);
            conditionalFormattingGreen.CellBackColor = Color.DarkGreen;
            conditionalFormattingGreen.CellForeColor = Color.White;

            gvThreats.ViewRowFormatting += new RowFormattingEventHandler(gv_ViewRowFormatting);
            gvThreats.ContextMenuOpening += new ContextMenuOpeningEventHandler(gvThreats_ContextMenuOpening);
            gvThreats.MultiSelect = false;
            gvThreats.SelectionMode = GridViewSelectionMode.FullRowSelect;
            gvThreats.AllowAddNewRow = false;
            gvThreats.AllowEditRow = false;
            gvThreats.AllowDeleteRow = false;
            gvThreats.AllowDragToGroup = false;
            gvThreats.AutoSizeRows = true;
            gvThreats.MasterTemplate.AutoGenerateColumns = false;
            gvThreats.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            // Threat
            GridViewTextBoxColumn columnThreatID = new GridViewTextBoxColumn();
            columnThreatID.Name = "threatIdentificationColumn";
            columnThreatID.HeaderText = "Threat Identification";
            columnThreatID.FieldName = "ThreatIdentification";   
            // MinWidth keeps the wrapping text columns readable when Fill mode shares out the
            // width. WrapText together with AutoSizeRows lets long threat text grow the row height
            // instead of being cut off.
            columnThreatID.MinWidth = 200;    
            columnThreatID.WrapText = true;
            columnThreatID.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
            gvThreats.MasterTemplate.Columns.Add(columnThreatID);

            // Description
            GridViewTextBoxColumn columnThreatDescription = new GridViewTextBoxColumn();
            // The column's Name and header speak of a vulnerability description, but its values
            // come from the ThreatDescription property.
            columnThreatDescription.Name = "vulnerabilityDescriptionColumn";
            columnThreatDescription.HeaderText = "Vulnerability Description";
            columnThreatDescription.FieldName = "ThreatDescription";            
            columnThreatDescription.MinWidth = 200;
            columnThreatDescription.WrapText = true;
            columnThreatDescription.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
            gvThreats.MasterTemplate.Columns.Add(columnThreatDescription);

            // Vulnerability
            GridViewDecimalColumn columnV = new GridViewDecimalColumn();
            // The numeric columns are centred and sized to their header text, with MinWidth as a
            // floor.
            columnV.Name = "vulnerabilityColumn";
            columnV.HeaderText = "Vulnerability";
            columnV.FieldName = "Vulnerability";            
            columnV.MinWidth = 50;
            columnV.TextAlignment = ContentAlignment.MiddleCenter;
            columnV.AutoSizeMode = BestFitColumnMode.HeaderCells;
            gvThreats.MasterTemplate.Columns.Add(columnV);

            // Likelihood
            GridViewDecimalColumn columnL = new GridViewDecimalColumn();
            columnL.Name = "likelihoodColumn";
            columnL.HeaderText = "Likelihood";
            columnL.FieldName = "Likelihood";            
            columnL.MinWidth = 50;
            columnL.TextAlignment = ContentAlignment.MiddleCenter;
            columnL.AutoSizeMode = BestFitColumnMode.HeaderCells;
            gvThreats.MasterTemplate.Columns.Add(columnL);

            // Impact
            GridViewDecimalColumn columnI = new GridViewDecimalColumn();
            columnI.Name = "impactColumn";
            columnI.HeaderText = "Impact";
            columnI.FieldName = "Impact";            
            columnI.MinWidth = 50;
            columnI.TextAlignment = ContentAlignment.MiddleCenter;
            columnI.AutoSizeMode = BestFitColumnMode.HeaderCells;
            gvThreats.MasterTemplate.Columns.Add(columnI);

            // Risk Exposure
            GridViewDecimalColumn columnRE = new GridViewDecimalColumn();
            columnRE.Name = "riskExposureColumn";
            columnRE.HeaderText = "RiskExposure";
            columnRE.FieldName = "RiskExposure";            
            columnRE.MinWidth = 50;
            columnRE.TextAlignment = ContentAlignment.MiddleCenter;
            columnRE.AutoSizeMode = BestFitColumnMode.HeaderCells;
            // The same two formatting objects are added here and to columnRM in gvTreatment, so
            // changing a colour on either changes both grids.
            columnRE.ConditionalFormattingObjectList.Add(conditionalFormattingGreen);
            columnRE.ConditionalFormattingObjectList.Add(conditionalFormattingRed);
            gvThreats.MasterTemplate.Columns.Add(columnRE);

            // TreatmentRequired
            GridViewCheckBoxColumn columnReqTreatment = new GridViewCheckBoxColumn();
            // Shows TreatmentRequired as a check box. AllowEditRow is false on this grid, so the
            // box cannot be toggled here.
            columnReqTreatment.Name = "treatmentRequired";
            columnReqTreatment.FieldName = "TreatmentRequired";
            columnReqTreatment.HeaderText = "Treatment Required?";                       
            columnReqTreatment.MinWidth = 50;
            columnReqTreatment.TextAlignment = ContentAlignment.MiddleCenter;
            columnReqTreatment.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
            gvThreats.MasterTemplate.Columns.Add(columnReqTreatment);

            // gvTreatment is given this same object as its DataSource at the end of this method.
            gvThreats.DataSource = ViewModel.ThreatsAndTreatmentsSource;
            
            // gvTreatment gets the same grid settings as gvThreats; only its columns and its
            // menu-suppressing handler differ.
            gvTreatment.ViewRowFormatting += new RowFormattingEventHandler(gv_ViewRowFormatting);
            gvTreatment.ContextMenuOpening += new ContextMenuOpeningEventHandler(gvTreatment_ContextMenuOpening);
            gvTreatment.MultiSelect = false;
            gvTreatment.SelectionMode = GridViewSelectionMode.FullRowSelect;
            gvTreatment.AllowAddNewRow = false;
            gvTreatment.AllowEditRow = false;
            gvTreatment.AllowDeleteRow = false;
            gvTreatment.AllowDragToGroup = false;
            gvTreatment.AutoSizeRows = true;
            gvTreatment.MasterTemplate.AutoGenerateColumns = false;
            gvTreatment.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            // V
            GridViewDecimalColumn columnMV = new GridViewDecimalColumn();
            columnMV.Name = "vColumn";
            columnMV.HeaderText = "Managed Vulnerability";
            columnMV.FieldName = "V";            
            columnMV.TextAlignment = ContentAlignment.MiddleCenter;
            columnMV.AutoSizeMode = BestFitColumnMode.HeaderCells;
            gvTreatment.MasterTemplate.Columns.Add(columnMV);

            // L
            GridViewDecimalColumn columnML = new GridViewDecimalColumn();
            columnML.Name = "lColumn";
            columnML.HeaderText = "Managed Likelihood";
            columnML.FieldName = "L";            
            columnML.TextAlignment = ContentAlignment.MiddleCenter;
            columnML.AutoSizeMode = BestFitColumnMode.HeaderCells;
            gvTreatment.MasterTemplate.Columns.Add(columnML);

            // I
            GridViewDecimalColumn columnMI = new GridViewDecimalColumn();
            columnMI.Name = "iColumn";
            columnMI.HeaderText = "Managed Impact";
            columnMI.FieldName = "I";            
            columnMI.TextAlignment = ContentAlignment.MiddleCenter;
            columnMI.AutoSizeMode = BestFitColumnMode.HeaderCells;
            gvTreatment.MasterTemplate.Columns.Add(columnMI);

            // ManagedRiskExposure
            GridViewDecimalColumn columnRM = new GridViewDecimalColumn();
            columnRM.Name = "managedRiskExposureColumn";
            columnRM.HeaderText = "Managed Risk Exposure";
            columnRM.FieldName = "ManagedRiskExposure";
            columnRM.TextAlignment = ContentAlignment.MiddleCenter;
            columnRM.AutoSizeMode = BestFitColumnMode.HeaderCells;
            // Managed risk exposure is coloured against the same threshold as the unmanaged value.
            // A treatment that brings it down to the threshold or below therefore turns the cell
            // green.
            columnRM.ConditionalFormattingObjectList.Add(conditionalFormattingGreen);
            columnRM.ConditionalFormattingObjectList.Add(conditionalFormattingRed);
            gvTreatment.MasterTemplate.Columns.Add(columnRM);

            // Reference
            GridViewTextBoxColumn columnReference = new GridViewTextBoxColumn();
            columnReference.Name = "referenceColumn";
            columnReference.HeaderText = "Reference";
            columnReference.FieldName = "Reference";
            columnReference.WrapText = true;
            columnReference.MinWidth = 250;
            columnReference.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
            gvTreatment.MasterTemplate.Columns.Add(columnReference);

            // Same source as gvThreats. OnSelectedThreatAndTreatmentChanged and
            // EditCurrentThreatAndTreatment both read its Current item.
            gvTreatment.DataSource = ViewModel.ThreatsAndTreatmentsSource;
        }

        /// <summary>
        /// Row formatter shared by all three grids. Header rows get a bold copy of their font. For
        /// data rows, the local fill, back colour, number of colours and fore colour are cleared,
        /// so the row draws with the theme's values and no locally set colour stays on a row
        /// element.
        /// </summary>
        private void gv_ViewRowFormatting(object sender, RowFormattingEventArgs e)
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
                e.RowElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
                e.RowElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
                e.RowElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
            }
        }

        /// <summary>
        /// Shows any error the view model reports as a message box owned by this form, using the
        /// caption the view model supplies.
        /// </summary>
        private void ViewModel_ErrorOccurred(object sender, ErrorInfoEventArgs e)
        {
            UIHelper.ShowErrorMessage(this, e.Message, e.Caption);
        }
        
        /// <summary>
        /// Dispatches on the property name string, and names other than the two below are ignored.
        /// A renamed view-model property would therefore stop updating this view without any error.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedAsset":
                    {
                        OnSelectedAssetChanged();
                        break;
                    }
                case "SelectedThreatAndTreatment":
                    {
                        OnSelectedThreatAndTreatmentChanged();
                        break;
                    }
            }
        }

        /// <summary>
        /// Refits the ISO-control columns only when the shared threat/treatment source has a
        /// current item; otherwise nothing is resized.
        /// </summary>
        private void OnSelectedThreatAndTreatmentChanged()
        {
            if (ViewModel.ThreatsAndTreatmentsSource.Current != null)
            {
                AdjustIsoControlGridColumnSizes();
            }
        }

        /// <summary>
        /// The label is updated even when the asset becomes null, so it then shows no name. Column
        /// refitting happens only when an asset is set.
        /// </summary>
        private void OnSelectedAssetChanged()
        {
            UpdateAssetLabelText();
            if (ViewModel.SelectedAsset != null)
            {
                AdjustIsoControlGridColumnSizes();
                AdjustThreatAndTreatmentGridColumnSizes();
            }
        }

        private void UpdateAssetLabelText()
        {
            // With no asset, the placeholder receives an empty string, leaving "Threats for Asset:
            // " followed by empty bold markup.
            string barLB = "";
            if (ViewModel.SelectedAsset != null)
            {
                barLB = String.Format(THREATS_LABEL, ViewModel.SelectedAsset.Name);
            }
            else
            {
                barLB = String.Format(THREATS_LABEL, "");
            }
            lblThreats.Text = barLB;
        }

        /// <summary>
        /// Runs when the form loads: it sets the label from whatever asset the view model already
        /// holds and fits the ISO-control columns. The threats grid is refitted only on a
        /// SelectedAsset change.
        /// </summary>
        private void ThreatsAndTreatmentsView_Load(object sender, EventArgs e)
        {
            UpdateAssetLabelText();
            AdjustIsoControlGridColumnSizes();
        }

        /// <summary>
        /// Generic right-click handler to selectively show the context menu for the appropriate view or list
        /// </summary>
        /// <param name="sender">The control that was right-clicked</param>
        /// <param name="e"></param>
        void control_MouseDown(object sender, MouseEventArgs e)
        {
            // Other buttons are ignored, so normal selection behaviour is untouched. For a right
            // press, the control is stored before the menu is shown, because
            // ctxMnu_DropDownOpening and the item click handlers read it. e.Location is relative
            // to the control, so it is converted to screen coordinates. Example: a press at (10,
            // 20) in a grid whose client area starts at screen (300, 400) opens the menu at (310,
            // 420).
            if (e.Button == MouseButtons.Right)
            {
                // Keep a record of which control was right-clicked, so we can decide what the context menu should do
                _rightClickedControl = (sender as Control);
                Point p = (sender as Control).PointToScreen(e.Location);
                ctxMnu.Show(p.X, p.Y);
            }
        }

        /// <summary>
        /// One of three identical handlers, each attached to its grid in the Initialise methods.
        /// </summary>
        void gvControls_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            // Stop Telerik from showing the context menu of the row, we are controling the display
            e.ContextMenu = null;
        }

        void gvTreatment_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            // Stop Telerik from showing the context menu of the row, we are controling the display
            e.ContextMenu = null;
        }

        void gvThreats_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            // Stop Telerik from showing the context menu of the row, we are controling the display
            e.ContextMenu = null;
        }

        /// <summary>
        /// Enable the context menu options according to the right-clicked control and what is selected
        /// </summary>
        private void ctxMnu_DropDownOpening(object sender, CancelEventArgs e)
        {
            // Reset first because the document-list branch renames this item to Open. Without the
            // reset, that label would carry over to a menu opened on another control.
            ctxMnuEdit.Text = "Edit";
            // Both flags come from gvControls and gvThreats, whichever control was clicked; the
            // gvTreatment branch also uses gvThreats' selection.
            bool isosSelected = gvControls.SelectedRows.Count > 0;
            bool threatAndTreatmentSelected = gvThreats.SelectedRows.Count > 0;

            // With no recorded control, the items keep whatever enabled state they had last time.
            if (_rightClickedControl != null)
            {
                // Treatment rows can be edited, deleted or refreshed but not added here; adding
                // goes through gvThreats, which creates a threat with its treatment.
                if (_rightClickedControl.Name == gvTreatment.Name)
                {
                    ctxMnuAddNew.Enabled = false;
                    ctxMnuDelete.Enabled = threatAndTreatmentSelected;
                    ctxMnuEdit.Enabled = threatAndTreatmentSelected;
                    ctxMnuRefresh.Enabled = true;
                }
                else if (_rightClickedControl.Name == gvControls.Name)
                {
                    // Adding an ISO control needs a selected threat/treatment row to attach it to,
                    // and removing one needs a selected control row. Editing controls is not
                    // offered.
                    ctxMnuAddNew.Enabled = threatAndTreatmentSelected;
                    ctxMnuDelete.Enabled = isosSelected;
                    ctxMnuEdit.Enabled = false;
                    ctxMnuRefresh.Enabled = threatAndTreatmentSelected;
                }
                else if (_rightClickedControl.Name == gvThreats.Name)
                {
                    ctxMnuAddNew.Enabled = true;
                    ctxMnuDelete.Enabled = threatAndTreatmentSelected;
                    ctxMnuEdit.Enabled = threatAndTreatmentSelected;
                    ctxMnuRefresh.Enabled = true;
                }
                else if (_rightClickedControl.Name == lbDocuments.Name)
                {
                    // Only enable the delete and edit options if there is an item selected in the list
                    bool anyDocumentSelected = lbDocuments.SelectedItem != null;
                    // Document actions depend on the selected ISO control. Add needs a control
                    // row, Delete needs both a control row and a selected document, and Edit
                    // becomes Open, which needs only a document. Example: with a control row
                    // selected but no document, Add New and Refresh are enabled while Delete and
                    // Open are disabled.
                    ctxMnuAddNew.Enabled = isosSelected;
                    ctxMnuDelete.Enabled = isosSelected ? anyDocumentSelected : false;
                    ctxMnuEdit.Text = "Open";
                    ctxMnuEdit.Enabled = anyDocumentSelected;
                    ctxMnuRefresh.Enabled = isosSelected;
                }
            }
        }

        /// <summary>
        /// Undoes the constructor's wiring. Removing a freshly created delegate works because
        /// delegates compare equal when they target the same method on the same object. The view
        /// model is then disposed and the view is removed from ViewRegister.
        /// </summary>
        private void ThreatsAndTreatmentsView_FormClosed(object sender, FormClosedEventArgs e)
        {
            ViewModel.PropertyChanged -= new PropertyChangedEventHandler(ViewModel_PropertyChanged);
            ViewModel.ErrorOccurred -= new EventHandler<ErrorInfoEventArgs>(ViewModel_ErrorOccurred);
            ((IDisposable)ViewModel).Dispose();
            ViewRegister.Instance.UnregisterView(this);
        }

        /// <summary>
        /// Opens the selected document through the view model; the finally block restores the
        /// cursor even if opening throws.
        /// </summary>
        private void lbDocuments_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ViewModel.OpenSelectedDocument();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #region Context Menu Events
        /// <summary>
        /// Refresh the currently right-clicked item
        /// </summary>
        void ctxMnuRefresh_Click(object sender, EventArgs e)
        {
            // Only a right-click on gvControls leads to a reload, through RefreshIsoControlList.
            // For the other controls, this item only toggles the wait cursor.
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (_rightClickedControl.Name == gvControls.Name)
                {
                    ViewModel.RefreshIsoControlList();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The inner catch turns any exception into an error box, including the one
        /// EditCurrentThreatAndTreatment throws when no row is current. The outer finally restores
        /// the cursor afterwards, so the box is shown while the wait cursor is still set.
        /// </summary>
        void ctxMnuEdit_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    if (_rightClickedControl.Name == gvControls.Name)
                    {
                        // Editing not allowed when focused on this control
                    }
                    else if (_rightClickedControl.Name == gvThreats.Name || _rightClickedControl.Name == gvTreatment.Name)
                    {
                        // Both the threat grid and the treatment grid edit the same current item
                        // of the shared source.
                        EditCurrentThreatAndTreatment();
                    }
                    else if (_rightClickedControl.Name == lbDocuments.Name)
                    {
                        // In the document list, the Edit item reads Open, so it opens the selected
                        // document.
                        ViewModel.OpenSelectedDocument();
                    }
                }
                catch (Exception ex)
                {
                    UIHelper.ShowErrorMessage(this, ex.Message, "");
                }

            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the edit dialog for the current threat/treatment. The dialog receives a clone of
        /// the current DTO rather than the bound object, and the using block disposes the form
        /// however it closes. Throws when nothing is current; each caller wraps the call in a
        /// try/catch that shows the message.
        /// </summary>
        private void EditCurrentThreatAndTreatment()
        {
            // Edit the currently selected Threat & Treatment
            using (ThreatsAndTreatmentsEditForm threatAndTreatmentEditForm = new ThreatsAndTreatmentsEditForm())
            {
                threatAndTreatmentEditForm.IsEditForm = true;
                threatAndTreatmentEditForm.Asset = ViewModel.SelectedAsset;

                ThreatAndTreatmentDTO dto = ViewModel.ThreatsAndTreatmentsSource.Current as ThreatAndTreatmentDTO;
                if (dto != null)
                {
                    // On OK, the form's DataContext, which started as this clone, is passed to
                    // EditCurrentThreatOrTreatment. On Cancel, nothing is passed on.
                    threatAndTreatmentEditForm.DataContext = dto.Clone() as ThreatAndTreatmentDTO;
                    DialogResult dr = threatAndTreatmentEditForm.ShowDialog(this);

                    if (dr == DialogResult.OK)
                    {
                        ViewModel.EditCurrentThreatOrTreatment(threatAndTreatmentEditForm.DataContext);
                    }
                }
                else
                {
                    throw new Exception("No Threat/Treatment selected");
                }
            }
        }

        /// <summary>
        /// Routes to one of three confirm-then-act helpers according to the clicked control. Each
        /// helper asks a Yes/No question before it touches the view model.
        /// </summary>
        void ctxMnuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (_rightClickedControl.Name == gvControls.Name)
                {
                    // Disassociate selected ISO control from Treatment
                    DisassociateCurrentIsoControlFromTreatment();
                }
                else if (_rightClickedControl.Name == gvThreats.Name || _rightClickedControl.Name == gvTreatment.Name)
                {
                    // Delete selected Threat with its associated Treatment
                    DeleteCurrentThreatAndTreatment();
                }
                else if (_rightClickedControl.Name == lbDocuments.Name)
                {
                    // Delete the selected document from the control
                    DisassociateSelectedDocumentFromIsoControl();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns without asking when no document is selected or no ISO control is current. The
        /// confirmation, in Telerik HTML-like markup, names the document's display text and the
        /// control's ReferenceID, and the view model is called only on Yes.
        /// </summary>
        private void DisassociateSelectedDocumentFromIsoControl()
        {
            Iso27001Control isoControl = ViewModel.IsoControlsSource.Current as Iso27001Control;
            if (lbDocuments.SelectedItem == null || isoControl == null)
            {
                return;
            }
            string linkName = lbDocuments.SelectedItem.Text;
            string isoRef = isoControl.ReferenceID;
            StringBuilder sb = new StringBuilder("<html>You are about to disassociate the currently selected document")
                .AppendFormat(" <b>{0}</b> from the selected control <b>{1}</b>.", linkName, isoRef)
                .AppendLine()
                .Append("The document itself will not be deleted, only the association with the control. Continue (Yes/No)?</html>");

            // Button2 makes No the default, so pressing Enter cancels.
            DialogResult dr = UIHelper.ShowYesNoQuestion(this, sb.ToString(), MessageBoxDefaultButton.Button2, "Disassociate document from control");

            if (dr == DialogResult.Yes)
            {
                ViewModel.DisassociateSelectedDocumentFromIsoControl();
            }
        }

        private void DeleteCurrentThreatAndTreatment()
        {
            // The format string has no placeholders, so the empty argument array leaves the text
            // unchanged. No is the default answer here too.
            DialogResult dr = UIHelper.ShowYesNoQuestion(this, String.Format("You are about to delete the currently selected Threat/Treatment. Continue? (Yes/No)",
                new object[0]), MessageBoxDefaultButton.Button2, "Delete Threat/Treatment");

            if (dr == DialogResult.Yes)
            {
                ViewModel.DeleteSelectedThreatAndTreatment();
            }
        }

        /// <summary>
        /// Returns without asking when no ISO control is current. Otherwise the confirmation names
        /// the control's ReferenceID, and on Yes the view model removes its link to the selected
        /// treatment.
        /// </summary>
        private void DisassociateCurrentIsoControlFromTreatment()
        {
            Iso27001Control isoControl = ViewModel.IsoControlsSource.Current as Iso27001Control;
            if (isoControl == null)
            {
                return;
            }
            string isoRef = isoControl.ReferenceID;
            string msg = String.Format("<html>You are about to disassociate ISO control <b>{0}</b> from the selected Treatment. Continue? (Yes/No)</html>", isoRef);

            DialogResult dr = UIHelper.ShowYesNoQuestion(this, msg, MessageBoxDefaultButton.Button2, "Disassociate ISO Control");
            if (dr == DialogResult.Yes)
            {
                ViewModel.DisassociateCurrentIsoControlFromTreatment();
            }
        }

        /// <summary>
        /// Does nothing for gvTreatment. For gvThreats, a new-entry dialog opens without a
        /// DataContext set beforehand, and whatever DataContext it holds after OK is passed to
        /// AddNewThreatOrTreatment.
        /// </summary>
        void ctxMnuAddNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (_rightClickedControl.Name == gvControls.Name)
                {
                    // Add a new ISO control and associate it with the selected Treatment
                    ViewModel.AddNewIsoControl();
                }
                else if (_rightClickedControl.Name == gvThreats.Name)
                {
                    // Add a new Threat with its associated Treatment
                    using (ThreatsAndTreatmentsEditForm threatAndTreatmentEditForm = new ThreatsAndTreatmentsEditForm())
                    {
                        threatAndTreatmentEditForm.IsEditForm = false;
                        threatAndTreatmentEditForm.Asset = ViewModel.SelectedAsset;
                        DialogResult dr = threatAndTreatmentEditForm.ShowDialog(this);

                        if (dr == DialogResult.OK)
                        {
                            ViewModel.AddNewThreatOrTreatment(threatAndTreatmentEditForm.DataContext);
                        }
                    }
                }
                else if (_rightClickedControl.Name == gvTreatment.Name)
                {
                    // Do not allow direct adds from here
                }
                else if (_rightClickedControl.Name == lbDocuments.Name)
                {
                    // The picker's result is associated only when it is not null, so a null result
                    // leaves the control's documents unchanged.
                    IsmsDocumentLink isoDocument = UIHelper.SelectIsmsDocument(this);
                    if (isoDocument != null)
                    {
                        ViewModel.AssociateDocumentsWithSelectedIsoControl(isoDocument);
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #region Grid Events
        /// <summary>
        /// Double-clicking a cell edits the current row. Errors, such as having no current row,
        /// appear as a message box instead of propagating.
        /// </summary>
        private void gvThreats_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            try
            {
                EditCurrentThreatAndTreatment();
            }
            catch (Exception ex)
            {
                UIHelper.ShowErrorMessage(this, ex.Message, "");
            }
        }

        private void gvTreatment_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            try
            {
                EditCurrentThreatAndTreatment();
            }
            catch (Exception ex)
            {
                UIHelper.ShowErrorMessage(this, ex.Message, "");
            }
        }

        /// <summary>
        /// The Delete key in the threat and treatment grids gives the same confirmation as the
        /// menu's Delete. These key handlers call the helpers directly, without the menu's enable
        /// checks.
        /// </summary>
        private void gvThreats_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteCurrentThreatAndTreatment();
            }
        }

        private void gvTreatment_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteCurrentThreatAndTreatment();
            }
        }

        /// <summary>
        /// Delete here unlinks the current ISO control from the treatment; the helper returns
        /// without asking when no control is current.
        /// </summary>
        private void gvControls_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DisassociateCurrentIsoControlFromTreatment();
            }
        }

        /// <summary>
        /// Delete here unlinks the selected document from the current control; the helper returns
        /// without asking when either is missing.
        /// </summary>
        private void lbDocuments_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DisassociateSelectedDocumentFromIsoControl();
            }
        }
        #endregion


        /// <summary>
        /// BestFit sizes each column by its own AutoSizeMode: header width for the reference column
        /// and displayed cells for the name and description. Called on load and after the asset or
        /// the threat/treatment selection changes.
        /// </summary>
        private void AdjustIsoControlGridColumnSizes()
        {
            foreach (var col in gvControls.Columns)
            {
                col.BestFit();
            }
        }

        /// <summary>
        /// Fits only the gvThreats columns, so gvTreatment keeps its sizes. Called when a non-null
        /// asset is selected.
        /// </summary>
        private void AdjustThreatAndTreatmentGridColumnSizes()
        {
            foreach (var col in gvThreats.Columns)
            {
                col.BestFit();
            }
        }
    }
}
