namespace IsmsExplorer.UI.Views
{
    partial class StatementOfApplicabilityView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gvSoa = new Telerik.WinControls.UI.RadGridView();
            this.ctxMnu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.ctxMnuEdit = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxMnuAddNew = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxMnuDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxMnuRefresh = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.ctxMnuCreateEmpty = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.gvSoa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvSoa
            // 
            this.gvSoa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvSoa.Location = new System.Drawing.Point(0, 0);
            this.gvSoa.MasterTemplate.AllowAddNewRow = false;
            this.gvSoa.MasterTemplate.AllowColumnReorder = false;
            this.gvSoa.Name = "gvSoa";
            this.gvSoa.ReadOnly = true;
            this.gvSoa.Size = new System.Drawing.Size(1145, 741);
            this.gvSoa.TabIndex = 0;
            this.gvSoa.Text = "radGridView1";
            this.gvSoa.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvSoa_CellDoubleClick);
            // 
            // ctxMnu
            // 
            this.ctxMnu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.ctxMnuEdit,
            this.ctxMnuAddNew,
            this.ctxMnuDelete,
            this.ctxMnuRefresh,
            this.radMenuSeparatorItem1,
            this.ctxMnuCreateEmpty});
            this.ctxMnu.DropDownOpening += new System.ComponentModel.CancelEventHandler(this.ctxMnu_DropDownOpening);
            // 
            // ctxMnuEdit
            // 
            this.ctxMnuEdit.AccessibleDescription = "Edit";
            this.ctxMnuEdit.AccessibleName = "Edit";
            this.ctxMnuEdit.Image = global::IsmsExplorer.UI.Properties.Resources.edit_black;
            this.ctxMnuEdit.Name = "ctxMnuEdit";
            this.ctxMnuEdit.Text = "Edit";
            this.ctxMnuEdit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // ctxMnuAddNew
            // 
            this.ctxMnuAddNew.AccessibleDescription = "Add New";
            this.ctxMnuAddNew.AccessibleName = "Add New";
            this.ctxMnuAddNew.Image = global::IsmsExplorer.UI.Properties.Resources.add_item_black;
            this.ctxMnuAddNew.Name = "ctxMnuAddNew";
            this.ctxMnuAddNew.Text = "Add New";
            this.ctxMnuAddNew.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // ctxMnuDelete
            // 
            this.ctxMnuDelete.AccessibleDescription = "Delete";
            this.ctxMnuDelete.AccessibleName = "Delete";
            this.ctxMnuDelete.Image = global::IsmsExplorer.UI.Properties.Resources.DeleteHS;
            this.ctxMnuDelete.Name = "ctxMnuDelete";
            this.ctxMnuDelete.Text = "Delete";
            this.ctxMnuDelete.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // ctxMnuRefresh
            // 
            this.ctxMnuRefresh.AccessibleDescription = "Refresh";
            this.ctxMnuRefresh.AccessibleName = "Refresh";
            this.ctxMnuRefresh.Image = global::IsmsExplorer.UI.Properties.Resources.RefreshDocViewHS;
            this.ctxMnuRefresh.Name = "ctxMnuRefresh";
            this.ctxMnuRefresh.Text = "Refresh";
            this.ctxMnuRefresh.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.AccessibleDescription = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.AccessibleName = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // ctxMnuCreateEmpty
            // 
            this.ctxMnuCreateEmpty.AccessibleDescription = "Create Empty";
            this.ctxMnuCreateEmpty.AccessibleName = "Create Empty";
            this.ctxMnuCreateEmpty.Image = global::IsmsExplorer.UI.Properties.Resources._new;
            this.ctxMnuCreateEmpty.Name = "ctxMnuCreateEmpty";
            this.ctxMnuCreateEmpty.Text = "Create Empty";
            this.ctxMnuCreateEmpty.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // StatementOfApplicabilityView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1145, 741);
            this.Controls.Add(this.gvSoa);
            this.Name = "StatementOfApplicabilityView";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "StatementOfApplicabilityView";
            this.ThemeName = "ControlDefault";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.StatementOfApplicabilityView_FormClosed);
            this.Load += new System.EventHandler(this.StatementOfApplicabilityView_Load);
            this.SizeChanged += new System.EventHandler(this.StatementOfApplicabilityView_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gvSoa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadGridView gvSoa;
        private Telerik.WinControls.UI.RadContextMenu ctxMnu;
        private Telerik.WinControls.UI.RadMenuItem ctxMnuEdit;
        private Telerik.WinControls.UI.RadMenuItem ctxMnuAddNew;
        private Telerik.WinControls.UI.RadMenuItem ctxMnuDelete;
        private Telerik.WinControls.UI.RadMenuItem ctxMnuRefresh;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.UI.RadMenuItem ctxMnuCreateEmpty;
    }
}
