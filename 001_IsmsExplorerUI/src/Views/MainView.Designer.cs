namespace IsmsExplorer.UI.Views
{
    partial class MainView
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
            Telerik.WinControls.Keyboard.InputBinding inputBinding1 = new Telerik.WinControls.Keyboard.InputBinding();
            Telerik.WinControls.Keyboard.Chord chord1 = new Telerik.WinControls.Keyboard.Chord();
            Telerik.WinControls.Keyboard.ChordModifier chordModifier1 = new Telerik.WinControls.Keyboard.ChordModifier();
            Telerik.WinControls.Elements.ClickCommand clickCommand1 = new Telerik.WinControls.Elements.ClickCommand();
            this.mnuMainFileOpenProject = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMain = new Telerik.WinControls.UI.RadMenu();
            this.mnuMainFile = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMainFileNewProject = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMainFileCloseProject = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuMainFileExit = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMainView = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMainViewIso27001Controls = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuMainViewAssetCategories = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMainViewAssetLocations = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMainViewAssetOwnerRoles = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMainViewAssets = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuMainViewThreats = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMainViewDocuments = new Telerik.WinControls.UI.RadMenuItem();
            this.statusMain = new Telerik.WinControls.UI.RadStatusStrip();
            this.lblLoggedInUser = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.lblIsmsVersion = new Telerik.WinControls.UI.RadLabelElement();
            this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.radDock1 = new Telerik.WinControls.UI.Docking.RadDock();
            this.documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            this.mnuMainViewSoa = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.mnuMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDock1)).BeginInit();
            this.radDock1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // mnuMainFileOpenProject
            // 
            this.mnuMainFileOpenProject.AccessibleDescription = "&Open Project";
            this.mnuMainFileOpenProject.AccessibleName = "&Open Project";
            this.mnuMainFileOpenProject.Image = global::IsmsExplorer.UI.Properties.Resources.folder_open_16x16;
            this.mnuMainFileOpenProject.Name = "mnuMainFileOpenProject";
            this.mnuMainFileOpenProject.Text = "&Open / Edit ISMS";
            this.mnuMainFileOpenProject.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainFileOpenProject.Click += new System.EventHandler(this.mnuMainFileOpenProject_Click);
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuMainFile,
            this.mnuMainView});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(1318, 20);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "radMenu1";
            // 
            // mnuMainFile
            // 
            this.mnuMainFile.AccessibleDescription = "&File";
            this.mnuMainFile.AccessibleName = "&File";
            this.mnuMainFile.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuMainFileNewProject,
            this.mnuMainFileOpenProject,
            this.mnuMainFileCloseProject,
            this.radMenuSeparatorItem1,
            this.mnuMainFileExit});
            this.mnuMainFile.Name = "mnuMainFile";
            this.mnuMainFile.Text = "&File";
            this.mnuMainFile.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainFile.DropDownOpening += new System.ComponentModel.CancelEventHandler(this.mnuMainFile_DropDownOpening);
            // 
            // mnuMainFileNewProject
            // 
            this.mnuMainFileNewProject.AccessibleDescription = "Ne&w Project";
            this.mnuMainFileNewProject.AccessibleName = "Ne&w Project";
            this.mnuMainFileNewProject.Image = global::IsmsExplorer.UI.Properties.Resources.folder_new_16x161;
            this.mnuMainFileNewProject.Name = "mnuMainFileNewProject";
            this.mnuMainFileNewProject.Text = "Ne&w ISMS";
            this.mnuMainFileNewProject.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainFileNewProject.Click += new System.EventHandler(this.mnuMainFileNewProject_Click);
            // 
            // mnuMainFileCloseProject
            // 
            this.mnuMainFileCloseProject.AccessibleDescription = "&Close Project";
            this.mnuMainFileCloseProject.AccessibleName = "&Close Project";
            this.mnuMainFileCloseProject.Name = "mnuMainFileCloseProject";
            this.mnuMainFileCloseProject.Text = "&Close ISMS";
            this.mnuMainFileCloseProject.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainFileCloseProject.Click += new System.EventHandler(this.mnuMainFileCloseProject_Click);
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.AccessibleDescription = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.AccessibleName = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuMainFileExit
            // 
            this.mnuMainFileExit.AccessibleDescription = "E&xit";
            this.mnuMainFileExit.AccessibleName = "E&xit";
            this.mnuMainFileExit.Image = global::IsmsExplorer.UI.Properties.Resources.exit_logout_16x16;
            this.mnuMainFileExit.Name = "mnuMainFileExit";
            this.mnuMainFileExit.Text = "E&xit";
            this.mnuMainFileExit.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainFileExit.Click += new System.EventHandler(this.mnuMainFileExit_Click);
            // 
            // mnuMainView
            // 
            this.mnuMainView.AccessibleDescription = "&View";
            this.mnuMainView.AccessibleName = "&View";
            this.mnuMainView.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuMainViewSoa,
            this.mnuMainViewIso27001Controls,
            this.radMenuSeparatorItem3,
            this.mnuMainViewAssetCategories,
            this.mnuMainViewAssetLocations,
            this.mnuMainViewAssetOwnerRoles,
            this.mnuMainViewAssets,
            this.radMenuSeparatorItem2,
            this.mnuMainViewThreats,
            this.mnuMainViewDocuments});
            this.mnuMainView.Name = "mnuMainView";
            this.mnuMainView.Text = "&View";
            this.mnuMainView.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainView.DropDownOpening += new System.ComponentModel.CancelEventHandler(this.mnuMainView_DropDownOpening);
            // 
            // mnuMainViewIso27001Controls
            // 
            this.mnuMainViewIso27001Controls.AccessibleDescription = "ISO 27001 Controls";
            this.mnuMainViewIso27001Controls.AccessibleName = "ISO 27001 Controls";
            this.mnuMainViewIso27001Controls.Name = "mnuMainViewIso27001Controls";
            this.mnuMainViewIso27001Controls.Text = "ISO 27001 Controls";
            this.mnuMainViewIso27001Controls.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainViewIso27001Controls.Click += new System.EventHandler(this.mnuMainViewIso27001Controls_Click);
            // 
            // radMenuSeparatorItem3
            // 
            this.radMenuSeparatorItem3.AccessibleDescription = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.AccessibleName = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.Name = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.Text = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuMainViewAssetCategories
            // 
            this.mnuMainViewAssetCategories.AccessibleDescription = "Asset Categories";
            this.mnuMainViewAssetCategories.AccessibleName = "Asset Categories";
            this.mnuMainViewAssetCategories.Name = "mnuMainViewAssetCategories";
            this.mnuMainViewAssetCategories.Text = "Asset Categories";
            this.mnuMainViewAssetCategories.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainViewAssetCategories.Click += new System.EventHandler(this.mnuMainViewAssetCategories_Click);
            // 
            // mnuMainViewAssetLocations
            // 
            this.mnuMainViewAssetLocations.AccessibleDescription = "Asset Locations";
            this.mnuMainViewAssetLocations.AccessibleName = "Asset Locations";
            this.mnuMainViewAssetLocations.Name = "mnuMainViewAssetLocations";
            this.mnuMainViewAssetLocations.Text = "Asset Locations";
            this.mnuMainViewAssetLocations.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainViewAssetLocations.Click += new System.EventHandler(this.mnuMainViewAssetLocations_Click);
            // 
            // mnuMainViewAssetOwnerRoles
            // 
            this.mnuMainViewAssetOwnerRoles.AccessibleDescription = "Asset Owner Roles";
            this.mnuMainViewAssetOwnerRoles.AccessibleName = "Asset Owner Roles";
            this.mnuMainViewAssetOwnerRoles.Name = "mnuMainViewAssetOwnerRoles";
            this.mnuMainViewAssetOwnerRoles.Text = "Asset Owner Roles";
            this.mnuMainViewAssetOwnerRoles.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainViewAssetOwnerRoles.Click += new System.EventHandler(this.mnuMainViewAssetOwnerRoles_Click);
            // 
            // mnuMainViewAssets
            // 
            this.mnuMainViewAssets.AccessibleDescription = "&Assets";
            this.mnuMainViewAssets.AccessibleName = "&Assets";
            this.mnuMainViewAssets.Name = "mnuMainViewAssets";
            this.mnuMainViewAssets.Text = "&Assets";
            this.mnuMainViewAssets.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainViewAssets.Click += new System.EventHandler(this.mnuMainViewAssets_Click);
            // 
            // radMenuSeparatorItem2
            // 
            this.radMenuSeparatorItem2.AccessibleDescription = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.AccessibleName = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.Text = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuMainViewThreats
            // 
            this.mnuMainViewThreats.AccessibleDescription = "&Threats and Treatments";
            this.mnuMainViewThreats.AccessibleName = "&Threats and Treatments";
            this.mnuMainViewThreats.Name = "mnuMainViewThreats";
            this.mnuMainViewThreats.Text = "&Threats and Treatments";
            this.mnuMainViewThreats.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainViewThreats.Click += new System.EventHandler(this.mnuMainViewThreats_Click);
            // 
            // mnuMainViewDocuments
            // 
            this.mnuMainViewDocuments.AccessibleDescription = "ISMS Documents";
            this.mnuMainViewDocuments.AccessibleName = "ISMS Documents";
            this.mnuMainViewDocuments.Name = "mnuMainViewDocuments";
            this.mnuMainViewDocuments.Text = "ISMS Documents";
            this.mnuMainViewDocuments.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainViewDocuments.Click += new System.EventHandler(this.mnuMainViewDocuments_Click);
            // 
            // statusMain
            // 
            this.statusMain.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.lblLoggedInUser,
            this.commandBarSeparator1,
            this.lblIsmsVersion,
            this.commandBarSeparator2});
            this.statusMain.Location = new System.Drawing.Point(0, 700);
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new System.Drawing.Size(1318, 24);
            this.statusMain.TabIndex = 1;
            this.statusMain.Text = "radStatusStrip1";
            // 
            // lblLoggedInUser
            // 
            this.lblLoggedInUser.AccessibleDescription = "radLabelElement1";
            this.lblLoggedInUser.AccessibleName = "radLabelElement1";
            this.lblLoggedInUser.Name = "lblLoggedInUser";
            this.statusMain.SetSpring(this.lblLoggedInUser, false);
            this.lblLoggedInUser.Text = "Logged in User";
            this.lblLoggedInUser.TextWrap = true;
            this.lblLoggedInUser.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator1
            // 
            this.commandBarSeparator1.AccessibleDescription = "commandBarSeparator1";
            this.commandBarSeparator1.AccessibleName = "commandBarSeparator1";
            this.commandBarSeparator1.Name = "commandBarSeparator1";
            this.statusMain.SetSpring(this.commandBarSeparator1, false);
            this.commandBarSeparator1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator1.VisibleInOverflowMenu = false;
            // 
            // lblIsmsVersion
            // 
            this.lblIsmsVersion.AccessibleDescription = "ISMS Version";
            this.lblIsmsVersion.AccessibleName = "ISMS Version";
            this.lblIsmsVersion.Name = "lblIsmsVersion";
            this.statusMain.SetSpring(this.lblIsmsVersion, false);
            this.lblIsmsVersion.Text = "ISMS Version";
            this.lblIsmsVersion.TextWrap = true;
            this.lblIsmsVersion.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // commandBarSeparator2
            // 
            this.commandBarSeparator2.AccessibleDescription = "commandBarSeparator2";
            this.commandBarSeparator2.AccessibleName = "commandBarSeparator2";
            this.commandBarSeparator2.Name = "commandBarSeparator2";
            this.statusMain.SetSpring(this.commandBarSeparator2, false);
            this.commandBarSeparator2.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.commandBarSeparator2.VisibleInOverflowMenu = false;
            // 
            // radDock1
            // 
            this.radDock1.Controls.Add(this.documentContainer1);
            this.radDock1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radDock1.IsCleanUpTarget = true;
            this.radDock1.Location = new System.Drawing.Point(0, 20);
            this.radDock1.MainDocumentContainer = this.documentContainer1;
            this.radDock1.Name = "radDock1";
            // 
            // 
            // 
            this.radDock1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.radDock1.RootElement.Padding = new System.Windows.Forms.Padding(5);
            this.radDock1.Size = new System.Drawing.Size(1318, 680);
            this.radDock1.TabIndex = 2;
            this.radDock1.TabStop = false;
            this.radDock1.Text = "radDock1";
            // 
            // documentContainer1
            // 
            this.documentContainer1.Name = "documentContainer1";
            // 
            // 
            // 
            this.documentContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
            this.documentContainer1.RootElement.Padding = new System.Windows.Forms.Padding(5);
            this.documentContainer1.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            // 
            // mnuMainViewSoa
            // 
            this.mnuMainViewSoa.AccessibleDescription = "&Statement of Applicability";
            this.mnuMainViewSoa.AccessibleName = "&Statement of Applicability";
            this.mnuMainViewSoa.Name = "mnuMainViewSoa";
            this.mnuMainViewSoa.Text = "&Statement of Applicability";
            this.mnuMainViewSoa.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            this.mnuMainViewSoa.Click += new System.EventHandler(this.mnuMainViewSoa_Click);
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1318, 724);
            chordModifier1.AltModifier = false;
            chordModifier1.ControlModifier = true;
            chordModifier1.ShiftModifier = false;
            chord1.ChordModifier = chordModifier1;
            chord1.Keys = "Ctrl+O";
            inputBinding1.Chord = chord1;
            clickCommand1.ContextType = null;
            clickCommand1.ImageList = null;
            clickCommand1.Name = "ActionCommand";
            clickCommand1.OwnerType = typeof(Telerik.WinControls.RadItem);
            clickCommand1.Text = "This command rises the Click event of a selected RadItem instance.";
            clickCommand1.Type = "";
            inputBinding1.Command = clickCommand1;
            inputBinding1.CommandContext = this.mnuMainFileOpenProject;
            this.CommandBindings.AddRange(new Telerik.WinControls.Keyboard.InputBinding[] {
            inputBinding1});
            this.Controls.Add(this.radDock1);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.mnuMain);
            this.Name = "MainView";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "";
            this.ThemeName = "ControlDefault";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mnuMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radDock1)).EndInit();
            this.radDock1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadMenu mnuMain;
        private Telerik.WinControls.UI.RadStatusStrip statusMain;
        private Telerik.WinControls.UI.RadMenuItem mnuMainFile;
        private Telerik.WinControls.UI.RadMenuItem mnuMainFileNewProject;
        private Telerik.WinControls.UI.RadMenuItem mnuMainFileOpenProject;
        private Telerik.WinControls.UI.RadMenuItem mnuMainFileCloseProject;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.UI.RadMenuItem mnuMainFileExit;
        private Telerik.WinControls.UI.Docking.RadDock radDock1;
        private Telerik.WinControls.UI.Docking.DocumentContainer documentContainer1;
        private Telerik.WinControls.UI.RadMenuItem mnuMainView;
        private Telerik.WinControls.UI.RadMenuItem mnuMainViewAssetCategories;
        private Telerik.WinControls.UI.RadMenuItem mnuMainViewAssetLocations;
        private Telerik.WinControls.UI.RadMenuItem mnuMainViewAssetOwnerRoles;
        private Telerik.WinControls.UI.RadMenuItem mnuMainViewAssets;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem2;
        private Telerik.WinControls.UI.RadMenuItem mnuMainViewThreats;
        private Telerik.WinControls.UI.RadMenuItem mnuMainViewIso27001Controls;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem3;
        private Telerik.WinControls.UI.RadMenuItem mnuMainViewDocuments;
        private Telerik.WinControls.UI.RadLabelElement lblLoggedInUser;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator1;
        private Telerik.WinControls.UI.RadLabelElement lblIsmsVersion;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator2;
        private Telerik.WinControls.UI.RadMenuItem mnuMainViewSoa;
    }
}
