using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IsmsExplorer.Application;
using IsmsExplorer.Application.Documents;
using IsmsExplorer.Application.Iso27001;
using IsmsExplorer.Application.RiskRegister;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.Model.RiskRegister;
using IsmsExplorer.UI.Models;
using IsmsExplorer.UI.Models.DTO;
using IsmsExplorer.UI.Views;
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
        public ThreatAndDocumentJobTests()
        {
            TestDatabase.EnsureCreated();
        }

        [Fact]
        public void ThreatIsAddedWithItsTreatmentToTheAssetFromTheEditForm()
        {
            Asset asset = NewAssetOfOpenIsms();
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

                Assert.Equal(DialogResult.OK, form.DialogResult);
                threats.AddNewThreatOrTreatment(form.DataContext);
            }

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
            NewThreatOf(asset);
            using (ThreatsAndTreatmentsViewModel threats = new ThreatsAndTreatmentsViewModel(null) { SelectedAsset = asset })
            using (ThreatsAndTreatmentsEditForm form = new ThreatsAndTreatmentsEditForm { IsEditForm = true, Asset = asset })
            {
                form.DataContext = ((ThreatAndTreatmentDTO)threats.ThreatsAndTreatmentsSource.Current).Clone() as ThreatAndTreatmentDTO;
                form.Show();
                Assert.Equal("Flood", form.Controls["txtThreatIdentification"].Text);
                form.Controls["txtLikelihood"].Text = "3";
                form.Controls["txtI"].Text = "1";
                form.Controls["txtReference"].Text = "Raised floor";
                ((Button)form.Controls["btnOK"]).PerformClick();

                threats.EditCurrentThreatOrTreatment(form.DataContext);
            }

            Threat threat = RiskRegisterService.GetThreatsForAsset(asset).Single();
            Treatment treatment = RiskRegisterService.GetTreatmentForThreat(threat);
            Assert.Equal(3, threat.Likelihood);
            Assert.Equal(1, treatment.I);
            Assert.Equal("Raised floor", treatment.Reference);
        }

        [Fact]
        public void SeveralIsoControlsAreLinkedToATreatmentAtOnceAndOneUnlinked()
        {
            Asset asset = NewAssetOfOpenIsms();
            Threat threat = NewThreatOf(asset);
            using (ThreatsAndTreatmentsViewModel threats = new ThreatsAndTreatmentsViewModel(null) { SelectedAsset = asset })
            {
                List<string> errors = new List<string>();
                threats.ErrorOccurred += (s, e) => errors.Add(e.Message);
                ChooseControlsInTheSelectionDialog(0, 1);
                threats.AddNewIsoControl();
                Assert.Equal(new[] { "A.5.1.1", "A.5.1.2" }, threats.IsoControlsList.Select(c => c.ReferenceID).OrderBy(r => r));

                threats.DisassociateCurrentIsoControlFromTreatment();
                Assert.Empty(errors);
            }

            Assert.Single(RiskRegisterService.GetTreatmentForThreat(threat).IsoControlList);
        }

        [Fact]
        public void DocumentLinkIsAddedInTheRegister()
        {
            Project project = NewOpenIsms();
            using (IsmsDocumentLinkView register = new IsmsDocumentLinkView())
            {
                register.Show();
                Press(register, "btnAdd");
                register.Controls["txtName"].Text = "Access policy.docx";
                register.Controls["txtUrl"].Text = "/docs/access policy.docx";
                Press(register, "btnSave");

                Assert.Same(register.ViewModel.DocumentList.Single(), register.ViewModel.SelectedDocument);
            }

            IsmsDocumentLink link = DocumentService.GetAllIsmsDocumentLinksForProject(project.ID).Single();
            Assert.Equal("Access policy.docx", link.DocumentName);
            Assert.Equal("/docs/access policy.docx", link.DocumentURL);
        }

        [Fact]
        public void DocumentLinkIsEditedInTheRegister()
        {
            Project project = NewOpenIsms();
            IsmsDocumentLink link = NewDocumentLinkOf(project);
            using (IsmsDocumentLinkView register = new IsmsDocumentLinkView())
            {
                register.Show();
                Assert.Equal("Policy.pdf", register.Controls["txtName"].Text);
                register.Controls["txtVersion"].Text = "2.1";
                Press(register, "btnSave");
            }

            IsmsDocumentLink saved = DocumentService.GetAllIsmsDocumentLinksForProject(project.ID).Single();
            Assert.Equal(link.DocumentID, saved.DocumentID);
            Assert.Equal("2.1", saved.RepositoryVersion);
        }

        [Fact]
        public void DocumentLinkIsDeletedFromTheRegister()
        {
            Project project = NewOpenIsms();
            NewDocumentLinkOf(project);
            using (IsmsDocumentLinkView register = new IsmsDocumentLinkView())
            {
                register.Show();
                AnswerDialog(f => f.GetType().Name == "MessageBoxForm", dialog => PressButton(dialog, "Yes"));
                Press(register, "btnDelete");
            }

            Assert.Empty(DocumentService.GetAllIsmsDocumentLinksForProject(project.ID));
        }

        [Fact]
        public void BrowsePutsTheChosenFilesNameAndPathIntoTheFields()
        {
            NewOpenIsms();
            string path = Path.Combine(Path.GetTempPath(), "isms-" + Guid.NewGuid().ToString("N") + ".docx");
            File.WriteAllText(path, "policy");
            try
            {
                using (IsmsDocumentLinkView register = new IsmsDocumentLinkView())
                {
                    register.Show();
                    AnswerDialog(f => f.GetType().Name == "DialogForm", dialog =>
                    {
                        AllControls(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                        PressButton(dialog, "Open");
                    });
                    Press(register, "btnBrowse");

                    Assert.Equal(Path.GetFileName(path), register.ViewModel.FileName);
                    Assert.Equal(path, register.ViewModel.URL);
                    Assert.Equal(path, register.Controls["txtUrl"].Text);
                    Assert.True(register.ViewModel.SaveCommand.IsEnabled);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void IsoControlsAreLinkedToADocumentAndUnlinked()
        {
            Project project = NewOpenIsms();
            IsmsDocumentLink link = NewDocumentLinkOf(project);
            using (IsmsDocumentLinkView register = new IsmsDocumentLinkView())
            {
                register.Show();
                ChooseControlsInTheSelectionDialog(0, 1);
                Press(register, "btnAddControls");
                Assert.Equal(2, Iso27001ControlService.FindAllControlsForDocument(project.ID, link.DocumentID).Count());

                Press(register, "btnRemoveControl");
            }

            Assert.Single(Iso27001ControlService.FindAllControlsForDocument(project.ID, link.DocumentID));
        }

        [Fact]
        public void EmptySoaCreatedTwiceHoldsOneItemPerControl()
        {
            Project project = NewOpenIsms();
            using (StatementOfApplicabilityViewModel soa = new StatementOfApplicabilityViewModel(null))
            {
                soa.CreateEmptySoaTemplate(null);
                soa.CreateEmptySoaTemplate(null);

                Assert.Equal(133, soa.SoaItemSource.Count);
            }

            Assert.Equal(133, RiskRegisterService.GetStatementOfApplicability(project.ID).Items.Count);
        }

        private static Project NewOpenIsms()
        {
            Project project = ServiceJobTests.NewProject();
            UserSession.CurrentProject = project;
            return project;
        }

        private static Asset NewAssetOfOpenIsms()
        {
            return ServiceJobTests.NewAsset(NewOpenIsms());
        }

        private static Threat NewThreatOf(Asset asset)
        {
            Threat threat = new Threat(0, asset) { ProjectID = asset.Project.ID, ThreatIdentification = "Flood", Vulnerability = 1, Likelihood = 1, Impact = 3 };
            threat.Treatment = new Treatment { ProjectID = asset.Project.ID, Reference = "N/A", V = 1, L = 1, I = 3 };
            RiskRegisterService.SaveThreatAndTreatment(threat);
            return threat;
        }

        private static IsmsDocumentLink NewDocumentLinkOf(Project project)
        {
            IsmsDocumentLink link = new IsmsDocumentLink { ProjectID = project.ID, DocumentName = "Policy.pdf", DocumentURL = "/docs/policy.pdf" };
            DocumentService.SaveIsmsDocumentLink(link);
            return link;
        }

        /// <summary>
        /// Picks the given rows of the ISO control selection dialog the next time it opens.
        /// </summary>
        private static void ChooseControlsInTheSelectionDialog(params int[] rows)
        {
            AnswerDialog(f => f is Iso27001ControlSelectionView, dialog =>
            {
                DataGridView grid = AllControls(dialog).OfType<DataGridView>().First();
                foreach (int row in rows)
                {
                    grid.Rows[row].Selected = true;
                }
                PressButton(dialog, "Select");
            });
        }

        /// <summary>
        /// Runs answer on the first open form that isDialog accepts, from a timer of the calling
        /// thread, so it runs inside the modal loop of a dialog opened afterwards.
        /// </summary>
        private static void AnswerDialog(Func<Form, bool> isDialog, Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(isDialog);
                if (dialog != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        private static void Press(Form form, string buttonName)
        {
            ((Button)form.Controls[buttonName]).PerformClick();
        }

        private static void PressButton(Form dialog, string text)
        {
            AllControls(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
