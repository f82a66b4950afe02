// Stand-in for Telerik UI for WinForms, written from this project's callers
// (001_IsmsExplorerUI/src); built on System.Windows.Forms.
// The list box and the drop-down list, bound (DataSource, DisplayMember, SelectedValue) or
// filled with RadListDataItems.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>An entry of a list; bound lists make one per data object.</summary>
    public class RadListDataItem
    {
        public RadListDataItem()
            : this(string.Empty)
        {
        }

        public RadListDataItem(string text)
        {
            Text = text;
        }

        /// <summary>The shown text; in a bound list, the DisplayMember value of the data object.</summary>
        public string Text { get; set; }

        /// <summary>Wrapping setting from the designer; lists show one line per item.</summary>
        public bool TextWrap { get; set; }

        /// <summary>The data object of a bound item; null for an item added by code.</summary>
        public object DataBoundItem { get; internal set; }

        /// <summary>What SelectedValue gives for this item: the data object, or the text.</summary>
        internal object Value
        {
            get { return DataBoundItem ?? Text; }
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>The items of a list, in the order shown.</summary>
    public class RadListDataItemCollection : Collection<RadListDataItem>
    {
        private readonly RadListBase _owner;

        internal RadListDataItemCollection(RadListBase owner)
        {
            _owner = owner;
        }

        /// <summary>Adds an item with the given text.</summary>
        public void Add(string text)
        {
            Add(new RadListDataItem(text));
        }

        /// <summary>True when an item has the given text.</summary>
        public bool Contains(string text)
        {
            return this.Any(item => item.Text == text);
        }

        protected override void InsertItem(int index, RadListDataItem item)
        {
            base.InsertItem(index, item);
            _owner.OnItemsChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _owner.OnItemsChanged();
        }

        protected override void SetItem(int index, RadListDataItem item)
        {
            base.SetItem(index, item);
            _owner.OnItemsChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _owner.OnItemsChanged();
        }

        /// <summary>Replaces the items without telling the owner.</summary>
        internal void Replace(IEnumerable<RadListDataItem> items)
        {
            var list = items.ToList();
            Items.Clear();
            foreach (var item in list)
            {
                Items.Add(item);
            }
        }
    }

    /// <summary>
    /// What RadListControl and RadDropDownList share: a System.Windows.Forms list that shows
    /// Items, the binding to a DataSource, and the selection.
    /// </summary>
    /// <remarks>
    /// Bound (DataSource set): one item per object of the source, its text read from the
    /// DisplayMember property. There is no ValueMember, so SelectedValue is the selected data
    /// object; setting it selects the item of that object. When the source is a BindingSource
    /// the selection and the source's Position follow each other.
    /// Unbound: Items is filled by code. Either way, SelectedIndexChanged and
    /// SelectedValueChanged are raised on each change of the selection, by the user or by code
    /// (including changes to none, e.g. when the selected item is removed). With SortStyle
    /// Ascending, Items is kept sorted by text.
    /// </remarks>
    public abstract class RadListBase : Control, ISupportInitialize
    {
        private readonly ListControl _list;
        private readonly IList _shown;
        private readonly RadListDataItemCollection _items;
        private object _dataSource;
        private string _displayMember = string.Empty;
        private SortStyle _sortStyle;
        private int _updateCount;
        private bool _filling;
        private int _lastIndex = -1;
        private object _lastValue;

        internal RadListBase(ListControl list, IList shown)
        {
            _items = new RadListDataItemCollection(this);
            _list = list;
            _shown = shown;
            _list.Dock = DockStyle.Fill;
            Controls.Add(_list);
            BoundValueRefresh.Follow(this);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            BoundValueRefresh.WithoutWriteBack(this, () => base.OnHandleCreated(e));
        }

        public event PositionChangedEventHandler SelectedIndexChanged;

        public event EventHandler SelectedValueChanged;

        public RadListDataItemCollection Items
        {
            get { return _items; }
        }

        /// <summary>The list of data objects shown (a BindingSource or another list); null unbinds.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                var oldList = _dataSource as IBindingList;
                if (oldList != null)
                {
                    oldList.ListChanged -= DataSource_ListChanged;
                }
                var oldSource = _dataSource as BindingSource;
                if (oldSource != null)
                {
                    oldSource.PositionChanged -= DataSource_PositionChanged;
                }

                _dataSource = value;

                var newList = _dataSource as IBindingList;
                if (newList != null)
                {
                    newList.ListChanged += DataSource_ListChanged;
                }
                var newSource = _dataSource as BindingSource;
                if (newSource != null)
                {
                    newSource.PositionChanged += DataSource_PositionChanged;
                }
                FillFromDataSource();
            }
        }

        /// <summary>Name of the data objects' property whose value is shown.</summary>
        public string DisplayMember
        {
            get { return _displayMember; }
            set
            {
                _displayMember = value ?? string.Empty;
                if (_dataSource != null)
                {
                    FillFromDataSource();
                }
            }
        }

        public SortStyle SortStyle
        {
            get { return _sortStyle; }
            set
            {
                _sortStyle = value;
                Refill(ShownSelectedItem());
            }
        }

        /// <summary>Index of the selected item in Items; -1 when none is selected.</summary>
        public int SelectedIndex
        {
            get { return _list.SelectedIndex; }
            set { _list.SelectedIndex = value; }
        }

        public RadListDataItem SelectedItem
        {
            get
            {
                var index = _list.SelectedIndex;
                return index >= 0 && index < _items.Count ? _items[index] : null;
            }
            set { SelectedIndex = value == null ? -1 : _items.IndexOf(value); }
        }

        /// <summary>The selected data object (the item's text when unbound); null selects none.</summary>
        public object SelectedValue
        {
            get
            {
                var item = SelectedItem;
                return item == null ? null : item.Value;
            }
            set
            {
                var index = -1;
                if (value != null)
                {
                    for (var i = 0; i < _items.Count; i++)
                    {
                        if (Equals(_items[i].Value, value))
                        {
                            index = i;
                            break;
                        }
                    }
                }
                SelectedIndex = index;
            }
        }

        /// <summary>Holds back showing item changes until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0)
            {
                Refill(ShownSelectedItem());
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void OnItemsChanged()
        {
            if (_updateCount == 0)
            {
                Refill(ShownSelectedItem());
            }
        }

        protected virtual void OnSelectedIndexChanged(PositionChangedEventArgs e)
        {
            var handler = SelectedIndexChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnSelectedValueChanged(EventArgs e)
        {
            var handler = SelectedValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _list.Focus();
        }

        /// <summary>The selected item as the list still shows it (Items may have changed since).</summary>
        private RadListDataItem ShownSelectedItem()
        {
            var index = _list.SelectedIndex;
            return index >= 0 && index < _shown.Count ? _shown[index] as RadListDataItem : null;
        }

        /// <summary>Shows Items again (sorted if asked) and selects the given item if it is still there.</summary>
        private void Refill(RadListDataItem select)
        {
            _filling = true;
            try
            {
                if (_sortStyle == SortStyle.Ascending)
                {
                    _items.Replace(_items.OrderBy(item => item.Text, StringComparer.CurrentCulture));
                }
                var shownNow = _shown.Cast<object>().ToList();
                if (!shownNow.SequenceEqual(_items))
                {
                    _shown.Clear();
                    foreach (var item in _items)
                    {
                        _shown.Add(item);
                    }
                }
                _list.SelectedIndex = select == null ? -1 : _items.IndexOf(select);
            }
            finally
            {
                _filling = false;
            }
            RaiseSelectionEvents();
        }

        private void FillFromDataSource()
        {
            var previous = ShownSelectedItem();
            var data = _dataSource as IList;
            var items = new List<RadListDataItem>();
            if (data != null)
            {
                foreach (var dataItem in data)
                {
                    items.Add(new RadListDataItem(GetDisplayText(dataItem)) { DataBoundItem = dataItem });
                }
            }
            _items.Replace(items);

            var source = _dataSource as BindingSource;
            if (source != null)
            {
                Refill(FindItem(BoundValueRefresh.CurrentOf(source)));
            }
            else
            {
                Refill(previous == null ? null : FindItem(previous.DataBoundItem));
            }
        }

        private string GetDisplayText(object dataItem)
        {
            if (dataItem == null)
            {
                return string.Empty;
            }
            object value = dataItem;
            if (_displayMember.Length > 0)
            {
                var property = TypeDescriptor.GetProperties(dataItem).Find(_displayMember, true);
                value = property == null ? null : property.GetValue(dataItem);
            }
            return value == null ? string.Empty : value.ToString();
        }

        private RadListDataItem FindItem(object dataItem)
        {
            return dataItem == null ? null : _items.FirstOrDefault(item => Equals(item.DataBoundItem, dataItem));
        }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            FillFromDataSource();
        }

        private void DataSource_PositionChanged(object sender, EventArgs e)
        {
            if (_filling)
            {
                return;
            }
            var item = FindItem(BoundValueRefresh.CurrentOf((BindingSource)_dataSource));
            if (item != null && item != SelectedItem)
            {
                SelectedItem = item;
            }
        }

        /// <summary>Called by the derived control when its list's selected index changes.</summary>
        internal void OnListSelectionChanged()
        {
            if (_filling)
            {
                return;
            }
            var source = _dataSource as BindingSource;
            var item = SelectedItem;
            if (source != null && item != null)
            {
                var position = source.IndexOf(item.DataBoundItem);
                if (position >= 0)
                {
                    source.Position = position;
                }
            }
            RaiseSelectionEvents();
        }

        private void RaiseSelectionEvents()
        {
            var index = _list.SelectedIndex;
            var value = SelectedValue;
            if (index != _lastIndex)
            {
                _lastIndex = index;
                OnSelectedIndexChanged(new PositionChangedEventArgs(index));
            }
            if (!Equals(value, _lastValue))
            {
                _lastValue = value;
                OnSelectedValueChanged(EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A list box. Mouse presses, double clicks and keys in the list are raised by this control.
    /// </summary>
    public class RadListControl : RadListBase
    {
        public RadListControl()
            : this(new ListBox { IntegralHeight = false })
        {
        }

        private RadListControl(ListBox listBox)
            : base(listBox, listBox.Items)
        {
            listBox.SelectedIndexChanged += (sender, e) => OnListSelectionChanged();
            listBox.MouseDown += (sender, e) =>
            {
                // A press gives the list the keyboard (see GridTableView.Grid_MouseDown).
                if (!listBox.Focused)
                {
                    listBox.Focus();
                }
                OnMouseDown(e);
            };
            listBox.DoubleClick += (sender, e) => OnDoubleClick(e);
            listBox.KeyDown += (sender, e) => OnKeyDown(e);
        }
    }

    /// <summary>How RadDropDownList takes input: DropDown lets the user type, DropDownList only picks.</summary>
    public enum RadDropDownStyle
    {
        DropDown,
        DropDownList
    }

    /// <summary>A drop-down list (combo box).</summary>
    public class RadDropDownList : RadListBase
    {
        private readonly ComboBox _comboBox;

        public RadDropDownList()
            : this(new ComboBox())
        {
        }

        private RadDropDownList(ComboBox comboBox)
            : base(comboBox, comboBox.Items)
        {
            _comboBox = comboBox;
            _comboBox.SelectedIndexChanged += (sender, e) => OnListSelectionChanged();
        }

        public RadDropDownStyle DropDownStyle
        {
            get { return _comboBox.DropDownStyle == ComboBoxStyle.DropDownList ? RadDropDownStyle.DropDownList : RadDropDownStyle.DropDown; }
            set { _comboBox.DropDownStyle = value == RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
    }
}
