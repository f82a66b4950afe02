using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IsmsExplorer.Application;
using IsmsExplorer.Application.AssetRegister;
using IsmsExplorer.Application.Documents;
using IsmsExplorer.Application.Projects;
using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models;
using IsmsExplorer.UI.Views;
using Xunit;

namespace IsmsExplorer.Tests
{
    /// <summary>
    /// The named-object editors (asset categories, locations, owner roles), Open and Edit ISMS,
    /// and the document picker, through their view models and forms on the SQLite test database.
    /// The modal dialogs on the way are answered as a user would.
    /// </summary>
    public class NamedObjectAndProjectJobTests
    {
        public NamedObjectAndProjectJobTests()
        {
            TestDatabase.EnsureCreated();
        }

        [Fact]
        public void AssetCategoryIsAddedRenamedAndDeleted()
        {
            AddRenameAndDelete(new AssetCategoriesView("Asset Categories"), () => AssetRegisterService.GetAllAssetCategories());
        }

        [Fact]
        public void AssetLocationIsAddedRenamedAndDeleted()
        {
            AddRenameAndDelete(new AssetLocationsView("Asset Locations"), () => AssetRegisterService.GetAllAssetLocations());
        }

        [Fact]
        public void AssetOwnerRoleIsAddedRenamedAndDeleted()
        {
            AddRenameAndDelete(new AssetOwnerRolesView("Asset Owner Roles"), () => AssetRegisterService.GetAllAssetOwnerRoles());
        }

        [Fact]
        public void IsmsIsOpenedFromTheOpenDialog()
        {
            Project project = NewProject();
            IWin32Window dialogOwner = null;
            try
            {
                using (MainView mainView = new MainView())
                using (DialogAnswers dialogs = new DialogAnswers(dialog =>
                {
                    OpenProjectView view = (OpenProjectView)dialog;
                    dialogOwner = view.Owner;
                    view.ViewModel.SelectedProject = view.ViewModel.ProjectsList.Single(p => p.ID == project.ID);
                    view.ViewModel.OpenCommand.Execute(view);
                }))
                {
                    mainView.Show();
                    mainView.ViewModel.OpenProjectCommand.Execute(mainView);
                    dialogs.AssertAllAnswered();
                    Assert.Same(mainView, dialogOwner);
                    Assert.Equal(project.ID, UserSession.CurrentProject.ID);
                    Assert.Contains(project.Name, mainView.Text);
                    Assert.True(mainView.ViewModel.ViewAssetsCommand.IsEnabled);
                }
            }
            finally
            {
                UserSession.CurrentProject = null;
            }
        }

        [Fact]
        public void IsmsIsRenamedAndGetsItsScopeAndSoaDocumentsFromTheOpenDialog()
        {
            Project project = NewProject();
            IsmsDocumentLink document = NewDocument(project, "scope and soa");
            string renamed = project.Name + " renamed";
            OpenProjectViewModel open = new OpenProjectViewModel();
            open.SelectedProject = open.ProjectsList.Single(p => p.ID == project.ID);

            // The ISMS dialog: rename, pick each document in the picker, save; then the
            // "successfully saved" message.
            using (DialogAnswers dialogs = new DialogAnswers(
                dialog =>
                {
                    dialog.Controls.Find("txtProjectName", true)[0].Text = renamed;
                    Click(dialog, "btnScope");
                    Click(dialog, "btnSoA");
                    Click(dialog, "btnOK");
                },
                picker => Click(picker, "btnSelect"),
                picker => Click(picker, "btnSelect"),
                message => message.DialogResult = DialogResult.OK))
            {
                open.EditCommand.Execute(null);
                dialogs.AssertAllAnswered();
            }

            Project saved = ProjectService.GetProjectByName(renamed);
            Assert.Equal(project.ID, saved.ID);
            Assert.Equal(document.DocumentID, saved.ScopeDocument.DocumentID);
            Assert.Equal(document.DocumentID, saved.SoaDocument.DocumentID);
            Assert.Equal(renamed, ((Project)open.SelectedProject).Name);
            Assert.Contains(open.ProjectsList, p => p.Name == renamed);
        }

