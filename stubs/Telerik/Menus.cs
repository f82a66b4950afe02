// Stand-in for Telerik UI for WinForms, written from this project's callers
// (001_IsmsExplorerUI/src); built on System.Windows.Forms.
// Menus, context menus, the split button and the status strip with their items. Each
// RadItem wraps a tool strip item (Core.cs), so these hosts are tool strips.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>The main menu bar; it docks at the top of its form.</summary>
    public class RadMenu : MenuStrip, ISupportInitialize
    {
        private readonly RadItemOwnerCollection _items;

        public RadMenu()
        {
            _items = new RadItemOwnerCollection(base.Items);
        }

        /// <summary>The top-level menu items.</summary>
        public new RadItemOwnerCollection Items
        {
            get { return _items; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A menu entry: raises Click when chosen, and DropDownOpening just before its sub-items
    /// are shown, so a handler can still change them.
    /// </summary>
    public class RadMenuItem : RadItem
    {
        private readonly RadItemOwnerCollection _items;

        public RadMenuItem()
            : base(new ToolStripMenuItem())
        {
            var menuItem = (ToolStripMenuItem)ToolStripItem;
            _items = new RadItemOwnerCollection(menuItem.DropDownItems);
            menuItem.DropDownOpening += (sender, e) => OnDropDownOpening(new CancelEventArgs());
        }

        public event CancelEventHandler DropDownOpening;

        /// <summary>The sub-items.</summary>
        public RadItemOwnerCollection Items
        {
            get { return _items; }
        }

        public Image Image
        {
            get { return ToolStripItem.Image; }
            set { ToolStripItem.Image = value; }
        }

        protected virtual void OnDropDownOpening(CancelEventArgs e)
        {
            var handler = DropDownOpening;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    /// <summary>A separator line between menu items; its Text is not shown.</summary>
    public class RadMenuSeparatorItem : RadItem
    {
        public RadMenuSeparatorItem()
            : base(new ToolStripSeparator())
        {
        }

        protected override void ShowText(string text)
        {
        }
    }

    /// <summary>
    /// A pop-up menu shown by code at a screen point. DropDownOpening is raised before it
    /// shows; choosing an enabled item raises the item's Click and closes the menu.
    /// </summary>
    public class RadContextMenu : Component
    {
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();
        private readonly RadItemOwnerCollection _items;

        public RadContextMenu(IContainer container)
        {
            container.Add(this);
            _items = new RadItemOwnerCollection(_menu.Items);
            _menu.Opening += (sender, e) => OnDropDownOpening(e);
        }

        public event CancelEventHandler DropDownOpening;

        public RadItemOwnerCollection Items
        {
            get { return _items; }
        }

        /// <summary>Shows the menu with its top-left corner at the given screen point.</summary>
        public void Show(int x, int y)
        {
            _menu.Show(new Point(x, y));
        }

        protected virtual void OnDropDownOpening(CancelEventArgs e)
        {
            var handler = DropDownOpening;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Designer leftover in ThreatsAndTreatmentsView; nothing uses it.</summary>
    public class RadContextMenuManager : Component
    {
    }

    /// <summary>
    /// A button with a drop-down arrow. The arrow lists Items; the face performs the Click of
    /// DefaultItem. DefaultItemChanged is raised when DefaultItem changes.
    /// </summary>
    public class RadSplitButton : Control, ISupportInitialize
    {
        private readonly Button _face = new Button();
        private readonly Button _arrow = new Button();
        private readonly ContextMenuStrip _dropDown = new ContextMenuStrip();
        private readonly RadItemOwnerCollection _items;
        private RadItem _defaultItem;

        public RadSplitButton()
        {
            _items = new RadItemOwnerCollection(_dropDown.Items);
            _face.Dock = DockStyle.Fill;
            _face.Click += (sender, e) =>
            {
                if (_defaultItem != null && _defaultItem.Enabled)
                {
                    _defaultItem.PerformClick();
                }
            };
            _arrow.Dock = DockStyle.Right;
            _arrow.Width = 18;
            _arrow.Text = "\u25BE";
            _arrow.Click += (sender, e) => _dropDown.Show(this, new Point(0, Height));
            Controls.Add(_face);
            Controls.Add(_arrow);
        }

        public event EventHandler DefaultItemChanged;

        /// <summary>The drop-down items (menu items).</summary>
        public RadItemOwnerCollection Items
        {
            get { return _items; }
        }

        /// <summary>The item the face performs.</summary>
        public RadItem DefaultItem
        {
            get { return _defaultItem; }
            set
            {
                if (_defaultItem != value)
                {
                    _defaultItem = value;
                    OnDefaultItemChanged(EventArgs.Empty);
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected virtual void OnDefaultItemChanged(EventArgs e)
        {
            var handler = DefaultItemChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            _face.Text = Text;
            base.OnTextChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _dropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The status bar; it docks at the bottom of its form and lays its items out left to right.</summary>
    public class RadStatusStrip : StatusStrip, ISupportInitialize
    {
        private readonly RadItemOwnerCollection _items;

        public RadStatusStrip()
        {
            _items = new RadItemOwnerCollection(base.Items);
        }

        public new RadItemOwnerCollection Items
        {
            get { return _items; }
        }

        /// <summary>With spring a label takes the free width; without it keeps its own width.</summary>
        public void SetSpring(RadElement item, bool spring)
        {
            var radItem = item as RadItem;
            var label = radItem == null ? null : radItem.ToolStripItem as ToolStripStatusLabel;
            if (label != null)
            {
                label.Spring = spring;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A text label in the status strip; html-like markup is drawn bold and coloured.</summary>
    public class RadLabelElement : RadItem
    {
        public RadLabelElement()
            : base(new HtmlStatusLabel())
        {
        }

        /// <summary>Wrapping setting from the designer; the status strip shows one line.</summary>
        public bool TextWrap { get; set; }

        protected override void ShowText(string text)
        {
            ((HtmlStatusLabel)ToolStripItem).Markup = text;
        }
    }

    /// <summary>A thin vertical line between status strip items.</summary>
    public class CommandBarSeparator : RadItem
    {
        public CommandBarSeparator()
            : base(new ToolStripSeparator())
        {
        }

        /// <summary>Overflow setting from the designer; the status strip has no overflow menu.</summary>
        public bool VisibleInOverflowMenu { get; set; }

        protected override void ShowText(string text)
        {
        }
    }

    /// <summary>Status strip label that draws html-like markup.</summary>
    internal class HtmlStatusLabel : ToolStripStatusLabel
    {
        private List<HtmlText.Run> _runs = HtmlText.Parse(string.Empty);
        private Size _textSize;
        private Font _measuredFont;

        public string Markup
        {
            set
            {
                _runs = HtmlText.Parse(value);
                _measuredFont = null;
                Text = HtmlText.ToPlain(value);
            }
        }

        /// <summary>The size of the text, measured again only when the text or the font has changed.</summary>
        private Size TextSize
        {
            get
            {
                if (_measuredFont != Font)
                {
                    _measuredFont = Font;
                    _textSize = HtmlText.Measure(_runs, _measuredFont);
                }
                return _textSize;
            }
        }

        public override Size GetPreferredSize(Size constrainingSize)
        {
            return new Size(TextSize.Width + Padding.Horizontal + 4, TextSize.Height + Padding.Vertical + 4);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            HtmlText.Draw(e.Graphics, _runs, Font, ForeColor, new PointF(Padding.Left + 2, (Height - TextSize.Height) / 2f));
        }
    }
}
