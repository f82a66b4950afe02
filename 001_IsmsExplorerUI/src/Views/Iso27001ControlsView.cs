/*
 * Shows the ISO 27001 sections, subsections and controls as a read-only three-level hierarchical
 * Telerik grid. The constructor builds the grid's columns and templates, then the Load handler
 * binds the sections from Iso27001ControlService, whose Subsections and Controls properties feed
 * the child levels. The form registers itself with ViewRegister on construction and unregisters on
 * FormClosed, and the IView members forward to the underlying form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Telerik.WinControls.UI;

using IsmsExplorer.Application.Iso27001;
using IsmsExplorer.UI.Common;
using Telerik.WinControls.Data;

namespace IsmsExplorer.UI.Views
{
    public partial class Iso27001ControlsView : RadForm, IView
    {
        public Iso27001ControlsView()
        {
            // InitializeComponent must run first, since it creates gvControls, which the grid
            // setup then configures.
            InitializeComponent();
            InitialiseControlsGrid();
            // Register view to communicate active views in the main explorer view
            ViewRegister.Instance.RegisterView(this);
        }

        /// <summary>
        /// Configures the grid for single full-row selection with no adding, editing, deleting or
        /// drag-to-group, and lays out three templates: the master one for sections, a subsection
        /// one nested in it and a control one nested in that.
        /// </summary>
        private void InitialiseControlsGrid()
        {
            gvControls.MultiSelect = false;
            gvControls.SelectionMode = GridViewSelectionMode.FullRowSelect;
            gvControls.AllowAddNewRow = false;
            gvControls.AllowEditRow = false;
            gvControls.AllowDeleteRow = false;
            gvControls.AllowDragToGroup = false;
            gvControls.AutoSizeRows = true;
            gvControls.AutoGenerateHierarchy = false;
            // With column generation off, only the columns added explicitly by the Create methods
            // are shown.
            gvControls.MasterTemplate.AutoGenerateColumns = false;
            gvControls.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            // Create the controls master template that contain the section data
            CreateControlSectionTemplate();

            // Create templates
            GridViewTemplate masterTemplate = gvControls.MasterTemplate;
            // The subsection and control templates are built after the master columns; they take
            // no part in the grid until added to the template tree and relations below.
            GridViewTemplate subsectionTemplate = CreateControlSubsectionTemplate();
            GridViewTemplate controlTemplate = CreateIsoControlTemplate();

            // Add required parameters
            gvControls.EnableFiltering = true;
            masterTemplate.AutoGenerateColumns = false;
            masterTemplate.EnableAlternatingRowColor = true;
            masterTemplate.EnableFiltering = true;
            subsectionTemplate.AutoGenerateColumns = false;
            subsectionTemplate.EnableAlternatingRowColor = true;
            subsectionTemplate.EnableFiltering = true;
            controlTemplate.AutoGenerateColumns = false;
            controlTemplate.EnableAlternatingRowColor = true;
            controlTemplate.EnableFiltering = true;

            // Create row layout in stages
            masterTemplate.Templates.Add(subsectionTemplate);
            subsectionTemplate.Templates.Add(controlTemplate);
            // AutoGenerateHierarchy is off, so these two relations are what link the levels; each
            // ChildColumnNames entry names the property on a parent row's bound object that
            // supplies its child rows, here Subsections on each section and Controls on each
            // subsection.
            GridViewRelation relation = new GridViewRelation(masterTemplate, subsectionTemplate);
            relation.RelationName = "SectionsSubsections";
            relation.ChildColumnNames.Add("Subsections");
            gvControls.Relations.Add(relation);
            relation = new GridViewRelation(subsectionTemplate, controlTemplate);
            relation.RelationName = "SubsectionsControls";
            relation.ChildColumnNames.Add("Controls");
            gvControls.Relations.Add(relation);
        }

        /// <summary>
        /// Control level: Reference, Control Name and Description columns bound to ReferenceID,
        /// Name and Description. The column names repeat those of the other templates, which works
        /// because each template keeps its own Columns collection.
        /// </summary>
        private GridViewTemplate CreateIsoControlTemplate()
        {
            GridViewTemplate controlTemplate = new GridViewTemplate();
            GridViewTextBoxColumn controlTextColumn = new GridViewTextBoxColumn();

            controlTextColumn.Name = "referenceIDColumn";
            controlTextColumn.HeaderText = "Reference";
            controlTextColumn.FieldName = "ReferenceID";
            controlTemplate.Columns.Add(controlTextColumn);
            controlTextColumn = new GridViewTextBoxColumn();

            controlTextColumn.Name = "isoControlNameColumn";
            controlTextColumn.HeaderText = "Control Name";
            controlTextColumn.FieldName = "Name";
            controlTemplate.Columns.Add(controlTextColumn);
            controlTextColumn = new GridViewTextBoxColumn();

            controlTextColumn.Name = "isoControlDescriptionColumn";
            controlTextColumn.HeaderText = "Description";
            controlTextColumn.FieldName = "Description";
            controlTemplate.Columns.Add(controlTextColumn);
            controlTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            return controlTemplate;
        }

        /// <summary>
        /// Subsection level: Reference, Subsection Name and Objective columns, bound to
        /// ReferenceID, Name and Objective.
        /// </summary>
        private GridViewTemplate CreateControlSubsectionTemplate()
        {
            GridViewTemplate subsectionTemplate = new GridViewTemplate();
            GridViewTextBoxColumn subsectionTextColumn = new GridViewTextBoxColumn();

            subsectionTextColumn.Name = "referenceIDColumn";
            subsectionTextColumn.HeaderText = "Reference";
            subsectionTextColumn.FieldName = "ReferenceID";
            subsectionTemplate.Columns.Add(subsectionTextColumn);
            subsectionTextColumn = new GridViewTextBoxColumn();

            subsectionTextColumn.Name = "isoControlNameColumn";
            subsectionTextColumn.HeaderText = "Subsection Name";
            subsectionTextColumn.FieldName = "Name";
            subsectionTemplate.Columns.Add(subsectionTextColumn);
            subsectionTextColumn = new GridViewTextBoxColumn();

            subsectionTextColumn.Name = "isoControlObjectiveColumn";
            subsectionTextColumn.HeaderText = "Objective";
            subsectionTextColumn.FieldName = "Objective";
            subsectionTemplate.Columns.Add(subsectionTextColumn);
            subsectionTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            return subsectionTemplate;
        }

        /// <summary>
        /// Adds the section-level columns straight to the master template rather than returning a
        /// new template, unlike the two methods above.
        /// </summary>
        private void CreateControlSectionTemplate()
        {
            GridViewTextBoxColumn sectionColumn = new GridViewTextBoxColumn();
            sectionColumn.Name = "referenceIDColumn";
            sectionColumn.HeaderText = "Reference";
            sectionColumn.FieldName = "ReferenceID";
            gvControls.MasterTemplate.Columns.Add(sectionColumn);
            sectionColumn = new GridViewTextBoxColumn();

            sectionColumn.Name = "isoControlNameColumn";
            sectionColumn.HeaderText = "Section Name";
            sectionColumn.FieldName = "Name";
            gvControls.MasterTemplate.Columns.Add(sectionColumn);
            gvControls.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
        }

        private void Iso27001ControlsView_Load(object sender, EventArgs e)
        {
            // Binding happens on Load, after all templates and relations are in place, so the
            // child levels are filled from the section objects' properties.
            gvControls.DataSource = Iso27001ControlService.FindAllSections(true);
        }

        private void Iso27001ControlsView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Pairs with the registration in the constructor.
            ViewRegister.Instance.UnregisterView(this);
        }

        private void Iso27001ControlsView_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #region IView implementation
        /// <summary>
        /// The explicit IView members forward to the RadForm base, so callers holding the form as
        /// an IView reach its normal show, dialog and close behaviour.
        /// </summary>
        void IView.Show()
        {
            base.Show();
        }

        DialogResult IView.DialogResult
        {
            get { return base.DialogResult; }
            set { base.DialogResult = value; }
        }

        DialogResult IView.ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }

        void IView.Close()
        {
            base.Close();
        }

        /// <summary>
        /// Handlers added through IView are attached to the form's own FormClosing event and
        /// removed from it the same way.
        /// </summary>
        event FormClosingEventHandler IView.FormClosing
        {
            add { base.FormClosing += value; }
            remove { base.FormClosing -= value; }
        }

        event FormClosedEventHandler IView.FormClosed
        {
            add { base.FormClosed += value; }
            remove { base.FormClosed -= value; }
        }
        #endregion
    }
}
