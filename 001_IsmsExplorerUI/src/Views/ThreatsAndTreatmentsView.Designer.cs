namespace IsmsExplorer.UI.Views
{
    partial class ThreatsAndTreatmentsView
    {
        #region Windows Form Designer generated code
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gvThreats = new Telerik.WinControls.UI.RadGridView();
            this.lblThreats = new Telerik.WinControls.UI.RadLabel();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.gvTreatment = new Telerik.WinControls.UI.RadGridView();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.lbDocuments = new Telerik.WinControls.UI.RadListControl();
            this.gvControls = new Telerik.WinControls.UI.RadGridView();
            this.ctxMnu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.ctxMnuEdit = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxMnuAddNew = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxMnuDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.ctxMnuRefresh = new Telerik.WinControls.UI.RadMenuItem();
            this.radContextMenuManager1 = new Telerik.WinControls.UI.RadContextMenuManager();
            ((System.ComponentModel.ISupportInitialize)(this.gvThreats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvTreatment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvControls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvThreats
            // 
            this.gvThreats.Location = new System.Drawing.Point(12, 29);
            this.gvThreats.Name = "gvThreats";
            this.gvThreats.Size = new System.Drawing.Size(953, 222);
            this.gvThreats.TabIndex = 0;
            this.gvThreats.Text = "radGridView1";
            this.gvThreats.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvThreats_CellDoubleClick);
            this.gvThreats.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvThreats_KeyDown);
            // 
            // lblThreats
            // 
            this.lblThreats.AutoSize = true;
            this.lblThreats.Location = new System.Drawing.Point(12, 7);
            this.lblThreats.Name = "lblThreats";
            this.lblThreats.Size = new System.Drawing.Size(92, 18);
            this.lblThreats.TabIndex = 1;
            this.lblThreats.Text = "Threats for Asset:";            
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Controls.Add(this.gvTreatment);
            this.radGroupBox1.Controls.Add(this.radLabel4);
            this.radGroupBox1.Controls.Add(this.radLabel3);
            this.radGroupBox1.Controls.Add(this.lbDocuments);
            this.radGroupBox1.Controls.Add(this.gvControls);
            this.radGroupBox1.HeaderText = " Applied Treatments ";
            this.radGroupBox1.Location = new System.Drawing.Point(12, 267);
            this.radGroupBox1.Name = "radGroupBox1";
            // 
            // radGroupBox1.RootElement
            // 
            this.radGroupBox1.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox1.Size = new System.Drawing.Size(953, 594);
            this.radGroupBox1.TabIndex = 2;
            this.radGroupBox1.Text = " Applied Treatments ";
            // 
            // gvTreatment
            // 
            this.gvTreatment.Location = new System.Drawing.Point(24, 24);
            this.gvTreatment.Name = "gvTreatment";
            this.gvTreatment.Size = new System.Drawing.Size(905, 190);
            this.gvTreatment.TabIndex = 5;
            this.gvTreatment.Text = "radGridView1";
            this.gvTreatment.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gvTreatment_CellDoubleClick);
            this.gvTreatment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvTreatment_KeyDown);
            // 
            // radLabel4
            // 
            this.radLabel4.AutoSize = true;
            this.radLabel4.Location = new System.Drawing.Point(26, 429);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(122, 18);
            this.radLabel4.TabIndex = 4;
            this.radLabel4.Text = "Associated Documents:";            
            // 
            // radLabel3
            // 
            this.radLabel3.AutoSize = true;
            this.radLabel3.Location = new System.Drawing.Point(26, 224);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(71, 18);
            this.radLabel3.TabIndex = 3;
            this.radLabel3.Text = "ISO Controls:";
            // 
            // lbDocuments
            // 
            this.lbDocuments.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbDocuments.Location = new System.Drawing.Point(26, 450);
            this.lbDocuments.Name = "lbDocuments";
            this.lbDocuments.Size = new System.Drawing.Size(905, 133);
            this.lbDocuments.TabIndex = 2;
            this.lbDocuments.Text = "radListControl1";
            this.lbDocuments.DoubleClick += new System.EventHandler(this.lbDocuments_DoubleClick);
            this.lbDocuments.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbDocuments_KeyDown);
            // 
            // gvControls
            // 
            this.gvControls.Location = new System.Drawing.Point(24, 244);
            this.gvControls.Name = "gvControls";
            this.gvControls.Size = new System.Drawing.Size(905, 179);
            this.gvControls.TabIndex = 1;
            this.gvControls.Text = "radGridView2";
            this.gvControls.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvControls_KeyDown);
            // 
            // ctxMnu
            // 
            this.ctxMnu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.ctxMnuEdit,
            this.ctxMnuAddNew,
            this.ctxMnuDelete,
            this.ctxMnuRefresh});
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
            this.ctxMnuAddNew.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // ctxMnuDelete
            // 
            this.ctxMnuDelete.AccessibleDescription = "Delete";
            this.ctxMnuDelete.AccessibleName = "Delete";
            this.ctxMnuDelete.Image = global::IsmsExplorer.UI.Properties.Resources.DeleteHS;
            this.ctxMnuDelete.Name = "ctxMnuDelete";
            this.ctxMnuDelete.Text = "Delete";
            this.ctxMnuDelete.Visibility = Telerik.WinControls.ElementVisibility.Visible;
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
            // ThreatsAndTreatmentsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(985, 862);
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.lblThreats);
            this.Controls.Add(this.gvThreats);
            this.Name = "ThreatsAndTreatmentsView";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "";
            this.ThemeName = "ControlDefault";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ThreatsAndTreatmentsView_FormClosed);
            this.Load += new System.EventHandler(this.ThreatsAndTreatmentsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvThreats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblThreats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvTreatment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvControls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadGridView gvThreats;
        private Telerik.WinControls.UI.RadLabel lblThreats;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadListControl lbDocuments;
        private Telerik.WinControls.UI.RadGridView gvControls;
        private Telerik.WinControls.UI.RadContextMenu ctxMnu;
        private Telerik.WinControls.UI.RadMenuItem ctxMnuEdit;
        private Telerik.WinControls.UI.RadMenuItem ctxMnuAddNew;
        private Telerik.WinControls.UI.RadMenuItem ctxMnuDelete;
        private Telerik.WinControls.UI.RadMenuItem ctxMnuRefresh;
        private Telerik.WinControls.UI.RadContextMenuManager radContextMenuManager1;
        private Telerik.WinControls.UI.RadGridView gvTreatment;
    }
}
