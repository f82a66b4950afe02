namespace IsmsExplorer.UI.Views
{
    partial class Iso27001ControlsView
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
            this.gvControls = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gvControls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvControls
            // 
            this.gvControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvControls.Location = new System.Drawing.Point(0, 0);
            this.gvControls.MasterTemplate.AllowAddNewRow = false;
            this.gvControls.MasterTemplate.AllowColumnReorder = false;
            this.gvControls.Name = "gvControls";
            this.gvControls.ReadOnly = true;
            this.gvControls.Size = new System.Drawing.Size(709, 432);
            this.gvControls.TabIndex = 0;
            this.gvControls.Text = "radGridView1";
            // 
            // Iso27001ControlsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 432);
            this.Controls.Add(this.gvControls);
            this.Name = "Iso27001ControlsView";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "ISO 27001 Controls";
            this.ThemeName = "ControlDefault";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Iso27001ControlsView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Iso27001ControlsView_FormClosed);
            this.Load += new System.EventHandler(this.Iso27001ControlsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvControls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadGridView gvControls;

    }
}
