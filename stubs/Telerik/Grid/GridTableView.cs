// Stand-in for Telerik UI for WinForms (grid family), written from this project's callers
// (001_IsmsExplorerUI/src/Views); built on System.Windows.Forms.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Shows one template of a RadGridView: a read-only DataGridView holding one row per shown
    /// item of a BindingSource, with a filter row of text boxes above it when the template
    /// filters. The rows are filled by hand (not by DataGridView binding) so that dotted
    /// FieldNames and the filter work; _shown maps each grid row to its index in the source.
    /// </summary>
    internal sealed class GridTableView : Panel
    {
        private readonly RadGridView _owner;
        private readonly DataGridView _grid;
        private readonly Panel _filterBar;
        private readonly List<TextBox> _filterBoxes = new List<TextBox>();
        private readonly List<GridViewDataColumn> _columns = new List<GridViewDataColumn>();
        private readonly List<int> _shown = new List<int>();
        private readonly Dictionary<int, GridRowElement> _rowElements = new Dictionary<int, GridRowElement>();
        private BindingSource _source;
        private object _current;
        private GridTableView _child;
        private string _childMember;
        private bool _filtering;
        private bool _syncing;
        private bool _sizingRows;
        private bool _rowSizePending;

        internal GridTableView(RadGridView owner, GridViewTemplate template)
        {
            _owner = owner;
            Template = template;
            template.View = this;

            _grid = new TableGrid(this);
            _grid.Dock = DockStyle.Fill;
            // Cells are always read-only here and users can never add or delete rows, whatever the
            // callers set. Telerik's RadGridView allows cell editing and shows a new-row line by
            // default unless the grid or its template turns them off.
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.AllowUserToResizeRows = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.BackgroundColor = SystemColors.Window;
            _grid.EnableHeadersVisualStyles = false;

            _filterBar = new Panel();
            _filterBar.Dock = DockStyle.Top;
            _filterBar.Height = new TextBox().PreferredHeight + 2;
            _filterBar.Visible = false;

            // The grid fills what the filter bar (docked first, as the later control) leaves.
            Controls.Add(_grid);
            Controls.Add(_filterBar);

            _grid.CurrentCellChanged += Grid_CurrentCellChanged;
            _grid.CellDoubleClick += Grid_CellDoubleClick;
            _grid.MouseDown += Grid_MouseDown;
            _grid.KeyDown += Grid_KeyDown;
            _grid.RowPrePaint += Grid_RowPrePaint;
            _grid.CellFormatting += Grid_CellFormatting;
            _grid.CellPainting += Grid_CellPainting;
            _grid.ColumnWidthChanged += (s, e) => { PositionFilterBoxes(); RequestRowHeights(); };
            _grid.Scroll += (s, e) => PositionFilterBoxes();
            _grid.Layout += (s, e) => PositionFilterBoxes();
            _grid.SizeChanged += (s, e) => RequestRowHeights();

            ApplySettings();
        }

        internal GridViewTemplate Template { get; private set; }

        /// <summary>Shows the items of source (null: no rows).</summary>
        internal void SetSource(BindingSource source)
        {
            if (_source != null)
            {
                _source.ListChanged -= Source_ListChanged;
                _source.PositionChanged -= Source_PositionChanged;
                _source.CurrentChanged -= Source_CurrentChanged;
            }
            _source = source;
            _current = _source == null ? null : BoundValueRefresh.CurrentOf(_source);
            if (_source != null)
            {
                _source.ListChanged += Source_ListChanged;
                _source.PositionChanged += Source_PositionChanged;
                _source.CurrentChanged += Source_CurrentChanged;
            }
            Refill();
            UpdateChild();
        }

        /// <summary>Makes child show, for this table's current item, the list in its property member.</summary>
        internal void SetChild(GridTableView child, string member)
        {
            _child = child;
            _childMember = member;
            UpdateChild();
        }

        internal void ApplySettings()
        {
            _grid.MultiSelect = _owner.MultiSelect;
            _grid.AllowUserToOrderColumns = Template.AllowColumnReorder;
            _grid.AutoSizeColumnsMode = Template.AutoSizeColumnsMode == GridViewAutoSizeColumnsMode.Fill
                ? DataGridViewAutoSizeColumnsMode.Fill
                : DataGridViewAutoSizeColumnsMode.None;
            _grid.AlternatingRowsDefaultCellStyle.BackColor = Template.EnableAlternatingRowColor
                ? Color.FromArgb(236, 240, 246)
                : Color.Empty;
            bool filtering = Template.EnableFiltering && Template.ShowFilteringRow;
            if (_filtering != filtering)
            {
                _filtering = filtering;
                _filterBar.Visible = filtering;
                PositionFilterBoxes();
                Refill();
            }
            RequestRowHeights();
        }

        internal GridViewSelectedRowsCollection GetSelectedRows()
        {
            List<GridViewRowInfo> rows = new List<GridViewRowInfo>();
            if (_source != null)
            {
                if (_owner.MultiSelect)
                {
                    foreach (DataGridViewRow row in _grid.SelectedRows)
                    {
                        if (row.Index >= 0 && row.Index < _shown.Count)
                        {
                            rows.Add(new GridViewRowInfo(_source[_shown[row.Index]]));
                        }
                    }
                }
                else if (_source.Position >= 0 && _shown.Contains(_source.Position))
                {
                    rows.Add(new GridViewRowInfo(_source.Current));
                }
            }
            return new GridViewSelectedRowsCollection(rows);
        }

        /// <summary>
        /// Sizes column to its header text (HeaderCells), to the widest text of its rows
        /// (DisplayedDataCells; the header when no row has text), or to both (None), never below
        /// MinWidth. With Fill the width becomes the column's share of the grid.
        /// </summary>
        internal void BestFit(GridViewDataColumn column)
        {
            DataGridViewColumn gridColumn = column.GridColumn;
            if (gridColumn == null || gridColumn.DataGridView != _grid)
            {
                return;
            }
            Font headerFont = _grid.ColumnHeadersDefaultCellStyle.Font ?? _grid.Font;
            int best = TextRenderer.MeasureText(column.HeaderText ?? "", headerFont).Width + 12;
            if (column.AutoSizeMode != BestFitColumnMode.HeaderCells)
            {
                int data = 0;
                foreach (DataGridViewRow row in _grid.Rows)
                {
                    string text = Convert.ToString(row.Cells[gridColumn.Index].Value, CultureInfo.CurrentCulture);
                    if (gridColumn is DataGridViewCheckBoxColumn)
                    {
                        data = Math.Max(data, 24);
                    }
                    else if (!string.IsNullOrEmpty(text))
                    {
                        data = Math.Max(data, TextRenderer.MeasureText(text, _grid.Font).Width + 10);
                    }
                }
                if (data > 0)
                {
                    best = column.AutoSizeMode == BestFitColumnMode.DisplayedDataCells ? data : Math.Max(best, data);
                }
            }
            best = Math.Max(Math.Max(best, column.MinWidth), 20);
            if (_grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill)
            {
                // DataGridView refuses fill weights that add up to more than 65535.
                gridColumn.FillWeight = Math.Min(best, 9000);
                _grid.PerformLayout();
                RequestRowHeights();
            }
            else
            {
                gridColumn.Width = best;
            }
        }

        /// <summary>A source can outlive the grid (view models own them), so the grid lets go of it.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _source != null)
            {
                _source.ListChanged -= Source_ListChanged;
                _source.PositionChanged -= Source_PositionChanged;
                _source.CurrentChanged -= Source_CurrentChanged;
                _source = null;
            }
            base.Dispose(disposing);
        }

        private void Source_ListChanged(object sender, ListChangedEventArgs e)
        {
            Refill();
        }

        private void Source_PositionChanged(object sender, EventArgs e)
        {
            BoundValueRefresh.RaiseMissedCurrentChanged(_source, _current);
            SelectCurrent();
        }

        private void Source_CurrentChanged(object sender, EventArgs e)
        {
            _current = BoundValueRefresh.CurrentOf(_source);
            UpdateChild();
        }

        private void UpdateChild()
        {
            if (_child == null)
            {
                return;
            }
            object current = _source != null ? _source.Current : null;
            // A new source each time: Mono's keeps the old position past the end of a shorter list.
            _child.SetSource(new BindingSource(GridBinding.GetPathValue(current, _childMember), ""));
        }

        /// <summary>Builds the grid columns from the template's columns when they have changed.</summary>
        private void EnsureColumns()
        {
            if (_columns.SequenceEqual(Template.Columns))
            {
                return;
            }
            _grid.Columns.Clear();
            _filterBar.Controls.Clear();
            _filterBoxes.Clear();
            _columns.Clear();
            foreach (GridViewDataColumn column in Template.Columns)
            {
                DataGridViewColumn gridColumn = column.CreateGridColumn();
                gridColumn.Name = column.Name;
                gridColumn.HeaderText = column.HeaderText;
                // In this stub no column sorts when its header is clicked. Telerik's RadGridView
                // sorts on a header click by default.
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                gridColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)column.TextAlignment;
                if (column.WrapText)
                {
                    gridColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }
                if (column.MinWidth > 2)
                {
                    gridColumn.MinimumWidth = column.MinWidth;
                }
                column.GridColumn = gridColumn;
                _grid.Columns.Add(gridColumn);
                _columns.Add(column);

                TextBox box = new TextBox();
                box.TextChanged += (s, e) => Refill();
                _filterBar.Controls.Add(box);
                _filterBoxes.Add(box);
            }
            PositionFilterBoxes();
        }

        /// <summary>Refills the rows from the source, keeping those that pass the filter row.</summary>
        private void Refill()
        {
            EnsureColumns();
            bool filtering = _filtering && _filterBoxes.Any(b => b.Text.Length > 0);
            _syncing = true;
            try
            {
                _rowElements.Clear();
                _grid.Rows.Clear();
                _shown.Clear();
                if (_source != null && _columns.Count > 0)
                {
                    List<DataGridViewRow> rows = new List<DataGridViewRow>();
                    for (int i = 0; i < _source.Count; i++)
                    {
                        object item = _source[i];
                        object[] values = _columns.Select(c => c.GetValue(item)).ToArray();
                        if (filtering && !PassesFilter(values))
                        {
                            continue;
                        }
                        _shown.Add(i);
                        DataGridViewRow row = new DataGridViewRow();
                        row.CreateCells(_grid, values);
                        rows.Add(row);
                    }
                    // One AddRange is much quicker than a row at a time.
                    _grid.Rows.AddRange(rows.ToArray());
                }
            }
            finally
            {
                _syncing = false;
            }
            if (_source != null && _shown.Count > 0 && !_shown.Contains(_source.Position))
            {
                // The current item has been filtered out: the first shown row becomes current.
                _source.Position = _shown[0];
            }
            SelectCurrent();
            FormatHeader();
            RequestRowHeights();
        }

        private bool PassesFilter(object[] values)
        {
            for (int k = 0; k < values.Length; k++)
            {
                string filter = _filterBoxes[k].Text;
                if (filter.Length == 0)
                {
                    continue;
                }
                string text = Convert.ToString(values[k], CultureInfo.CurrentCulture) ?? "";
                // The filter row here always matches a case-insensitive "contains" against the
                // cell text. Telerik's filter row also lets the user choose the filter operator
                // for each column.
                if (text.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Selects the grid row of the source's current item (none when it is not shown).</summary>
        private void SelectCurrent()
        {
            int row = _source != null ? _shown.IndexOf(_source.Position) : -1;
            _syncing = true;
            try
            {
                if (row < 0)
                {
                    if (_grid.CurrentCell != null)
                    {
                        _grid.CurrentCell = null;
                    }
                    _grid.ClearSelection();
                    return;
                }
                if (_grid.CurrentCell == null || _grid.CurrentCell.RowIndex != row)
                {
                    DataGridViewColumn first = _grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                    if (first != null)
                    {
                        _grid.CurrentCell = _grid.Rows[row].Cells[first.Index];
                    }
                }
                if (!_grid.MultiSelect && !_grid.Rows[row].Selected)
                {
                    _grid.ClearSelection();
                    _grid.Rows[row].Selected = true;
                }
            }
            finally
            {
                _syncing = false;
            }
        }

        private void Grid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (_syncing || _source == null || _grid.CurrentCell == null)
            {
                return;
            }
            int row = _grid.CurrentCell.RowIndex;
            if (row >= 0 && row < _shown.Count && _source.Position != _shown[row])
            {
                _source.Position = _shown[row];
            }
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                _owner.RaiseCellDoubleClick(new GridViewCellEventArgs());
            }
        }

        /// <summary>
        /// A right click first makes the row under the mouse current, then offers the grid's
        /// (empty) context menu through ContextMenuOpening; every press is passed on as the
        /// RadGridView's MouseDown.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            // A press gives the table the keyboard (its KeyDown is the grid's). Mono does not
            // after a dialog has closed until another control has been clicked.
            if (!_grid.Focused)
            {
                _grid.Focus();
            }
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = _grid.HitTest(e.X, e.Y);
                if (_source != null && hit.RowIndex >= 0 && hit.RowIndex < _shown.Count)
                {
                    _source.Position = _shown[hit.RowIndex];
                }
                // ContextMenu starts null in this stub, so a menu is shown only when a handler
                // supplies one. Telerik's RadGridView hands ContextMenuOpening its own default
                // context menu.
                ContextMenuOpeningEventArgs args = new ContextMenuOpeningEventArgs();
                _owner.RaiseContextMenuOpening(args);
                if (!args.Cancel && args.ContextMenu != null)
                {
                    Point p = _grid.PointToScreen(e.Location);
                    args.ContextMenu.Show(p.X, p.Y);
                }
            }
            _owner.RaiseMouseDown(_grid, e);
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            _owner.RaiseKeyDown(e);
        }

        /// <summary>
        /// Each data row is offered to ViewRowFormatting before it is painted; colours its element
        /// still holds afterwards are used for its cells.
        /// </summary>
        private void Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            GridDataRowElement element = new GridDataRowElement(_grid.Font);
            _owner.RaiseViewRowFormatting(new RowFormattingEventArgs(element));
            _rowElements[e.RowIndex] = element;
        }

        /// <summary>The header row is offered to ViewRowFormatting; its element's Font is the header font.</summary>
        private void FormatHeader()
        {
            GridTableHeaderRowElement element = new GridTableHeaderRowElement(_grid.Font);
            _owner.RaiseViewRowFormatting(new RowFormattingEventArgs(element));
            element.ApplyTo(_grid.ColumnHeadersDefaultCellStyle);
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex >= _columns.Count)
            {
                return;
            }
            GridRowElement element;
            if (_rowElements.TryGetValue(e.RowIndex, out element))
            {
                element.ApplyTo(e.CellStyle);
            }
            foreach (ConditionalFormattingObject condition in _columns[e.ColumnIndex].ConditionalFormattingObjectList)
            {
                if (condition.Matches(e.Value))
                {
                    if (!condition.CellBackColor.IsEmpty)
                    {
                        e.CellStyle.BackColor = condition.CellBackColor;
                    }
                    if (!condition.CellForeColor.IsEmpty)
                    {
                        e.CellStyle.ForeColor = condition.CellForeColor;
                    }
                }
            }
        }

        /// <summary>DataGridView under Mono does not wrap text, so WrapText cells are drawn here.</summary>
        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex >= _columns.Count || !_columns[e.ColumnIndex].WrapText)
            {
                return;
            }
            bool selected = _grid.Rows[e.RowIndex].Selected || (e.State & DataGridViewElementStates.Selected) != 0;
            Color back = selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
            Color fore = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            if (back.IsEmpty)
            {
                back = selected ? SystemColors.Highlight : SystemColors.Window;
            }
            if (fore.IsEmpty)
            {
                fore = selected ? SystemColors.HighlightText : SystemColors.WindowText;
            }
            Rectangle cell = e.CellBounds;
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, cell);
            }
            using (Pen pen = new Pen(_grid.GridColor))
            {
                e.Graphics.DrawLine(pen, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
                e.Graphics.DrawLine(pen, cell.Left, cell.Bottom - 1, cell.Right - 1, cell.Bottom - 1);
            }
            using (SolidBrush brush = new SolidBrush(fore))
            using (StringFormat format = WrapFormat(_columns[e.ColumnIndex].TextAlignment))
            {
                e.Graphics.DrawString(Convert.ToString(e.FormattedValue, CultureInfo.CurrentCulture), e.CellStyle.Font, brush,
                    Rectangle.Inflate(cell, -3, -2), format);
            }
            e.Handled = true;
        }

        /// <summary>Wrapping text layout for a cell, aligned as the column says.</summary>
        private static StringFormat WrapFormat(ContentAlignment alignment)
        {
            StringFormat format = new StringFormat();
            const ContentAlignment center = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
            const ContentAlignment right = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
            const ContentAlignment middle = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;
            const ContentAlignment bottom = ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight;
            format.Alignment = (alignment & center) != 0 ? StringAlignment.Center : (alignment & right) != 0 ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = (alignment & middle) != 0 ? StringAlignment.Center : (alignment & bottom) != 0 ? StringAlignment.Far : StringAlignment.Near;
            return format;
        }

        /// <summary>Row heights follow column widths; they are worked out once the grid is idle.</summary>
        private void RequestRowHeights()
        {
            if (!_grid.IsHandleCreated)
            {
                SizeRows();
                return;
            }
            if (!_rowSizePending)
            {
                _rowSizePending = true;
                _grid.BeginInvoke((MethodInvoker)(() => { _rowSizePending = false; SizeRows(); }));
            }
        }

        /// <summary>With AutoSizeRows each row is as tall as the wrapped text of its WrapText cells.</summary>
        private void SizeRows()
        {
            if (_sizingRows)
            {
                return;
            }
            _sizingRows = true;
            try
            {
                int baseHeight = _grid.RowTemplate.Height;
                List<GridViewDataColumn> wrapped = _owner.AutoSizeRows
                    ? _columns.Where(c => c.WrapText && c.GridColumn.Visible).ToList()
                    : new List<GridViewDataColumn>();
                Font font = _grid.DefaultCellStyle.Font ?? _grid.Font;
                using (Bitmap bitmap = new Bitmap(1, 1))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    foreach (DataGridViewRow row in _grid.Rows)
                    {
                        int height = baseHeight;
                        foreach (GridViewDataColumn column in wrapped)
                        {
                            string text = Convert.ToString(row.Cells[column.GridColumn.Index].Value, CultureInfo.CurrentCulture);
                            if (string.IsNullOrEmpty(text))
                            {
                                continue;
                            }
                            using (StringFormat format = WrapFormat(column.TextAlignment))
                            {
                                SizeF size = graphics.MeasureString(text, font, Math.Max(1, column.GridColumn.Width - 6), format);
                                height = Math.Max(height, (int)Math.Ceiling(size.Height) + 6);
                            }
                        }
                        if (row.Height != height)
                        {
                            row.Height = height;
                        }
                    }
                }
            }
            finally
            {
                _sizingRows = false;
            }
        }

        /// <summary>
        /// Mono's DataGridView makes its first cell current when its binding context changes (as
        /// when another window of the MDI parent is created); the table keeps its current row.
        /// </summary>
        private sealed class TableGrid : DataGridView
        {
            private readonly GridTableView _table;

            internal TableGrid(GridTableView table)
            {
                _table = table;
            }

            protected override void OnBindingContextChanged(EventArgs e)
            {
                _table._syncing = true;
                try
                {
                    base.OnBindingContextChanged(e);
                }
                finally
                {
                    _table._syncing = false;
                }
                _table.SelectCurrent();
            }
        }

        /// <summary>Lines each filter box up with its column.</summary>
        private void PositionFilterBoxes()
        {
            if (!_filtering)
            {
                return;
            }
            for (int k = 0; k < _columns.Count && k < _filterBoxes.Count; k++)
            {
                Rectangle rect = _grid.GetColumnDisplayRectangle(_columns[k].GridColumn.Index, false);
                TextBox box = _filterBoxes[k];
                if (rect.Width <= 0)
                {
                    box.Visible = false;
                }
                else
                {
                    box.SetBounds(rect.X, 1, rect.Width, _filterBar.Height - 2);
                    box.Visible = true;
                }
            }
        }
    }
}
