/*
 * Drives whole user jobs against the shared database. A test opens a fresh ISMS by making a new
 * project the session's current one, builds rows with TestDatabase, and then works a form or view
 * model as a user would. It then reads the stored result back through the services or a
 * repository. Forms are shown, and their named controls are filled and clicked. A private field is
 * read by reflection where a menu item has to be clicked. Each DialogAnswers is given one answer
 * per expected dialog, and AssertAllAnswered is called once the job ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IsmsExplorer.Application;
using IsmsExplorer.Application.Documents;
using IsmsExplorer.Application.Iso27001;
using IsmsExplorer.Application.RiskRegister;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.Model.RiskRegister;
using IsmsExplorer.UI.Models;
using IsmsExplorer.UI.Models.DTO;
using IsmsExplorer.UI.Views;
using Telerik.WinControls.UI;
using Xunit;

namespace IsmsExplorer.Tests
{
    /// <summary>
    /// The jobs of the threat and treatment editor, the ISMS document register and the SoA's
    /// Create Empty, through the view models (hosted by their forms where the job starts there)
    /// and the services, on the SQLite test database. Modal dialogs are answered by a timer.
    /// </summary>
    public class ThreatAndDocumentJobTests
    {
        /// <summary>
        /// A menu item of a form (menu items are not among its controls).
        /// </summary>
        private static object Field(Form form, string name)
        {
            // The field is looked up on the form's runtime type, where private fields of base
            // types are not found. A wrong name makes GetField return null, and GetValue then
            // throws NullReferenceException.
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test body and the
        /// TestDatabase static constructor has run by then.
        /// </summary>
        public ThreatAndDocumentJobTests()
        {
            TestDatabase.EnsureCreated();
        }

        [Fact]
        public void ThreatIsAddedWithItsTreatmentToTheAssetFromTheEditForm()
        {
            // A new project is opened as the current ISMS with one asset, so that asset's threat
            // list starts empty.
            Asset asset = NewAssetOfOpenIsms();
            // The edit form is used here to add a threat (IsEditForm is false) and is given the
            // asset the threat will belong to.
            using (ThreatsAndTreatmentsViewModel threats = new ThreatsAndTreatmentsViewModel(null) { SelectedAsset = asset })
            using (ThreatsAndTreatmentsEditForm form = new ThreatsAndTreatmentsEditForm { IsEditForm = false, Asset = asset })
            {
                form.Show();
                form.Controls["txtThreatIdentification"].Text = "Theft of laptop";
                form.Controls["txtVulnerability"].Text = "3";
                form.Controls["txtLikelihood"].Text = "2";
                form.Controls["txtImpact"].Text = "4";
                form.Controls["txtReference"].Text = "Disk encryption";
                ((Button)form.Controls["btnOK"]).PerformClick();

                // This confirms the OK click ended the form with OK before its DataContext, which
                // holds the typed values, is handed to the view model.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                threats.AddNewThreatOrTreatment(form.DataContext);
            }

            // Single fails if the add stored the threat twice or not at all.
            Threat threat = RiskRegisterService.GetThreatsForAsset(asset).Single();
            Treatment treatment = RiskRegisterService.GetTreatmentForThreat(threat);
            Assert.Equal("Theft of laptop", threat.ThreatIdentification);
            Assert.Equal(9, threat.RiskExposure);
            Assert.Equal("Disk encryption", treatment.Reference);
            // No managed values were given, so the treatment starts from the threat's.
            Assert.Equal(9, treatment.ManagedRiskExposure);
        }

        [Fact]
        public void ThreatAndTreatmentAreEditedInTheEditForm()
        {
            Asset asset = NewAssetOfOpenIsms();
            // A stored Flood threat whose treatment then gets control 1, which gives the edit
            // below a control to unlink.
            Threat stored = TestDatabase.NewThreat(asset);
            RiskRegisterService.AssociateIsoControls(stored.Treatment, new[] { Iso27001ControlService.FindControlByID(1) });
            using (ThreatsAndTreatmentsViewModel threats = new ThreatsAndTreatmentsViewModel(null) { SelectedAsset = asset })
            using (ThreatsAndTreatmentsEditForm form = new ThreatsAndTreatmentsEditForm { IsEditForm = true, Asset = asset })
            {
                // The only row of the source: the threat just stored.
                ThreatAndTreatmentDTO current = (ThreatAndTreatmentDTO)threats.ThreatsAndTreatmentsSource.Current;
                // An edit begun and cancelled, then the control unlinked: the next edit doesn't
                // link it again.
                current.Clone();
                // Unlinks control 1 between the two clones, so the later clone must not carry the
                // link back.
                threats.DisassociateCurrentIsoControlFromTreatment();
                // The form edits this second copy, and the edited copy is passed back to the view
                // model at the end.
                form.DataContext = current.Clone() as ThreatAndTreatmentDTO;
                form.Show();
                // Once shown, the form holds the stored threat's values.
                Assert.Equal("Flood", form.Controls["txtThreatIdentification"].Text);
                form.Controls["txtLikelihood"].Text = "3";
                form.Controls["txtI"].Text = "1";
                form.Controls["txtReference"].Text = "Raised floor";
                ((Button)form.Controls["btnOK"]).PerformClick();

                // Hands the edited copy to the view model, and the reads below check that it was
                // stored.
                threats.EditCurrentThreatOrTreatment(form.DataContext);
            }

            Threat threat = RiskRegisterService.GetThreatsForAsset(asset).Single();
            Treatment treatment = RiskRegisterService.GetTreatmentForThreat(threat);
            Assert.Equal(3, threat.Likelihood);
            Assert.Equal(1, treatment.I);
            Assert.Equal("Raised floor", treatment.Reference);
            // An empty list shows the unlink made before the edit held through it.
            Assert.Empty(treatment.IsoControlList);
        }

        [Fact]
        public void SeveralIsoControlsAreLinkedToATreatmentAtOnceAndOneUnlinked()
        {
            Asset asset = NewAssetOfOpenIsms();
            Threat threat = TestDatabase.NewThreat(asset);
            using (ThreatsAndTreatmentsViewModel threats = new ThreatsAndTreatmentsViewModel(null) { SelectedAsset = asset })
            {
                // Errors reported as events instead of exceptions are gathered here and checked at
                // the end, so a reported error fails the test.
                List<string> errors = new List<string>();
                threats.ErrorOccurred += (s, e) => errors.Add(e.Message);
                // A single answer picks the first two rows of the control selection dialog.
                using (DialogAnswers dialogs = new DialogAnswers(ChooseControls(0, 1)))
                {
                    // Opens the selection dialog, which the answer above fills in and confirms.
                    threats.AddNewIsoControl();
                    dialogs.AssertAllAnswered();
                }
                // The list is sorted so the check does not depend on its order. The first two rows
                // of the dialog are A.5.1.1 and A.5.1.2.
                Assert.Equal(new[] { "A.5.1.1", "A.5.1.2" }, threats.IsoControlsList.Select(c => c.ReferenceID).OrderBy(r => r));

                // Removes the current control of the list and leaves the other of the two.
                threats.DisassociateCurrentIsoControlFromTreatment();
                Assert.Empty(errors);
            }

            // Read back from the database, one link is left.
            Assert.Single(RiskRegisterService.GetTreatmentForThreat(threat).IsoControlList);
        }

        [Fact]
        public void DocumentLinkIsAddedInTheRegister()
        {
            Project project = NewOpenIsms();
            using (IsmsDocumentLinkView register = new IsmsDocumentLinkView())
            {
                register.Show();
                // Add begins a new entry. The name and URL are then typed and saved.
                DialogAnswers.Click(register, "btnAdd");
                register.Controls["txtName"].Text = "Access policy.docx";
                register.Controls["txtUrl"].Text = "/docs/access policy.docx";
                DialogAnswers.Click(register, "btnSave");

                // After the save, the new document is the register's only item and the selected
                // one.
                Assert.Same(register.ViewModel.DocumentList.Single(), register.ViewModel.SelectedDocument);
            }

            // The link is stored under the open project's ID with the typed name and URL.
            IsmsDocumentLink link = DocumentService.GetAllIsmsDocumentLinksForProject(project.ID).Single();
            Assert.Equal("Access policy.docx", link.DocumentName);
            Assert.Equal("/docs/access policy.docx", link.DocumentURL);
        }

        [Fact]
        public void DocumentLinkIsEditedInTheRegister()
        {
            Project project = NewOpenIsms();
            IsmsDocumentLink link = TestDatabase.NewDocumentLink(project, "Policy.pdf");
            // This documentation record links control 1 to the document, so the document has a
            // control when the register opens.
            Iso27001ControlDocumentation documentation = new Iso27001ControlDocumentation { ProjectID = project.ID, IsoControl = Iso27001ControlService.FindControlByID(1) };
            documentation.AddDocument(link);
            DocumentService.AddIso27001ControlDocumentation(documentation);
            using (IsmsDocumentLinkView register = new IsmsDocumentLinkView())
            {
                register.Show();
                // The register opens on its only document and shows it in the fields.
                Assert.Equal("Policy.pdf", register.Controls["txtName"].Text);
                // Only the version changes, and the save must keep the control link.
                register.Controls["txtVersion"].Text = "2.1";
                DialogAnswers.Click(register, "btnSave");

                // The saved document still shows its control, so it can't be deleted.
                Assert.Single(register.ViewModel.IsoControlsList);
                // Delete stays disabled while a control is linked.
                Assert.False(register.Controls["btnDelete"].Enabled);

                // So does the document, once a new entry is begun and cancelled.
                DialogAnswers.Click(register, "btnAdd");
                // Cancelling the new entry returns to the saved document.
                DialogAnswers.Click(register, "btnCancelChanges");
                Assert.Single(register.ViewModel.IsoControlsList);
                Assert.False(register.Controls["btnDelete"].Enabled);
            }

            IsmsDocumentLink saved = DocumentService.GetAllIsmsDocumentLinksForProject(project.ID).Single();
            // The same ID shows that the save updated the row rather than adding one.
            Assert.Equal(link.DocumentID, saved.DocumentID);
            Assert.Equal("2.1", saved.RepositoryVersion);
        }

        [Fact]
        public void DocumentLinkIsDeletedFromTheRegister()
        {
            Project project = NewOpenIsms();
            TestDatabase.NewDocumentLink(project, "Policy.pdf");
            using (IsmsDocumentLinkView register = new IsmsDocumentLinkView())
            {
                register.Show();
                // Answers the delete confirmation by clicking its Yes button.
                using (DialogAnswers dialogs = new DialogAnswers(question => DialogAnswers.Click(question, "Yes")))
                {
                    DialogAnswers.Click(register, "btnDelete");
                    dialogs.AssertAllAnswered();
                }
            }

            // The project's only document is gone.
            Assert.Empty(DocumentService.GetAllIsmsDocumentLinksForProject(project.ID));
        }

        [Fact]
        public void BrowsePutsTheChosenFilesNameAndPathIntoTheFields()
        {
            NewOpenIsms();
            // A unique name under the temp folder, written to disk so the open dialog finds a real
            // file.
            string path = Path.Combine(Path.GetTempPath(), "isms-" + Guid.NewGuid().ToString("N") + ".docx");
            File.WriteAllText(path, "policy");
            try
            {
                using (IsmsDocumentLinkView register = new IsmsDocumentLinkView())
                {
                    register.Show();
                    using (DialogAnswers dialogs = new DialogAnswers(dialog =>
                    {
                        // The dialog's file name box is a plain ComboBox, not a subclass, with the
                        // editable DropDown style. The path typed there is then opened.
                        DialogAnswers.AllControls(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                        DialogAnswers.Click(dialog, "Open");
                    }))
                    {
                        DialogAnswers.Click(register, "btnBrowse");
                        dialogs.AssertAllAnswered();
                    }

                    // Browse puts the bare file name into the name and the full path into the URL,
                    // both in the model and in the URL box.
                    Assert.Equal(Path.GetFileName(path), register.ViewModel.FileName);
                    Assert.Equal(path, register.ViewModel.URL);
                    Assert.Equal(path, register.Controls["txtUrl"].Text);
                    // With both fields filled, Save can run.
                    Assert.True(register.ViewModel.SaveCommand.IsEnabled);
                }
            }
            finally
            {
                // The temp file is removed even when an assertion above fails.
                File.Delete(path);
            }
        }

        [Fact]
        public void IsoControlsAreLinkedToADocumentAndUnlinked()
        {
            Project project = NewOpenIsms();
            IsmsDocumentLink link = TestDatabase.NewDocumentLink(project, "Policy.pdf");
            using (IsmsDocumentLinkView register = new IsmsDocumentLinkView())
            {
                register.Show();
                using (DialogAnswers dialogs = new DialogAnswers(ChooseControls(0, 1)))
                {
                    // Links both chosen rows to the register's current document.
                    DialogAnswers.Click(register, "btnAddControls");
                    dialogs.AssertAllAnswered();
                }
                // Both links are stored for this document.
                Assert.Equal(2, Iso27001ControlService.FindAllControlsForDocument(project.ID, link.DocumentID).Count());

                // Removes the current one of the document's controls.
                DialogAnswers.Click(register, "btnRemoveControl");
            }

            // One link is left.
            Assert.Single(Iso27001ControlService.FindAllControlsForDocument(project.ID, link.DocumentID));
        }

        [Fact]
        public void ThreatIsDeletedWithItsTreatmentAndControlLinks()
        {
            Asset asset = NewAssetOfOpenIsms();
            Threat threat = TestDatabase.NewThreat(asset);
            // Control 1 is linked to the treatment, so the delete has a control link to remove as
            // well.
            RiskRegisterService.AssociateIsoControls(threat.Treatment, new[] { Iso27001ControlService.FindControlByID(1) });
            using (ThreatsAndTreatmentsViewModel threats = new ThreatsAndTreatmentsViewModel(null) { SelectedAsset = asset })
            {
                // The asset's only threat is the one selected, so it is the one deleted.
                threats.DeleteSelectedThreatAndTreatment();
            }

            Assert.Empty(RiskRegisterService.GetThreatsForAsset(asset));
            // No treatment is found for the deleted threat.
            Assert.Null(RiskRegisterService.GetTreatmentForThreat(threat));
        }

        [Fact]
        public void ThreatsWindowShowsNoControlsForAnAssetWithoutThreats()
        {
            Asset asset = NewAssetOfOpenIsms();
            Threat threat = TestDatabase.NewThreat(asset);
            RiskRegisterService.AssociateIsoControls(threat.Treatment, new[] { Iso27001ControlService.FindControlByID(1) });
            // A second asset of the same project, with no threats.
            Asset withoutThreats = TestDatabase.NewAsset(asset.Project);
            using (ThreatsAndTreatmentsView view = new ThreatsAndTreatmentsView())
            {
                view.Show();
                // The control list follows the selected asset, showing one control through its
                // threat's treatment.
                view.ViewModel.SelectedAsset = asset;
                Assert.Single(view.ViewModel.IsoControlsList);

                view.ViewModel.SelectedAsset = withoutThreats;
                // Selecting an asset without threats empties the list instead of keeping the
                // previous asset's controls.
                Assert.Empty(view.ViewModel.IsoControlsList);
                // The view is closed before the using block disposes it.
                view.Close();
            }
        }

        [Fact]
        public void ThreatsWindowOpensBesideTheControlsWindowShowingALaterSection()
        {
            Asset asset = NewAssetOfOpenIsms();
            // Two threats, so the threats grid below must show two rows.
            TestDatabase.NewThreat(asset);
            TestDatabase.NewThreat(asset);
            try
            {
                using (MainView mainView = new MainView())
                {
                    mainView.Show();
                    // Answers the Open ISMS dialog by selecting this test's project by ID and
                    // running its Open command.
                    using (DialogAnswers dialogs = new DialogAnswers(dialog =>
                    {
                        OpenProjectView open = (OpenProjectView)dialog;
                        open.ViewModel.SelectedProject = open.ViewModel.ProjectsList.Single(p => p.ID == asset.Project.ID);
                        open.ViewModel.OpenCommand.Execute(open);
                    }))
                    {
                        // Opens the dialog answered above.
                        mainView.ViewModel.OpenProjectCommand.Execute(mainView);
                        dialogs.AssertAllAnswered();
                    }
                    // Opens the controls catalogue as an MDI child of the main window.
                    mainView.ViewModel.ViewIso27001ControlsCommand.Execute(mainView);
                    // Sections, subsections and controls, one table each; A.11 is the seventh
                    // section and A.11.2 its second subsection.
                    DataGridView[] tables = DialogAnswers.AllControls(mainView.MdiChildren.OfType<Iso27001ControlsView>().Single()).OfType<DataGridView>().ToArray();
                    // Row 6 of the sections table and row 1 of the subsections table are selected
                    // before the threats window opens.
                    tables[0].CurrentCell = tables[0].Rows[6].Cells[0];
                    tables[1].CurrentCell = tables[1].Rows[1].Cells[0];

                    mainView.ViewModel.ViewAssetsCommand.Execute(mainView);
                    ((RadListControl)mainView.MdiChildren.OfType<AssetView>().Single().Controls.Find("listAssets", true)[0]).SelectedValue = asset;
                    // Opens the threats window for the asset just selected in the assets list.
                    mainView.ViewModel.ViewThreatsCommand.Execute(mainView);
                    // Lets pending window messages run before the grids are read.
                    System.Windows.Forms.Application.DoEvents();

                    RadGridView threats = DialogAnswers.Find<RadGridView>(mainView.MdiChildren.OfType<ThreatsAndTreatmentsView>().Single(), "gvThreats");
                    // These are the rows of the first DataGridView inside gvThreats, one for each
                    // threat.
                    Assert.Equal(2, DialogAnswers.AllControls(threats).OfType<DataGridView>().First().Rows.Count);
                    // After the threats window opens, the controls window still shows A.11 and
                    // A.11.2, with A.11.2's 4 controls.
                    Assert.Equal("A.11", tables[0].CurrentRow.Cells[0].Value);
                    Assert.Equal("A.11.2", tables[1].CurrentRow.Cells[0].Value);
                    Assert.Equal(4, tables[2].Rows.Count);

                    // Back to A.5, which has one subsection.
                    tables[0].CurrentCell = tables[0].Rows[0].Cells[0];
                    // Selecting A.5 reloads the subsections table with its only subsection.
                    Assert.Equal("A.5.1", tables[1].Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
                    // Closes the ISMS before the main window is disposed.
                    mainView.ViewModel.CloseProjectCommand.Execute(mainView);
                }
            }
            finally
            {
                // Clears the session even on failure, so later tests do not start with this
                // project open.
                UserSession.CurrentProject = null;
            }
        }

        [Fact]
        public void DocumentIsLinkedToTheControlOfATreatmentAndUnlinked()
        {
            Asset asset = NewAssetOfOpenIsms();
            Threat threat = TestDatabase.NewThreat(asset);
            Iso27001Control control = Iso27001ControlService.FindControlByID(1);
            // Control 1 is put on the treatment, and the check below expects it to be the view
            // model's selected control.
            RiskRegisterService.AssociateIsoControls(threat.Treatment, new[] { control });
            IsmsDocumentLink link = TestDatabase.NewDocumentLink(asset.Project, "Backup procedure.odt");
            using (ThreatsAndTreatmentsViewModel threats = new ThreatsAndTreatmentsViewModel(null) { SelectedAsset = asset })
            {
                // Links two documents, one at a time, to the selected control.
                threats.AssociateDocumentsWithSelectedIsoControl(link);
                threats.AssociateDocumentsWithSelectedIsoControl(TestDatabase.NewDocumentLink(asset.Project, "Backup log.odt"));
                // The first document is linked to control 1 only.
                Assert.Equal(new[] { control }, Iso27001ControlService.FindAllControlsForDocument(asset.Project.ID, link.DocumentID));
                // One entry for the control, holding both its documents.
                IIso27001ControlDocumentationRepository repository = RepositoryFactory.GetRepository<IIso27001ControlDocumentationRepository, Iso27001ControlDocumentation>();
                // Looked up by treatment, the control has one documentation entry holding both
                // documents, not one entry per document.
                Assert.Equal(2, repository.FindByTreatment(asset.Project.ID, threat.Treatment.ID).Single().Documents.Count());

                // Unlinks the selected document, which the assertion below expects to be the first
                // one linked.
                threats.DisassociateSelectedDocumentFromIsoControl();
            }

            // The first document has no control left.
            Assert.Empty(Iso27001ControlService.FindAllControlsForDocument(asset.Project.ID, link.DocumentID));
        }

        [Fact]
        public void SoaItemIsAdoptedWithADocumentReferenceInTheEditForm()
        {
            Project project = NewOpenIsms();
            IsmsDocumentLink link = TestDatabase.NewDocumentLink(project, "Policy.pdf");
            // Creates the empty SoA for the open project before the view loads it.
            new StatementOfApplicabilityViewModel(null).CreateEmptySoaTemplate(null);
            using (StatementOfApplicabilityView view = new StatementOfApplicabilityView())
            using (DialogAnswers dialogs = new DialogAnswers(
                form =>
                {
                    // Index 1 of the Adopted list gives Adopted true, as checked below.
                    DialogAnswers.Find<RadDropDownList>(form, "cbAdopted").SelectedIndex = 1;
                    DialogAnswers.Find<Control>(form, "txtJustification").Text = "Required by policy";
                    ((RadMenuItem)Field(form, "btnAddDocument")).PerformClick();
                    // OK closes the edit form after the picker has added the document.
                    DialogAnswers.Click(form, "btnOK");
                },
                picker => DialogAnswers.Click(picker, "btnSelect")))
            {
                // The edit form's answer comes first and the picker's comes second, since the
                // picker opens when the form's answer clicks Add Document.
                view.Show();
                // Right-click > Edit on the first item (A.5.1.1).
                ((RadMenuItem)Field(view, "ctxMnuEdit")).PerformClick();
                // Both dialogs were answered.
                dialogs.AssertAllAnswered();
            }

            // The item of control 1, which is the one edited.
            StatementOfApplicability.SoaItem item = RiskRegisterService.GetStatementOfApplicability(project.ID).Items.Single(i => i.ControlID == 1);
            Assert.True(item.Adopted);
            Assert.Equal("Required by policy", item.Justification);
            // The template's "N/A" stays beside the added document.
            Assert.Equal(new[] { "N/A", link.DocumentURL }, item.Reference.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void EmptySoaCreatedTwiceHoldsOneItemPerControl()
        {
            Project project = NewOpenIsms();
            using (StatementOfApplicabilityViewModel soa = new StatementOfApplicabilityViewModel(null))
            {
                // Called twice on the same project, so the second call must not add a second set.
                soa.CreateEmptySoaTemplate(null);
                soa.CreateEmptySoaTemplate(null);

                // 133 items, one for each control of the catalogue.
                Assert.Equal(133, soa.SoaItemSource.Count);
            }

            // 133 new items all with ID 0 in one commit: each is written once, in catalogue order.
            List<StatementOfApplicability.SoaItem> items = RiskRegisterService.GetStatementOfApplicability(project.ID).Items;
            // Ordered by ID, the control IDs run from 1 to 133, which is exactly the sequence
            // Enumerable.Range(1, 133) yields.
            Assert.Equal(Enumerable.Range(1, 133), items.OrderBy(i => i.ID).Select(i => i.ControlID));
        }

        private static Project NewOpenIsms()
        {
            // Each call makes a fresh project the session's current ISMS, so tests do not read
            // each other's rows.
            Project project = TestDatabase.NewProject();
            UserSession.CurrentProject = project;
            return project;
        }

        private static Asset NewAssetOfOpenIsms()
        {
            // An asset in a freshly opened ISMS.
            return TestDatabase.NewAsset(NewOpenIsms());
        }

        /// <summary>
        /// The answer to the ISO control selection dialog that picks the given rows.
        /// </summary>
        private static Action<Form> ChooseControls(params int[] rows)
        {
            // Returns the answer instead of running it, so DialogAnswers can call it once the
            // dialog is open.
            return dialog =>
            {
                // The given row indices of the dialog's first grid are all selected, and then
                // Select confirms them together.
                DataGridView grid = DialogAnswers.AllControls(dialog).OfType<DataGridView>().First();
                foreach (int row in rows)
                    grid.Rows[row].Selected = true;
                DialogAnswers.Click(dialog, "Select");
            };
        }
    }
}
