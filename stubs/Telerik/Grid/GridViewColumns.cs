// Stand-in for Telerik UI for WinForms (grid family), written from this project's callers
// (001_IsmsExplorerUI/src/Views); built on System.Windows.Forms.

using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// What the text, decimal and check-box columns share. A column shows, for each row, the
    /// value at FieldName on the bound item; FieldName may be a dotted path (Control.ReferenceID).
    /// </summary>
    public abstract class GridViewDataColumn
    {
        protected GridViewDataColumn()
        {
            Name = "";
            HeaderText = "";
            FieldName = "";
            TextAlignment = ContentAlignment.MiddleLeft;
            ConditionalFormattingObjectList = new ConditionalFormattingObjectCollection();
        }

        public string Name { get; set; }
        public string HeaderText { get; set; }
        public string FieldName { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public BestFitColumnMode AutoSizeMode { get; set; }
        public bool WrapText { get; set; }
        public int MinWidth { get; set; }
        public ConditionalFormattingObjectCollection ConditionalFormattingObjectList { get; private set; }

        /// <summary>The template whose Columns hold this column.</summary>
        internal GridViewTemplate OwnerTemplate { get; set; }

        /// <summary>The DataGridView column that shows this column (set by the table view).</summary>
        internal DataGridViewColumn GridColumn { get; set; }

        /// <summary>Sizes the column to its header text or to the text of its cells (AutoSizeMode).</summary>
        public void BestFit()
        {
            if (OwnerTemplate != null && OwnerTemplate.View != null)
            {
                OwnerTemplate.View.BestFit(this);
            }
        }

        internal abstract DataGridViewColumn CreateGridColumn();

        /// <summary>Follows FieldName through the item's properties; null when a step is missing.</summary>
        internal object GetValue(object item)
        {
            return GridBinding.GetPathValue(item, FieldName);
        }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn
    {
        internal override DataGridViewColumn CreateGridColumn()
        {
            return new DataGridViewTextBoxColumn();
        }
    }

    /// <summary>Shows a number (the callers bind int properties).</summary>
    public class GridViewDecimalColumn : GridViewDataColumn
    {
        internal override DataGridViewColumn CreateGridColumn()
        {
            return new DataGridViewTextBoxColumn();
        }
    }

    /// <summary>Shows a bool as a (read-only) check box.</summary>
    public class GridViewCheckBoxColumn : GridViewDataColumn
    {
        public GridViewCheckBoxColumn()
        {
            DataType = typeof(bool);
        }

        public Type DataType { get; set; }

        internal override DataGridViewColumn CreateGridColumn()
        {
            return new DataGridViewCheckBoxColumn();
        }
    }

    /// <summary>The columns of a template; looked up by Name with Columns["name"].</summary>
    public class GridViewColumnCollection : Collection<GridViewDataColumn>
    {
        private readonly GridViewTemplate _owner;

        internal GridViewColumnCollection(GridViewTemplate owner)
        {
            _owner = owner;
        }

        public GridViewDataColumn this[string name]
        {
            get { return this.FirstOrDefault(c => c.Name == name); }
        }

        protected override void InsertItem(int index, GridViewDataColumn item)
        {
            item.OwnerTemplate = _owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// Colours a cell of the column it is attached to when the cell's value satisfies the
    /// condition. The string operand is converted to the cell value's type before comparing, so
    /// false equals "False" and 10 is greater than "7".
    /// </summary>
    public class ConditionalFormattingObject
    {
        private readonly ConditionTypes _type;
        private readonly string _value1;

        public ConditionalFormattingObject(string name, ConditionTypes type, string tvalue1, string tvalue2, bool applyToRow)
        {
            _type = type;
            _value1 = tvalue1;
        }

        public Color CellBackColor { get; set; }
        public Color CellForeColor { get; set; }

        internal bool Matches(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            int cmp;
            try
            {
                object operand = Convert.ChangeType(_value1, value.GetType(), CultureInfo.InvariantCulture);
                cmp = Comparer.Default.Compare(value, operand);
            }
            catch (Exception)
            {
                cmp = string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture), _value1, StringComparison.Ordinal);
            }
            switch (_type)
            {
                case ConditionTypes.Equal: return cmp == 0;
                case ConditionTypes.Greater: return cmp > 0;
                case ConditionTypes.LessOrEqual: return cmp <= 0;
            }
            return false;
        }
    }

    public class ConditionalFormattingObjectCollection : Collection<ConditionalFormattingObject>
    {
    }

    /// <summary>Reads property paths from bound items.</summary>
    internal static class GridBinding
    {
        internal static object GetPathValue(object item, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            object value = item;
            foreach (string part in path.Split('.'))
            {
                if (value == null)
                {
                    return null;
                }
                PropertyDescriptor pd = TypeDescriptor.GetProperties(value).Find(part, false);
                if (pd == null)
                {
                    return null;
                }
                value = pd.GetValue(value);
            }
            return value;
        }
    }
}
