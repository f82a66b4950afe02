// Stand-in for Telerik UI for WinForms (grid family), written from this project's callers
// (001_IsmsExplorerUI/src/Views); built on System.Windows.Forms.

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// A read-only data grid. It shows one row per item of DataSource (a BindingSource, or a list
    /// it wraps in one) in the columns added to MasterTemplate.Columns, and keeps its current row
    /// and the BindingSource's Position in step both ways. Each level of a hierarchy (relations
    /// from MasterTemplate to child templates) is shown in its own table below its parent, filled
    /// from the parent's current row. Each table is a DataGridView (see GridTableView).
    /// </summary>
    public class RadGridView : Control, ISupportInitialize
    {
        private readonly List<GridTableView> _views = new List<GridTableView>();
        private readonly GridTableView _masterView;
        private object _dataSource;
        private bool _multiSelect;
        private bool _autoSizeRows;

        public RadGridView()
        {
            MasterTemplate = new MasterGridViewTemplate();
            Relations = new GridViewRelationCollection();
            _masterView = new GridTableView(this, MasterTemplate);
            _masterView.Dock = DockStyle.Fill;
            _views.Add(_masterView);
            Controls.Add(_masterView);
        }

        public event GridViewCellEventHandler CellDoubleClick;
        public event RowFormattingEventHandler ViewRowFormatting;
        public event ContextMenuOpeningEventHandler ContextMenuOpening;

        public MasterGridViewTemplate MasterTemplate { get; private set; }

        /// <summary>The master template's columns.</summary>
        public GridViewColumnCollection Columns
        {
            get { return MasterTemplate.Columns; }
        }

        public GridViewRelationCollection Relations { get; private set; }

        /// <summary>
        /// A BindingSource, or a list (then wrapped in a BindingSource of the grid's own). Set it
        /// after the columns and relations exist.
        /// </summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                BuildChildViews();
                BindingSource source = value as BindingSource;
                if (source == null && value != null)
                {
                    source = new BindingSource(value, "");
                }
                _masterView.SetSource(source);
            }
        }

        /// <summary>The rows of the master table that are selected (the current row when MultiSelect is off).</summary>
        public GridViewSelectedRowsCollection SelectedRows
        {
            get { return _masterView.GetSelectedRows(); }
        }

        public bool MultiSelect
        {
            get { return _multiSelect; }
            set { _multiSelect = value; ApplySettings(); }
        }

        /// <summary>Only whole-row selection exists.</summary>
        public GridViewSelectionMode SelectionMode { get; set; }

        /// <summary>Rows grow to show the whole text of WrapText columns.</summary>
        public bool AutoSizeRows
        {
            get { return _autoSizeRows; }
            set { _autoSizeRows = value; ApplySettings(); }
        }

        public bool AllowAddNewRow
        {
            get { return MasterTemplate.AllowAddNewRow; }
            set { MasterTemplate.AllowAddNewRow = value; }
        }

        public bool EnableFiltering
        {
            get { return MasterTemplate.EnableFiltering; }
            set { MasterTemplate.EnableFiltering = value; }
        }

        public bool ShowFilteringRow
        {
            get { return MasterTemplate.ShowFilteringRow; }
            set { MasterTemplate.ShowFilteringRow = value; MasterTemplate.SettingsChanged(); }
        }

        // Accepted as the designers and views set them. The grid never edits, adds or deletes rows
        // itself (the Delete key only raises KeyDown), has no group panel, and sizes columns with
        // BestFit and AutoSizeColumnsMode.
        public bool ReadOnly { get; set; }
        public bool AllowEditRow { get; set; }
        public bool AllowDeleteRow { get; set; }
        public bool AllowDragToGroup { get; set; }
        public bool AllowAutoSizeColumns { get; set; }
        public bool AutoGenerateHierarchy { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        internal void RaiseCellDoubleClick(GridViewCellEventArgs e)
        {
            if (CellDoubleClick != null)
            {
                CellDoubleClick(this, e);
            }
        }

        internal void RaiseViewRowFormatting(RowFormattingEventArgs e)
        {
            if (ViewRowFormatting != null)
            {
                ViewRowFormatting(this, e);
            }
        }

        internal void RaiseContextMenuOpening(ContextMenuOpeningEventArgs e)
        {
            if (ContextMenuOpening != null)
            {
                ContextMenuOpening(this, e);
            }
        }

        /// <summary>Raises this control's MouseDown for a press inside one of its tables.</summary>
        internal void RaiseMouseDown(Control origin, MouseEventArgs e)
        {
            Point p = PointToClient(origin.PointToScreen(e.Location));
            OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        private void ApplySettings()
        {
            foreach (GridTableView view in _views)
            {
                view.ApplySettings();
            }
        }

        /// <summary>
        /// Follows the relations down from the master template and stacks one table per level,
        /// each filled from the current row of the one above.
        /// </summary>
        private void BuildChildViews()
        {
            if (_views.Count > 1)
            {
                return;
            }
            GridTableView parent = _masterView;
            while (true)
            {
                GridTableView parentView = parent;
                GridViewRelation relation = Relations.FirstOrDefault(
                    r => r.ParentTemplate == parentView.Template && r.ChildColumnNames.Count > 0);
                if (relation == null || _views.Any(v => v.Template == relation.ChildTemplate))
                {
                    break;
                }
                GridTableView child = new GridTableView(this, relation.ChildTemplate);
                child.Dock = DockStyle.Fill;
                parent.SetChild(child, relation.ChildColumnNames[0]);
                _views.Add(child);
                parent = child;
            }
            if (_views.Count == 1)
            {
                return;
            }
            TableLayoutPanel layout = new TableLayoutPanel();
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 1;
            layout.RowCount = _views.Count;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            for (int i = 0; i < _views.Count; i++)
            {
                layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / _views.Count));
                _views[i].Margin = new Padding(0, 0, 0, 3);
                layout.Controls.Add(_views[i], 0, i);
            }
            Controls.Remove(_masterView);
            Controls.Add(layout);
        }
    }
}
