namespace IsmsExplorer.UI.Views
{
    partial class IsmsDocumentLinkView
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
            this.colImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDocumentName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imageListDocuments = new System.Windows.Forms.ImageList(this.components);
            this.dgvDocuments = new System.Windows.Forms.DataGridView();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.txtName = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.txtUrl = new Telerik.WinControls.UI.RadTextBox();
            this.btnBrowse = new Telerik.WinControls.UI.RadButton();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.cbRepositoryType = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.txtVersion = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.txtDocumentType = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.txtDescription = new Telerik.WinControls.UI.RadTextBoxControl();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancelChanges = new Telerik.WinControls.UI.RadButton();
            this.btnAdd = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.gvControls = new Telerik.WinControls.UI.RadGridView();
            this.btnAddControls = new Telerik.WinControls.UI.RadButton();
            this.btnRemoveControl = new Telerik.WinControls.UI.RadButton();
            this.btnRefreshControls = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRepositoryType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocumentType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelChanges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvControls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddControls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefreshControls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDocuments
            // 
            this.dgvDocuments.AllowUserToAddRows = false;
            this.dgvDocuments.AllowUserToDeleteRows = false;
            this.dgvDocuments.AllowUserToResizeRows = false;
            this.dgvDocuments.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDocuments.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colImage, this.colDocumentName });
            this.dgvDocuments.Location = new System.Drawing.Point(12, 15);
            this.dgvDocuments.MultiSelect = false;
            this.dgvDocuments.Name = "dgvDocuments";
            this.dgvDocuments.TabIndex = 0;
            this.dgvDocuments.ReadOnly = true;
            this.dgvDocuments.RowHeadersVisible = false;
            this.dgvDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocuments.Size = new System.Drawing.Size(330, 555);
            this.dgvDocuments.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocuments_CellDoubleClick);
            this.dgvDocuments.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDocuments_CellFormatting);
            // 
            // colImage
            // 
            this.colImage.FillWeight = 15F;
            this.colImage.HeaderText = "";
            this.colImage.Name = "colImage";
            this.colImage.ReadOnly = true;
            // 
            // colDocumentName
            // 
            this.colDocumentName.DataPropertyName = "DocumentName";
            this.colDocumentName.FillWeight = 85F;
            this.colDocumentName.HeaderText = "Document";
            this.colDocumentName.Name = "colDocumentName";
            this.colDocumentName.ReadOnly = true;
            // 
            // imageListDocuments
            // 
            this.imageListDocuments.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListDocuments.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = true;
            this.radLabel1.Location = new System.Drawing.Point(360, 17);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.TabIndex = 1;
            this.radLabel1.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(470, 15);
            this.txtName.Name = "txtName";
            this.txtName.TabIndex = 2;
            this.txtName.Size = new System.Drawing.Size(370, 20);
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.AutoSize = true;
            this.radLabel2.Location = new System.Drawing.Point(360, 47);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.TabIndex = 3;
            this.radLabel2.Text = "URL:";
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(470, 45);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.TabIndex = 4;
            this.txtUrl.Size = new System.Drawing.Size(370, 20);
            this.txtUrl.TextChanged += new System.EventHandler(this.txtUrl_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(850, 43);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Size = new System.Drawing.Size(110, 24);
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // radLabel3
            // 
            this.radLabel3.AutoSize = true;
            this.radLabel3.Location = new System.Drawing.Point(360, 77);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.TabIndex = 6;
            this.radLabel3.Text = "Repository Type:";
            // 
            // cbRepositoryType
            // 
            this.cbRepositoryType.DropDownStyle = Telerik.WinControls.UI.RadDropDownStyle.DropDownList;
            this.cbRepositoryType.Location = new System.Drawing.Point(470, 75);
            this.cbRepositoryType.Name = "cbRepositoryType";
            this.cbRepositoryType.TabIndex = 7;
            this.cbRepositoryType.Size = new System.Drawing.Size(160, 20);
            this.cbRepositoryType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cbRepositoryType_SelectedIndexChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.AutoSize = true;
            this.radLabel4.Location = new System.Drawing.Point(360, 107);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.TabIndex = 8;
            this.radLabel4.Text = "Version:";
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(470, 105);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.TabIndex = 9;
            this.txtVersion.Size = new System.Drawing.Size(160, 20);
            this.txtVersion.TextChanged += new System.EventHandler(this.txtVersion_TextChanged);
            // 
            // radLabel5
            // 
            this.radLabel5.AutoSize = true;
            this.radLabel5.Location = new System.Drawing.Point(360, 137);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.TabIndex = 10;
            this.radLabel5.Text = "Document Type:";
            // 
            // txtDocumentType
            // 
            this.txtDocumentType.Location = new System.Drawing.Point(470, 135);
            this.txtDocumentType.Name = "txtDocumentType";
            this.txtDocumentType.TabIndex = 11;
            this.txtDocumentType.Size = new System.Drawing.Size(60, 20);
            this.txtDocumentType.TextChanged += new System.EventHandler(this.txtDocumentType_TextChanged);
            // 
            // radLabel6
            // 
            this.radLabel6.AutoSize = true;
            this.radLabel6.Location = new System.Drawing.Point(360, 167);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.TabIndex = 12;
            this.radLabel6.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.AutoScroll = true;
            this.txtDescription.Multiline = true;
            this.txtDescription.Location = new System.Drawing.Point(470, 165);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.TabIndex = 13;
            this.txtDescription.Size = new System.Drawing.Size(370, 60);
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(470, 240);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 14;
            this.btnSave.Size = new System.Drawing.Size(110, 24);
            this.btnSave.Text = "Save Changes";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancelChanges
            // 
            this.btnCancelChanges.Location = new System.Drawing.Point(590, 240);
            this.btnCancelChanges.Name = "btnCancelChanges";
            this.btnCancelChanges.TabIndex = 15;
            this.btnCancelChanges.Size = new System.Drawing.Size(110, 24);
            this.btnCancelChanges.Text = "Cancel Changes";
            this.btnCancelChanges.Click += new System.EventHandler(this.btnCancelChanges_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(710, 240);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.TabIndex = 16;
            this.btnAdd.Size = new System.Drawing.Size(110, 24);
            this.btnAdd.Text = "Add New";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(830, 240);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.TabIndex = 17;
            this.btnDelete.Size = new System.Drawing.Size(110, 24);
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // radLabel7
            // 
            this.radLabel7.AutoSize = true;
            this.radLabel7.Location = new System.Drawing.Point(360, 285);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.TabIndex = 18;
            this.radLabel7.Text = "ISO Controls:";
            // 
            // gvControls
            // 
            this.gvControls.Text = "radGridView1";
            this.gvControls.Location = new System.Drawing.Point(360, 305);
            this.gvControls.Name = "gvControls";
            this.gvControls.TabIndex = 19;
            this.gvControls.Size = new System.Drawing.Size(580, 265);
            // 
            // btnAddControls
            // 
            this.btnAddControls.Location = new System.Drawing.Point(950, 305);
            this.btnAddControls.Name = "btnAddControls";
            this.btnAddControls.TabIndex = 20;
            this.btnAddControls.Size = new System.Drawing.Size(110, 24);
            this.btnAddControls.Text = "Add";
            this.btnAddControls.Click += new System.EventHandler(this.btnAddControls_Click);
            // 
            // btnRemoveControl
            // 
            this.btnRemoveControl.Location = new System.Drawing.Point(950, 343);
            this.btnRemoveControl.Name = "btnRemoveControl";
            this.btnRemoveControl.TabIndex = 21;
            this.btnRemoveControl.Size = new System.Drawing.Size(110, 24);
            this.btnRemoveControl.Text = "Remove";
            this.btnRemoveControl.Click += new System.EventHandler(this.btnRemoveControl_Click);
            // 
            // btnRefreshControls
            // 
            this.btnRefreshControls.Location = new System.Drawing.Point(950, 381);
            this.btnRefreshControls.Name = "btnRefreshControls";
            this.btnRefreshControls.TabIndex = 22;
            this.btnRefreshControls.Size = new System.Drawing.Size(110, 24);
            this.btnRefreshControls.Text = "Refresh";
            this.btnRefreshControls.Click += new System.EventHandler(this.btnRefreshControls_Click);
            // 
            // IsmsDocumentLinkView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1074, 585);
            this.Controls.Add(this.btnRefreshControls);
            this.Controls.Add(this.btnRemoveControl);
            this.Controls.Add(this.btnAddControls);
            this.Controls.Add(this.gvControls);
            this.Controls.Add(this.radLabel7);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancelChanges);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.txtDocumentType);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.cbRepositoryType);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.dgvDocuments);
            this.Name = "IsmsDocumentLinkView";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "ISMS Documents";
            this.ThemeName = "ControlDefault";
            this.Load += new System.EventHandler(this.IsmsDocumentLinkView_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IsmsDocumentLinkView_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRepositoryType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDocumentType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelChanges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvControls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddControls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemoveControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefreshControls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridViewImageColumn colImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDocumentName;
        private System.Windows.Forms.ImageList imageListDocuments;
        private System.Windows.Forms.DataGridView dgvDocuments;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadTextBox txtName;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadTextBox txtUrl;
        private Telerik.WinControls.UI.RadButton btnBrowse;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadDropDownList cbRepositoryType;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadTextBox txtVersion;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadTextBox txtDocumentType;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadTextBoxControl txtDescription;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadButton btnCancelChanges;
        private Telerik.WinControls.UI.RadButton btnAdd;
        private Telerik.WinControls.UI.RadButton btnDelete;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadGridView gvControls;
        private Telerik.WinControls.UI.RadButton btnAddControls;
        private Telerik.WinControls.UI.RadButton btnRemoveControl;
        private Telerik.WinControls.UI.RadButton btnRefreshControls;
    }
}
