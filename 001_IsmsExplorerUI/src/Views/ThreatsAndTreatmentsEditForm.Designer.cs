namespace IsmsExplorer.UI.Views
{
    partial class ThreatsAndTreatmentsEditForm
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
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.txtAsset = new Telerik.WinControls.UI.RadTextBox();
            this.txtThreatIdentification = new Telerik.WinControls.UI.RadTextBox();
            this.txtThreatDescription = new Telerik.WinControls.UI.RadTextBoxControl();
            this.txtVulnerability = new Telerik.WinControls.UI.RadTextBox();
            this.txtLikelihood = new Telerik.WinControls.UI.RadTextBox();
            this.txtImpact = new Telerik.WinControls.UI.RadTextBox();
            this.txtV = new Telerik.WinControls.UI.RadTextBox();
            this.txtL = new Telerik.WinControls.UI.RadTextBox();
            this.txtI = new Telerik.WinControls.UI.RadTextBox();
            this.txtReference = new Telerik.WinControls.UI.RadTextBoxControl();
            this.btnOK = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAsset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThreatIdentification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThreatDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVulnerability)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLikelihood)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = true;
            this.radLabel1.Location = new System.Drawing.Point(12, 15);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Asset:";
            // 
            // txtAsset
            // 
            this.txtAsset.Location = new System.Drawing.Point(150, 14);
            this.txtAsset.Name = "txtAsset";
            this.txtAsset.Size = new System.Drawing.Size(400, 20);
            this.txtAsset.TabIndex = 1;
            this.txtAsset.TabStop = false;
            // 
            // radLabel2
            // 
            this.radLabel2.AutoSize = true;
            this.radLabel2.Location = new System.Drawing.Point(12, 50);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.TabIndex = 2;
            this.radLabel2.Text = "Threat Identification:";
            // 
            // txtThreatIdentification
            // 
            this.txtThreatIdentification.Location = new System.Drawing.Point(150, 49);
            this.txtThreatIdentification.Name = "txtThreatIdentification";
            this.txtThreatIdentification.Size = new System.Drawing.Size(400, 20);
            this.txtThreatIdentification.TabIndex = 3;
            // 
            // radLabel3
            // 
            this.radLabel3.AutoSize = true;
            this.radLabel3.Location = new System.Drawing.Point(12, 85);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.TabIndex = 4;
            this.radLabel3.Text = "Vulnerability Description:";
            // 
            // txtThreatDescription
            // 
            this.txtThreatDescription.AcceptsReturn = true;
            this.txtThreatDescription.AutoScroll = true;
            this.txtThreatDescription.Location = new System.Drawing.Point(150, 84);
            this.txtThreatDescription.Multiline = true;
            this.txtThreatDescription.Name = "txtThreatDescription";
            this.txtThreatDescription.Size = new System.Drawing.Size(400, 80);
            this.txtThreatDescription.TabIndex = 5;
            // 
            // radLabel4
            // 
            this.radLabel4.AutoSize = true;
            this.radLabel4.Location = new System.Drawing.Point(12, 180);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.TabIndex = 6;
            this.radLabel4.Text = "Vulnerability:";
            // 
            // txtVulnerability
            // 
            this.txtVulnerability.Location = new System.Drawing.Point(150, 179);
            this.txtVulnerability.Name = "txtVulnerability";
            this.txtVulnerability.Size = new System.Drawing.Size(60, 20);
            this.txtVulnerability.TabIndex = 7;
            // 
            // radLabel5
            // 
            this.radLabel5.AutoSize = true;
            this.radLabel5.Location = new System.Drawing.Point(12, 215);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.TabIndex = 8;
            this.radLabel5.Text = "Likelihood:";
            // 
            // txtLikelihood
            // 
            this.txtLikelihood.Location = new System.Drawing.Point(150, 214);
            this.txtLikelihood.Name = "txtLikelihood";
            this.txtLikelihood.Size = new System.Drawing.Size(60, 20);
            this.txtLikelihood.TabIndex = 9;
            // 
            // radLabel6
            // 
            this.radLabel6.AutoSize = true;
            this.radLabel6.Location = new System.Drawing.Point(12, 250);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.TabIndex = 10;
            this.radLabel6.Text = "Impact:";
            // 
            // txtImpact
            // 
            this.txtImpact.Location = new System.Drawing.Point(150, 249);
            this.txtImpact.Name = "txtImpact";
            this.txtImpact.Size = new System.Drawing.Size(60, 20);
            this.txtImpact.TabIndex = 11;
            // 
            // radLabel7
            // 
            this.radLabel7.AutoSize = true;
            this.radLabel7.Location = new System.Drawing.Point(12, 300);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.TabIndex = 12;
            this.radLabel7.Text = "Managed Vulnerability:";
            // 
            // txtV
            // 
            this.txtV.Location = new System.Drawing.Point(150, 299);
            this.txtV.Name = "txtV";
            this.txtV.Size = new System.Drawing.Size(60, 20);
            this.txtV.TabIndex = 13;
            // 
            // radLabel8
            // 
            this.radLabel8.AutoSize = true;
            this.radLabel8.Location = new System.Drawing.Point(12, 335);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.TabIndex = 14;
            this.radLabel8.Text = "Managed Likelihood:";
            // 
            // txtL
            // 
            this.txtL.Location = new System.Drawing.Point(150, 334);
            this.txtL.Name = "txtL";
            this.txtL.Size = new System.Drawing.Size(60, 20);
            this.txtL.TabIndex = 15;
            // 
            // radLabel9
            // 
            this.radLabel9.AutoSize = true;
            this.radLabel9.Location = new System.Drawing.Point(12, 370);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.TabIndex = 16;
            this.radLabel9.Text = "Managed Impact:";
            // 
            // txtI
            // 
            this.txtI.Location = new System.Drawing.Point(150, 369);
            this.txtI.Name = "txtI";
            this.txtI.Size = new System.Drawing.Size(60, 20);
            this.txtI.TabIndex = 17;
            // 
            // radLabel10
            // 
            this.radLabel10.AutoSize = true;
            this.radLabel10.Location = new System.Drawing.Point(12, 405);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.TabIndex = 18;
            this.radLabel10.Text = "Treatment Reference:";
            // 
            // txtReference
            // 
            this.txtReference.AcceptsReturn = true;
            this.txtReference.AutoScroll = true;
            this.txtReference.Location = new System.Drawing.Point(150, 404);
            this.txtReference.Multiline = true;
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(400, 80);
            this.txtReference.TabIndex = 19;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(160, 505);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 24);
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(300, 505);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ThreatsAndTreatmentsEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 545);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtReference);
            this.Controls.Add(this.txtI);
            this.Controls.Add(this.txtL);
            this.Controls.Add(this.txtV);
            this.Controls.Add(this.txtImpact);
            this.Controls.Add(this.txtLikelihood);
            this.Controls.Add(this.txtVulnerability);
            this.Controls.Add(this.txtThreatDescription);
            this.Controls.Add(this.txtThreatIdentification);
            this.Controls.Add(this.txtAsset);
            this.Controls.Add(this.radLabel10);
            this.Controls.Add(this.radLabel9);
            this.Controls.Add(this.radLabel8);
            this.Controls.Add(this.radLabel7);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel1);
            this.Name = "ThreatsAndTreatmentsEditForm";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "ThreatsAndTreatmentsEditForm";
            this.ThemeName = "ControlDefault";
            this.Load += new System.EventHandler(this.ThreatsAndTreatmentsEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAsset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThreatIdentification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtThreatDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVulnerability)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLikelihood)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadLabel radLabel9;
        private Telerik.WinControls.UI.RadLabel radLabel10;
        private Telerik.WinControls.UI.RadTextBox txtAsset;
        private Telerik.WinControls.UI.RadTextBox txtThreatIdentification;
        private Telerik.WinControls.UI.RadTextBoxControl txtThreatDescription;
        private Telerik.WinControls.UI.RadTextBox txtVulnerability;
        private Telerik.WinControls.UI.RadTextBox txtLikelihood;
        private Telerik.WinControls.UI.RadTextBox txtImpact;
        private Telerik.WinControls.UI.RadTextBox txtV;
        private Telerik.WinControls.UI.RadTextBox txtL;
        private Telerik.WinControls.UI.RadTextBox txtI;
        private Telerik.WinControls.UI.RadTextBoxControl txtReference;
        private Telerik.WinControls.UI.RadButton btnOK;
        private Telerik.WinControls.UI.RadButton btnCancel;
    }
}
