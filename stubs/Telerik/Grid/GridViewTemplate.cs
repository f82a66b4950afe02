// Stand-in for Telerik UI for WinForms (grid family), written from this project's callers
// (001_IsmsExplorerUI/src/Views); built on System.Windows.Forms.

using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// One level of a grid: its columns and settings. The grid's MasterTemplate is the top level;
    /// child templates are shown, under their parent, for the parent's current row (see
    /// GridViewRelation).
    /// </summary>
    public class GridViewTemplate
    {
        private GridViewAutoSizeColumnsMode _autoSizeColumnsMode;
        private bool _enableAlternatingRowColor;
        private bool _enableFiltering;
        private bool _allowColumnReorder = true;

        public GridViewTemplate()
        {
            Columns = new GridViewColumnCollection(this);
            Templates = new GridViewTemplateCollection();
            AutoGenerateColumns = true;
            AllowAddNewRow = true;
            ShowFilteringRow = true;
        }

        public GridViewColumnCollection Columns { get; private set; }
        public GridViewTemplateCollection Templates { get; private set; }

        /// <summary>
        /// Accepted; the stand-in shows only the columns added to Columns (every caller sets
        /// this to false).
        /// </summary>
        public bool AutoGenerateColumns { get; set; }

        /// <summary>Accepted; the stand-in never offers a new-row line.</summary>
        public bool AllowAddNewRow { get; set; }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return _autoSizeColumnsMode; }
            set { _autoSizeColumnsMode = value; SettingsChanged(); }
        }

        public bool EnableAlternatingRowColor
        {
            get { return _enableAlternatingRowColor; }
            set { _enableAlternatingRowColor = value; SettingsChanged(); }
        }

        /// <summary>With ShowFilteringRow (on by default) shows a filter row above the rows.</summary>
        public bool EnableFiltering
        {
            get { return _enableFiltering; }
            set { _enableFiltering = value; SettingsChanged(); }
        }

        public bool AllowColumnReorder
        {
            get { return _allowColumnReorder; }
            set { _allowColumnReorder = value; SettingsChanged(); }
        }

        /// <summary>Set through RadGridView.ShowFilteringRow.</summary>
        internal bool ShowFilteringRow { get; set; }

        /// <summary>The table view that shows this template, once the grid has built it.</summary>
        internal GridTableView View { get; set; }

        internal void SettingsChanged()
        {
            if (View != null)
            {
                View.ApplySettings();
            }
        }
    }

    /// <summary>The type of RadGridView.MasterTemplate.</summary>
    public class MasterGridViewTemplate : GridViewTemplate
    {
    }

    public class GridViewTemplateCollection : Collection<GridViewTemplate>
    {
    }

    /// <summary>
    /// Links a parent template to a child template: the child rows of a parent row are the
    /// elements of the list held by the parent item's property named in ChildColumnNames.
    /// </summary>
    public class GridViewRelation
    {
        public GridViewRelation(GridViewTemplate parentTemplate, GridViewTemplate childTemplate)
        {
            ParentTemplate = parentTemplate;
            ChildTemplate = childTemplate;
            ChildColumnNames = new StringCollection();
        }

        public string RelationName { get; set; }
        public StringCollection ChildColumnNames { get; private set; }

        internal GridViewTemplate ParentTemplate { get; private set; }
        internal GridViewTemplate ChildTemplate { get; private set; }
    }

    public class GridViewRelationCollection : Collection<GridViewRelation>
    {
    }
}
