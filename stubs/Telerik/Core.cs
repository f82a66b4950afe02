// Stand-in for Telerik UI for WinForms, written from this project's callers
// (001_IsmsExplorerUI/src); built on System.Windows.Forms.
// Elements, items and the small types the designers set.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>Visible shows an item; Collapsed hides it and it takes no space.</summary>
    public enum ElementVisibility
    {
        Visible,
        Collapsed
    }

    /// <summary>Local: drop the value set on the element so its default shows again.</summary>
    public enum ValueResetFlags
    {
        Local
    }

    /// <summary>Key of a value kept by a <see cref="VisualElement"/>.</summary>
    public class RadProperty
    {
        public RadProperty(string name, object defaultValue)
        {
            Name = name;
            DefaultValue = defaultValue;
        }

        public string Name { get; private set; }

        public object DefaultValue { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Base of the non-control elements (items, visual elements).</summary>
    public class RadElement
    {
    }

    /// <summary>
    /// An element that keeps values by <see cref="RadProperty"/> key: a value set on it
    /// overrides the key's default until ResetValue removes it.
    /// </summary>
    public class VisualElement : RadElement
    {
        public static readonly RadProperty BackColorProperty = new RadProperty("BackColor", Color.Empty);
        public static readonly RadProperty ForeColorProperty = new RadProperty("ForeColor", Color.Empty);
        public static readonly RadProperty FontProperty = new RadProperty("Font", Control.DefaultFont);

        private readonly Dictionary<RadProperty, object> _localValues = new Dictionary<RadProperty, object>();

        public Color BackColor
        {
            get { return (Color)GetValue(BackColorProperty); }
            set { SetValue(BackColorProperty, value); }
        }

        public Color ForeColor
        {
            get { return (Color)GetValue(ForeColorProperty); }
            set { SetValue(ForeColorProperty, value); }
        }

        public Font Font
        {
            get { return (Font)GetValue(FontProperty); }
            set { SetValue(FontProperty, value); }
        }

        public object GetValue(RadProperty property)
        {
            object value;
            return _localValues.TryGetValue(property, out value) ? value : property.DefaultValue;
        }

        public void SetValue(RadProperty property, object value)
        {
            _localValues[property] = value;
        }

        /// <summary>True when a value has been set on this element for the key.</summary>
        public bool IsLocalValue(RadProperty property)
        {
            return _localValues.ContainsKey(property);
        }

        public void ResetValue(RadProperty property, ValueResetFlags flags)
        {
            if (flags == ValueResetFlags.Local)
            {
                _localValues.Remove(property);
            }
        }
    }

    /// <summary>
    /// A menu, status bar or split-button entry. It is not a control: each item wraps the
    /// System.Windows.Forms tool strip item that its host shows, and routes that item's clicks
    /// to its own Click event.
    /// </summary>
    public abstract class RadItem : RadElement
    {
        private string _text = string.Empty;
        private ElementVisibility _visibility = ElementVisibility.Visible;
        private bool _enabled = true;

        protected RadItem(ToolStripItem toolStripItem)
        {
            ToolStripItem = toolStripItem;
            ToolStripItem.Click += (sender, e) => OnClick(e);
        }

        /// <summary>The tool strip item a host shows for this item.</summary>
        internal ToolStripItem ToolStripItem { get; private set; }

        public event EventHandler Click;

        public string Name
        {
            get { return ToolStripItem.Name; }
            set { ToolStripItem.Name = value; }
        }

        public string AccessibleName
        {
            get { return ToolStripItem.AccessibleName; }
            set { ToolStripItem.AccessibleName = value; }
        }

        public string AccessibleDescription
        {
            get { return ToolStripItem.AccessibleDescription; }
            set { ToolStripItem.AccessibleDescription = value; }
        }

        /// <summary>The item's text; html-like markup is shown without its tags.</summary>
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value ?? string.Empty;
                ShowText(_text);
            }
        }

        public ElementVisibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                ToolStripItem.Available = value == ElementVisibility.Visible;
            }
        }

        /// <summary>A disabled item is greyed and the mouse cannot click it.</summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                ToolStripItem.Enabled = value;
            }
        }

        /// <summary>Raises Click whatever the item's state (a keyboard binding uses this).</summary>
        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            var handler = Click;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>Puts the text on the shown item; items that show no text ignore it.</summary>
        protected virtual void ShowText(string text)
        {
            ToolStripItem.Text = HtmlText.ToPlain(text);
        }
    }

    /// <summary>
    /// The items of a menu, sub-menu, status bar, context menu or split button, kept in step
    /// with the tool strip items the host shows.
    /// </summary>
    public class RadItemOwnerCollection : Collection<RadItem>
    {
        private readonly ToolStripItemCollection _shown;

        internal RadItemOwnerCollection(ToolStripItemCollection shown)
        {
            _shown = shown;
        }

        public void AddRange(RadItem[] items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, RadItem item)
        {
            base.InsertItem(index, item);
            _shown.Insert(index, item.ToolStripItem);
        }

        protected override void RemoveItem(int index)
        {
            _shown.Remove(this[index].ToolStripItem);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, RadItem item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                _shown.Remove(item.ToolStripItem);
            }
            base.ClearItems();
        }
    }

    /// <summary>
    /// The element behind a control's RootElement. The values are appearance settings the
    /// designers set and change nothing on screen.
    /// </summary>
    public class RootRadElement : RadElement
    {
        public bool ApplyShapeToControl { get; set; }

        public Size MinSize { get; set; }

        public Padding Padding { get; set; }
    }

    /// <summary>Type resolution switch; MainView sets the flag once. Nothing reads it.</summary>
    public class RadTypeResolver
    {
        private static readonly RadTypeResolver _instance = new RadTypeResolver();

        public static RadTypeResolver Instance
        {
            get { return _instance; }
        }

        public bool ResolveTypesInCurrentAssembly { get; set; }
    }
}

namespace Telerik.WinControls.Enumerations
{
    /// <summary>Ascending: list items are shown sorted by their text.</summary>
    public enum SortStyle
    {
        None,
        Ascending
    }
}

namespace Telerik.WinControls.Primitives
{
    /// <summary>MainView imports this namespace but uses nothing from it.</summary>
    public static class PrimitivesNamespace
    {
    }
}

namespace Telerik.WinControls.UI.Localization
{
    /// <summary>MainView imports this namespace but uses nothing from it.</summary>
    public static class LocalizationNamespace
    {
    }
}

namespace Telerik.Data.Expressions
{
    /// <summary>
    /// Type of the project's ExpressionItem (Telerik/Data/Expressions/ExpressionItemsList.cs),
    /// parsed from XML by name. No caller names a member.
    /// </summary>
    public enum ExpressionItemType
    {
    }
}