        [Fact]
        public void DocumentIsPickedAmongTheDocumentsOfTheOpenIsms()
        {
            Project project = NewProject();
            Guid[] documents = { NewDocument(project, "policy").DocumentID, NewDocument(project, "procedure").DocumentID };
            NewDocument(NewProject(), "another ISMS's");
            List<Guid> listed = null;
            IsmsDocumentLink picked;
            UserSession.CurrentProject = project;
            try
            {
                using (DialogAnswers dialogs = new DialogAnswers(dialog =>
                {
                    IsmsDocumentSelectionViewModel selection = ((IsmsDocumentSelectionView)dialog).ViewModel;
                    listed = selection.DocumentsSource.Cast<IsmsDocumentLink>().Select(d => d.DocumentID).ToList();
                    selection.DocumentsSource.Position = 1;
                    Click(dialog, "btnSelect");
                }))
                {
                    picked = UIHelper.SelectIsmsDocument(null);
                    dialogs.AssertAllAnswered();
                }
            }
            finally
            {
                UserSession.CurrentProject = null;
            }
            Assert.Equal(documents.OrderBy(d => d), listed.OrderBy(d => d));
            Assert.Equal(listed[1], picked.DocumentID);
        }

        /// <summary>
        /// Add (the name dialog), Edit + Save, Delete (answered Yes) on a fresh name. The view
        /// selects the added item and shows its name, so Edit acts on it.
        /// </summary>
        private static void AddRenameAndDelete(NamedObjectView view, Func<IEnumerable<INamedObject>> stored)
        {
            string name = TestDatabase.UniqueName("Item");
            string renamed = name + " renamed";
            NamedObjectViewModel model = view.ViewModel;
            using (view)
            using (DialogAnswers dialogs = new DialogAnswers(
                dialog =>
                {
                    dialog.Controls.Find("txtName", true)[0].Text = name;
                    dialog.AcceptButton.PerformClick();
                },
                question => question.DialogResult = DialogResult.Yes))
            {
                view.Show();

                model.AddCommand.Execute(view);
                Assert.Contains(stored(), i => i.Name == name);
                Assert.Equal(name, model.Name);

                model.EditCommand.Execute(view);
                model.Name = renamed;
                model.SaveCommand.Execute(view);
                Assert.Contains(stored(), i => i.Name == renamed);
                Assert.DoesNotContain(stored(), i => i.Name == name);

                model.DeleteCommand.Execute(view);
                Assert.DoesNotContain(stored(), i => i.Name == renamed);
                dialogs.AssertAllAnswered();
            }
        }

        private static Project NewProject()
        {
            Project project = new Project(TestDatabase.UniqueName("ISMS")) { StartDate = DateTime.Today };
            ProjectService.SaveProject(project);
            return project;
        }

        private static IsmsDocumentLink NewDocument(Project project, string name)
        {
            IsmsDocumentLink document = new IsmsDocumentLink
            {
                ProjectID = project.ID,
                DocumentName = name,
                DocumentURL = "/srv/isms/" + name + ".doc",
                RepositoryTypeID = 1
            };
            DocumentService.SaveIsmsDocumentLink(document);
            return document;
        }

        private static void Click(Form form, string button)
        {
            ((IButtonControl)form.Controls.Find(button, true)[0]).PerformClick();
        }

        /// <summary>
        /// Answers the modal dialogs a job opens, in the order they open, from a timer that ticks
        /// inside their message loops. A dialog beyond the expected ones (an error message) is
        /// closed and reported, and so is an answer that throws.
        /// </summary>
        private sealed class DialogAnswers : IDisposable
        {
            private readonly Queue<Action<Form>> _answers;
            private readonly HashSet<Form> _answered = new HashSet<Form>();
            private readonly List<string> _problems = new List<string>();
            private readonly Timer _timer = new Timer { Interval = 50 };

            public DialogAnswers(params Action<Form>[] answers)
            {
                _answers = new Queue<Action<Form>>(answers);
                _timer.Tick += delegate
                {
                    Form dialog = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !_answered.Contains(f));
                    if (dialog == null)
                        return;
                    _answered.Add(dialog);
                    Action<Form> answer = _answers.Count > 0 ? _answers.Dequeue() : null;
                    // Answered from the dialog's message loop, not from the tick: a dialog the
                    // answer opens is then answered by later ticks.
                    dialog.BeginInvoke((Action)delegate
                    {
                        try
                        {
                            if (answer == null)
                                throw new InvalidOperationException("unexpected dialog");
                            answer(dialog);
                        }
                        catch (Exception ex)
                        {
                            _problems.Add(dialog.GetType().Name + " \"" + dialog.Text + "\": " + ex.Message);
                            dialog.DialogResult = DialogResult.Abort;
                        }
                    });
                };
                _timer.Start();
            }

            public void AssertAllAnswered()
            {
                Assert.Empty(_problems);
                Assert.Empty(_answers);
            }

            public void Dispose()
            {
                _timer.Dispose();
            }
        }
    }
}
