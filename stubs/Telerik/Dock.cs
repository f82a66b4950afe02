// Stand-in for Telerik UI for WinForms, written from this project's callers
// (001_IsmsExplorerUI/src); built on System.Windows.Forms.
// The dock of the main window, which hosts the views opened as MDI children.

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI.Docking
{
    /// <summary>How MDI children are docked; the views are tool windows.</summary>
    public enum DockType
    {
        ToolWindow
    }

    /// <summary>How a panel is sized in its container.</summary>
    public enum SplitPanelSizeMode
    {
        Fill
    }

    /// <summary>Sizing settings of a panel.</summary>
    public class SplitPanelSizeInfo
    {
        public SplitPanelSizeMode SizeMode { get; set; }
    }

    /// <summary>The central area of a RadDock; it fills the dock until the dock hosts MDI children.</summary>
    public class DocumentContainer : Control, ISupportInitialize
    {
        private readonly RootRadElement _rootElement = new RootRadElement();
        private readonly SplitPanelSizeInfo _sizeInfo = new SplitPanelSizeInfo();

        public DocumentContainer()
        {
            Dock = DockStyle.Fill;
        }

        public RootRadElement RootElement
        {
            get { return _rootElement; }
        }

        public SplitPanelSizeInfo SizeInfo
        {
            get { return _sizeInfo; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A form hosted by the dock. Close() closes the form the usual way, so its closing
    /// handlers can still keep it open; once the form is gone the window leaves DockWindows.
    /// </summary>
    public class DockWindow
    {
        internal DockWindow(Form form, ToolStripButton tab)
        {
            Form = form;
            Tab = tab;
        }

        internal Form Form { get; private set; }

        internal ToolStripButton Tab { get; private set; }

        public void Close()
        {
            Form.Close();
        }
    }

    /// <summary>The windows in a dock, in the order they were opened.</summary>
    public class DockWindowCollection : ReadOnlyCollection<DockWindow>
    {
        internal DockWindowCollection()
            : base(new List<DockWindow>())
        {
        }

        internal void Add(DockWindow window)
        {
            Items.Add(window);
        }

        internal void Remove(DockWindow window)
        {
            Items.Remove(window);
        }
    }

    /// <summary>
    /// The dock of the main window. With AutoDetectMdiChildren set (after the form has become
    /// an MDI container) every form opened with this form as MdiParent becomes a tool window:
    /// it fills the MDI area below a strip of tabs, one per window, and the dock itself shrinks
    /// to that strip. A tab brings its window to the front; a window closes from its title
    /// bar's close button or by DockWindow.Close().
    /// </summary>
    public class RadDock : Control, ISupportInitialize
    {
        private readonly RootRadElement _rootElement = new RootRadElement();
        private readonly DockWindowCollection _dockWindows = new DockWindowCollection();
        private readonly ToolStrip _tabs = new ToolStrip();
        private bool _autoDetectMdiChildren;

        public RadDock()
        {
            _tabs.GripStyle = ToolStripGripStyle.Hidden;
            _tabs.Dock = DockStyle.Top;
            _tabs.Visible = false;
            Controls.Add(_tabs);
        }

        public bool IsCleanUpTarget { get; set; }

        public DocumentContainer MainDocumentContainer { get; set; }

        public RootRadElement RootElement
        {
            get { return _rootElement; }
        }

        public DockType MdiChildrenDockType { get; set; }

        /// <summary>The hosted windows.</summary>
        public DockWindowCollection DockWindows
        {
            get { return _dockWindows; }
        }

        /// <summary>Hosts the MDI children of the form this dock is on (see the class summary).</summary>
        public bool AutoDetectMdiChildren
        {
            get { return _autoDetectMdiChildren; }
            set
            {
                if (value && !_autoDetectMdiChildren)
                {
                    var form = FindForm();
                    var mdiClient = form == null ? null : form.Controls.OfType<MdiClient>().FirstOrDefault();
                    if (mdiClient != null)
                    {
                        _autoDetectMdiChildren = true;
                        HostMdiChildren(form, mdiClient);
                    }
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void HostMdiChildren(Form form, MdiClient mdiClient)
        {
            if (MainDocumentContainer != null)
            {
                MainDocumentContainer.Visible = false;
            }
            _tabs.Visible = true;
            Dock = DockStyle.Top;
            Height = _tabs.Height;
            // First in z-order, so the MDI area is laid out last and fills what the menu, the
            // status strip and this strip leave.
            mdiClient.BringToFront();

            mdiClient.ControlAdded += (sender, e) => AddWindow(e.Control as Form);
            mdiClient.ControlRemoved += (sender, e) => RemoveWindow(e.Control as Form);
            form.MdiChildActivate += (sender, e) => ShowActiveTab(form.ActiveMdiChild);
            foreach (var child in form.MdiChildren)
            {
                AddWindow(child);
            }
        }

        private void AddWindow(Form form)
        {
            if (form == null)
            {
                return;
            }
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.Dock = DockStyle.Fill;

            var tab = new ToolStripButton(form.Text);
            tab.Click += (sender, e) => form.Activate();
            form.TextChanged += (sender, e) => tab.Text = form.Text;
            _tabs.Items.Add(tab);
            _dockWindows.Add(new DockWindow(form, tab));
        }

        private void RemoveWindow(Form form)
        {
            var window = _dockWindows.FirstOrDefault(w => w.Form == form);
            if (window != null)
            {
                _dockWindows.Remove(window);
                _tabs.Items.Remove(window.Tab);
                window.Tab.Dispose();
            }
        }

        private void ShowActiveTab(Form active)
        {
            foreach (var window in _dockWindows)
            {
                window.Tab.Checked = window.Form == active;
            }
        }
    }
}
