namespace IsmsExplorer.UI.Views
{
    partial class ProjectView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectView));
            this.txtProjectName = new Telerik.WinControls.UI.RadTextBox();
            this.dtProjectStartDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.lblScopeDoc = new Telerik.WinControls.UI.RadLabel();
            this.lblSoaDoc = new Telerik.WinControls.UI.RadLabel();
            this.btnScope = new Telerik.WinControls.UI.RadButton();
            this.btnSoA = new Telerik.WinControls.UI.RadButton();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnViewScope = new Telerik.WinControls.UI.RadButton();
            this.btnViewSoA = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtProjectStartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblScopeDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSoaDoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSoA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewScope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewSoA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // txtProjectName
            // 
            this.txtProjectName.Location = new System.Drawing.Point(27, 40);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(529, 20);
            this.txtProjectName.TabIndex = 1;
            this.txtProjectName.TabStop = false;
            this.txtProjectName.TextChanged += new System.EventHandler(this.txtProjectName_TextChanged);
            // 
            // dtProjectStartDate
            // 
            this.dtProjectStartDate.Location = new System.Drawing.Point(27, 108);
            this.dtProjectStartDate.Name = "dtProjectStartDate";
            this.dtProjectStartDate.Size = new System.Drawing.Size(164, 20);
            this.dtProjectStartDate.TabIndex = 3;
            this.dtProjectStartDate.TabStop = false;
            this.dtProjectStartDate.Text = "14 February 2013";
            this.dtProjectStartDate.Value = new System.DateTime(2013, 2, 14, 11, 38, 24, 15);
            this.dtProjectStartDate.ValueChanged += new System.EventHandler(this.dtProjectStartDate_ValueChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.AutoSize = true;
            this.radLabel2.Location = new System.Drawing.Point(27, 86);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(59, 18);
            this.radLabel2.TabIndex = 2;
            this.radLabel2.Text = "Start Date:";
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = true;
            this.radLabel1.Location = new System.Drawing.Point(27, 17);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(39, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Name:";
            // 
            // lblScopeDoc
            // 
            this.lblScopeDoc.AutoSize = true;
            this.lblScopeDoc.ForeColor = System.Drawing.Color.Black;
            this.lblScopeDoc.Location = new System.Drawing.Point(27, 155);
            this.lblScopeDoc.Name = "lblScopeDoc";
            this.lblScopeDoc.Size = new System.Drawing.Size(94, 18);
            this.lblScopeDoc.TabIndex = 4;
            this.lblScopeDoc.Text = "Scope Document:";
            // 
            // lblSoaDoc
            // 
            this.lblSoaDoc.AutoSize = true;
            this.lblSoaDoc.Location = new System.Drawing.Point(27, 224);
            this.lblSoaDoc.Name = "lblSoaDoc";
            this.lblSoaDoc.Size = new System.Drawing.Size(193, 18);
            this.lblSoaDoc.TabIndex = 7;
            this.lblSoaDoc.Text = "Statement of Applicability Document:";
            // 
            // btnScope
            // 
            this.btnScope.Image = global::IsmsExplorer.UI.Properties.Resources.browse_folders_16x16;
            this.btnScope.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScope.Location = new System.Drawing.Point(27, 181);
            this.btnScope.Name = "btnScope";
            this.btnScope.Size = new System.Drawing.Size(249, 24);
            this.btnScope.TabIndex = 5;
            this.btnScope.Text = "Select New Scope Document";
            this.btnScope.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScope.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnScope.Click += new System.EventHandler(this.btnScope_Click);
            // 
            // btnSoA
            // 
            this.btnSoA.Image = global::IsmsExplorer.UI.Properties.Resources.browse_folders_16x16;
            this.btnSoA.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSoA.Location = new System.Drawing.Point(27, 250);
            this.btnSoA.Name = "btnSoA";
            this.btnSoA.Size = new System.Drawing.Size(249, 24);
            this.btnSoA.TabIndex = 8;
            this.btnSoA.Text = "Select New Statement of Applicability";
            this.btnSoA.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSoA.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSoA.Click += new System.EventHandler(this.btnSoA_Click);
            // 
            // btnOK
            // 
            this.btnOK.Image = global::IsmsExplorer.UI.Properties.Resources.saveHS;
            this.btnOK.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.Location = new System.Drawing.Point(248, 340);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 24);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "Create-Save";
            this.btnOK.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(392, 340);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnViewScope
            // 
            this.btnViewScope.Image = global::IsmsExplorer.UI.Properties.Resources.view_magnifying_glass_16x16;
            this.btnViewScope.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnViewScope.Location = new System.Drawing.Point(290, 181);
            this.btnViewScope.Name = "btnViewScope";
            this.btnViewScope.Size = new System.Drawing.Size(101, 24);
            this.btnViewScope.TabIndex = 6;
            this.btnViewScope.Text = "View";
            this.btnViewScope.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnViewScope.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnViewScope.Click += new System.EventHandler(this.btnViewScope_Click);
            // 
            // btnViewSoA
            // 
            this.btnViewSoA.Image = global::IsmsExplorer.UI.Properties.Resources.view_magnifying_glass_16x16;
            this.btnViewSoA.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnViewSoA.Location = new System.Drawing.Point(290, 250);
            this.btnViewSoA.Name = "btnViewSoA";
            this.btnViewSoA.Size = new System.Drawing.Size(101, 24);
            this.btnViewSoA.TabIndex = 9;
            this.btnViewSoA.Text = "View";
            this.btnViewSoA.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnViewSoA.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnViewSoA.Click += new System.EventHandler(this.btnViewSoA_Click);
            // 
            // ProjectView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 375);
            this.Controls.Add(this.btnViewSoA);
            this.Controls.Add(this.btnViewScope);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSoA);
            this.Controls.Add(this.btnScope);
            this.Controls.Add(this.lblSoaDoc);
            this.Controls.Add(this.lblScopeDoc);
            this.Controls.Add(this.txtProjectName);
            this.Controls.Add(this.dtProjectStartDate);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProjectView";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "";
            this.ThemeName = "ControlDefault";
            this.Load += new System.EventHandler(this.ProjectView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtProjectName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtProjectStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblScopeDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSoaDoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnScope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSoA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewScope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnViewSoA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadTextBox txtProjectName;
        private Telerik.WinControls.UI.RadDateTimePicker dtProjectStartDate;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel lblScopeDoc;
        private Telerik.WinControls.UI.RadLabel lblSoaDoc;
        private Telerik.WinControls.UI.RadButton btnScope;
        private Telerik.WinControls.UI.RadButton btnSoA;
        private Telerik.WinControls.UI.RadButton btnOK;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnViewScope;
        private Telerik.WinControls.UI.RadButton btnViewSoA;
    }
}
