/*
 * Shows Statement of Applicability items in a read-only Telerik grid bound to the view model's
 * SoaItemSource and lets the user edit one item at a time in a modal SoaItemEditForm. The grid's
 * own context menu is suppressed; a right mouse press opens ctxMnu instead, and its items are
 * enabled afresh each time it opens. Editing works on a clone of the current item, and only a copy
 * confirmed with OK is handed back to the view model. The form registers itself with ViewRegister
 * when it is built. On close it unhooks its view model events, disposes the view model and
 * unregisters. The IView members forward to the matching Form members.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using IsmsExplorer.UI.Models;
using IsmsExplorer.UI.Models.DTO;
using IsmsExplorer.UI.Common;

namespace IsmsExplorer.UI.Views
{
    public partial class StatementOfApplicabilityView : RadForm, IView
    {
        #region Private Properties
        private const string MAIN_TITLE = "Statement of Applicability";
        #endregion Private Properties

        /// <summary>
        /// Created in the constructor and disposed when the form closes; it is not usable after
        /// that.
        /// </summary>
        public StatementOfApplicabilityViewModel ViewModel { get; set; }

        #region Constructor
        /// <summary>
        /// The order matters: InitializeComponent must create gvSoa and ctxMnu before they are
        /// used, and ViewModel must exist before the grid setup, which binds to
        /// ViewModel.SoaItemSource.
        /// </summary>
        public StatementOfApplicabilityView()
        {
            //
            // Required for Telerik Windows Form Designer support
            //
            InitializeComponent();

            this.Text = MAIN_TITLE;

            ViewModel = new StatementOfApplicabilityViewModel(this);

            InitialiseStatementOfApplicabilityGrid();

            // Only Edit, Refresh and Create Empty get Click handlers; Add New and Delete are
            // collapsed in the designer and disabled when the menu opens.
            this.gvSoa.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gvSoa_MouseDown);
            this.ctxMnuEdit.Click += new System.EventHandler(this.ctxMnuEdit_Click);
            this.ctxMnuRefresh.Click += new System.EventHandler(this.ctxMnuRefresh_Click);
            this.ctxMnuCreateEmpty.Click += new System.EventHandler(this.ctxMnuCreateEmpty_Click);

            // Both subscriptions are removed again in the FormClosed handler.
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            ViewModel.ErrorOccurred += ViewModel_ErrorOccurred;

            ViewRegister.Instance.RegisterView(this);
        }
        #endregion Constructor

        #region Column Initialisation

        /// <summary>
        /// AutoGenerateColumns is off, so the grid shows only the five columns defined here. A
        /// dotted FieldName such as "Control.ReferenceID" binds to a property of the item's Control
        /// property.
        /// </summary>
        private void InitialiseStatementOfApplicabilityGrid()
        {
            gvSoa.ViewRowFormatting += gvSoa_ViewRowFormatting;

            // Compares the cell text with Boolean.FalseString ("False"). The last argument, false,
            // limits the colours to the matching cell rather than the whole row, so a row whose
            // Adopted value is false gets a red Adopted cell with white text.
            var markNotAdoptedCondition = new ConditionalFormattingObject("MarkNotAdopted", ConditionTypes.Equal,
                Convert.ToString(Boolean.FalseString), "", false);
            markNotAdoptedCondition.CellBackColor = Color.Red;
            markNotAdoptedCondition.CellForeColor = System.Drawing.Color.White;

            #region Grid View settings
            gvSoa.MultiSelect = false;
            gvSoa.EnableFiltering = false;
            gvSoa.ShowFilteringRow = false;
            gvSoa.SelectionMode = GridViewSelectionMode.FullRowSelect;

            gvSoa.AllowAddNewRow = false;
            gvSoa.AllowAutoSizeColumns = true;
            gvSoa.AllowEditRow = false;
            gvSoa.AllowDeleteRow = false;
            gvSoa.AllowDragToGroup = true;
            gvSoa.AutoSizeRows = true;

            // Together with the handler that clears e.ContextMenu, this stops the grid's built-in
            // menu, so only ctxMnu appears on a right click.
            gvSoa.ContextMenuOpening += new ContextMenuOpeningEventHandler(gvSoa_ContextMenuOpening);
            #endregion Grid View settings

            #region Column Definitions
            gvSoa.MasterTemplate.AutoGenerateColumns = false;
            gvSoa.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            GridViewTextBoxColumn referenceIDColumn = new GridViewTextBoxColumn();
            referenceIDColumn.Name = "referenceIDColumn";
            referenceIDColumn.HeaderText = "Control";
            referenceIDColumn.FieldName = "Control.ReferenceID";
            referenceIDColumn.MinWidth = 50;
            referenceIDColumn.TextAlignment = ContentAlignment.MiddleCenter;
            // HeaderCells sizes the column to its header text on BestFit; the Reference column
            // uses DisplayedDataCells and sizes to the rows on screen instead.
            referenceIDColumn.AutoSizeMode = BestFitColumnMode.HeaderCells;
            gvSoa.MasterTemplate.Columns.Add(referenceIDColumn);

            GridViewTextBoxColumn isoControlNameColumn = new GridViewTextBoxColumn();
            isoControlNameColumn.Name = "isoControlNameColumn";
            isoControlNameColumn.HeaderText = "Description";
            isoControlNameColumn.FieldName = "Control.Name";
            isoControlNameColumn.MinWidth = 100;
            isoControlNameColumn.WrapText = true;
            isoControlNameColumn.AutoSizeMode = BestFitColumnMode.HeaderCells;
            gvSoa.MasterTemplate.Columns.Add(isoControlNameColumn);

            GridViewCheckBoxColumn adoptedColumn = new GridViewCheckBoxColumn();
            adoptedColumn.DataType = typeof(bool);
            adoptedColumn.Name = "adoptedColumn";
            adoptedColumn.FieldName = "Adopted";
            adoptedColumn.HeaderText = "Adopted";
            adoptedColumn.AutoSizeMode = BestFitColumnMode.HeaderCells;

            adoptedColumn.ConditionalFormattingObjectList.Add(markNotAdoptedCondition);

            gvSoa.MasterTemplate.Columns.Add(adoptedColumn);

            GridViewTextBoxColumn justificationColumn = new GridViewTextBoxColumn();
            justificationColumn.Name = "justificationColumn";
            justificationColumn.HeaderText = "Justification";
            justificationColumn.FieldName = "Justification";
            justificationColumn.MinWidth = 200;
            justificationColumn.WrapText = true;
            justificationColumn.AutoSizeMode = BestFitColumnMode.HeaderCells;
            gvSoa.MasterTemplate.Columns.Add(justificationColumn);

            GridViewTextBoxColumn referenceColumn = new GridViewTextBoxColumn();
            referenceColumn.Name = "referenceColumn";
            referenceColumn.HeaderText = "Reference";
            referenceColumn.FieldName = "Reference";
            referenceColumn.MinWidth = 250;
            referenceColumn.WrapText = true;
            referenceColumn.AutoSizeMode = BestFitColumnMode.DisplayedDataCells;
            gvSoa.MasterTemplate.Columns.Add(referenceColumn);
            #endregion Column Definitions

            #region Grid Data Definition
            gvSoa.DataSource = ViewModel.SoaItemSource;
            #endregion Grid Data Definition
        }
        #endregion Column Initialisation

        #region ViewModel Event Handlers
        /// <summary>
        /// Shows errors raised by the view model in a message box with the caption they carry.
        /// </summary>
        private void ViewModel_ErrorOccurred(object sender, ErrorInfoEventArgs e)
        {
            UIHelper.ShowErrorMessage(this, e.Message, e.Caption);
        }

        /// <summary>
        /// No property name is handled here; every notification falls through to the empty default
        /// case.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                default:
                    break;
            }
        }
        #endregion ViewModel Event Handlers

        #region Form Event Handlers
        private void StatementOfApplicabilityView_Load(object sender, EventArgs e)
        {
            // Column widths are fitted once when the form loads and again on every size change.
            AdjustSoaGridColumnSizes();
        }

        #region Grid View Event Handlers
        /// <summary>
        /// Makes header rows bold and clears any previous formatting from data rows.
        /// </summary>
        private void gvSoa_ViewRowFormatting(object sender, RowFormattingEventArgs e)
        {
            //if the row is of type GridViewHeaderRowElement set header's font to Bold
            if (e.RowElement is GridTableHeaderRowElement)
            {
                // Header rows return early, so the resets below apply only to data rows. A header
                // already made bold keeps its font, so no new one is made each time.
                if (!e.RowElement.Font.Bold)
                {
                    e.RowElement.Font = new Font(e.RowElement.Font, FontStyle.Bold);
                }
                return;
            }

            //clear the previous formatting from the row
            e.RowElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
            // ValueResetFlags.Local removes only locally set values, so theme values stay in place
            // while any earlier local colours are cleared.
            e.RowElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
            e.RowElement.ResetValue(LightVisualElement.NumberOfColorsProperty, ValueResetFlags.Local);
            e.RowElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
        }

        /// <summary>
        /// Clearing the menu in the event args suppresses the grid's default context menu.
        /// </summary>
        private void gvSoa_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            e.ContextMenu = null;
        }

        /// <summary>
        /// Handles the case where shortcut, i.e. right click is made on row
        /// </summary>
        private void gvSoa_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The mouse location is relative to the grid, while ctxMnu.Show takes screen
                // coordinates. The menu opens anywhere on the grid, including the header or empty
                // space.
                System.Drawing.Point pt = (sender as Control).PointToScreen(e.Location);
                ctxMnu.Show(pt.X, pt.Y);
            }
        }

        /// <summary>
        /// Calls BestFit on every column, which follows each column's AutoSizeMode.
        /// </summary>
        private void AdjustSoaGridColumnSizes()
        {
            foreach (var col in gvSoa.Columns)
            {
                col.BestFit();
            }
        }

        #endregion Grid View Event Handlers

        private void StatementOfApplicabilityView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The handlers are removed before the view model is disposed, so a disposed model
            // cannot call back into this closed form.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            ViewModel.ErrorOccurred -= ViewModel_ErrorOccurred;

            ((IDisposable)ViewModel).Dispose();

            ViewRegister.Instance.UnregisterView(this);
        }

        private void StatementOfApplicabilityView_SizeChanged(object sender, EventArgs e)
        {
            AdjustSoaGridColumnSizes();
        }

        #region Context Menu Event Handlers
        /// <summary>
        /// Asks first and defaults to No, because the view model is told to delete the existing
        /// items and create one per ISO control; the finally block restores the cursor even if an
        /// error occurs.
        /// </summary>
        private void ctxMnuCreateEmpty_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                StringBuilder sb = new StringBuilder("By choosing this option, any existing Statement of Applicability items will be deleted");
                sb.Append(" and a new item will be created for each ISO control.").AppendLine().Append("Do you want to continue (Y/N)?");
                if (UIHelper.ShowYesNoQuestion(this, sb.ToString(), MessageBoxDefaultButton.Button2, "Create empty SoA template") == DialogResult.Yes)
                {
                    this.ViewModel.CreateEmptySoaTemplate(this);
                }
            }
            catch (Exception ex)
            {
                UIHelper.ShowErrorMessage(this, ex.Message, "");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads the items through the view model; any exception is shown with an empty caption
        /// and the cursor is reset in finally.
        /// </summary>
        private void ctxMnuRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.ViewModel.RefreshSoaItemList(this);
            }
            catch (Exception ex)
            {
                UIHelper.ShowErrorMessage(this, ex.Message, "");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shares EditCurrentSoaItem with the grid double-click, which has the same error and
        /// cursor handling.
        /// </summary>
        private void ctxMnuEdit_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                this.EditCurrentSoaItem();
            }
            catch (Exception ex)
            {
                UIHelper.ShowErrorMessage(this, ex.Message, "");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Throws when there is no current item, or when the current item is not a SoaDTO; the
        /// calling handlers catch this and show it as an error message.
        /// </summary>
        private void EditCurrentSoaItem()
        {
            SoaItemEditForm form = new SoaItemEditForm();
            form.IsEditForm = true;

            SoaDTO soaDto = ViewModel.SoaItemSource.Current as SoaDTO;
            if (soaDto != null)
            {
                //Important! Clone the selected SoA item and pass it to the edit form.
                //If the user cancels the edit, the changes will not have been
                //applied to the original item. Only edits will be applied back 
                //to the original item
                form.DataContext = ((ICloneable)soaDto).Clone() as SoaDTO;

                // On any result other than OK the clone is dropped and the original item stays
                // unchanged.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    //The edit form has returned a different SoA item whose content is the 
                    //sum of the changes made to the original item. It is not the instance
                    //of the original item.
                    ViewModel.EditCurrentSoaItem(form.DataContext);
                }
            }
            else
            {
                throw new Exception("No Statement of Applicability item selected");
            }
        }
        #endregion Context Menu Event Handlers

        #region Grid Event Handlers
        private void gvSoa_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                this.EditCurrentSoaItem();
            }
            catch (Exception ex)
            {
                UIHelper.ShowErrorMessage(this, ex.Message, "");
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion Grid Event Handlers

        /// <summary>
        /// Runs each time the menu opens, so Edit is enabled only while SoaItemSource has a current
        /// item; Add New and Delete are always disabled.
        /// </summary>
        private void ctxMnu_DropDownOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ctxMnuAddNew.Enabled = false;
            ctxMnuCreateEmpty.Enabled = true;
            ctxMnuDelete.Enabled = false;
            ctxMnuEdit.Enabled = ViewModel.SoaItemSource.Current != null;
            ctxMnuRefresh.Enabled = true;
        }
        #endregion Form Event Handlers

        /// <summary>
        /// The IView members are implemented explicitly and forward to the Form members with the
        /// same names, so they do not clash with them.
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

        /// <summary>
        /// Handlers added through IView are attached directly to the form's own FormClosing event,
        /// and removed from it the same way.
        /// </summary>
        event FormClosingEventHandler IView.FormClosing
        {
            add
            {
                this.FormClosing += value;
            }
            remove
            {
                this.FormClosing -= value;
            }
        }

        event FormClosedEventHandler IView.FormClosed
        {
            add
            {
                this.FormClosed += value;
            }
            remove
            {
                this.FormClosed -= value;
            }
        }
    }
}
