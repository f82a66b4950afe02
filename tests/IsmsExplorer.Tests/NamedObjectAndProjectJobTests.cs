/*
 * Runs whole user jobs through views and view models on the test database. The three named-object
 * editors share AddRenameAndDelete, which is given the view and a function that reads the stored
 * items again each time it is called. The ISMS tests create, open, edit and close projects from
 * MainView or OpenProjectViewModel. Each DialogAnswers gets one answer per modal dialog, in the
 * order the dialogs open; AssertAllAnswered fails if a dialog had no answer, an answer threw, or
 * an answer went unused. UserSession.CurrentProject is reset in finally blocks so the session does
 * not carry into other tests.
 */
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
        /// <summary>
        /// A new instance is built for each test, so the database call runs before every one.
        /// </summary>
        public NamedObjectAndProjectJobTests()
        {
            TestDatabase.EnsureCreated();
        }

        [Fact]
        public void AssetCategoryIsAddedRenamedAndDeleted()
        {
            // The lambda runs a new query on each call, so every check sees the current stored
            // state.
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
        public void NewIsmsIsCreatedAndASecondOfTheSameNameInOtherCaseRefused()
        {
            // The final check expects exactly one project with this name, ignoring case, so it
            // must not already exist.
            string name = TestDatabase.UniqueName("New ISMS");
            try
            {
                using (MainView mainView = new MainView())
                {
                    mainView.Show();
                    // The ISMS dialog gets the name and OK; the message that follows is closed
                    // with OK.
                    using (DialogAnswers dialogs = new DialogAnswers(
                        dialog =>
                        {
                            dialog.Controls.Find("txtProjectName", true)[0].Text = name;
                            DialogAnswers.Click(dialog, "btnOK");
                        },
                        message => message.DialogResult = DialogResult.OK))
                    {
                        mainView.ViewModel.NewProjectCommand.Execute(mainView);
                        dialogs.AssertAllAnswered();
                    }
                    // The new ISMS becomes current, and the main window caption shows its name.
                    Assert.Equal(name, UserSession.CurrentProject.Name);
                    Assert.Contains(name, mainView.Text);

                    // Same name in capitals: the error is shown and the dialog stays open.
                    string error = null;
                    // The answer clicks OK, which opens the error box modally inside the answer
                    // itself; later ticks answer that box from its own loop, and only then does
                    // the answer go on to Cancel.
                    using (DialogAnswers dialogs = new DialogAnswers(
                        dialog =>
                        {
                            dialog.Controls.Find("txtProjectName", true)[0].Text = name.ToUpperInvariant();
                            DialogAnswers.Click(dialog, "btnOK");
                            // The dialog stays open after the error; Cancel ends it.
                            DialogAnswers.Click(dialog, "btnCancel");
                        },
                        message =>
                        {
                            error = message.Text;
                            message.DialogResult = DialogResult.OK;
                        }))
                    {
                        // Cleared so the refused attempt starts with no ISMS open, as the first
                        // attempt did.
                        UserSession.CurrentProject = null;
                        mainView.ViewModel.NewProjectCommand.Execute(mainView);
                        dialogs.AssertAllAnswered();
                    }
                    // A message form's Text is its caption, so this checks the caption, not the
                    // message body.
                    Assert.Equal("Error creating ISMS", error);
                }
            }
            finally
            {
                UserSession.CurrentProject = null;
            }
            // Exactly one match ignoring case shows the upper-case copy was never stored.
            Assert.Single(ProjectService.GetAllProjects(), p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void IsmsIsOpenedFromTheOpenDialogAndClosedWithItsWindows()
        {
            Project project = TestDatabase.NewProject();
            IWin32Window dialogOwner = null;
            try
            {
                using (MainView mainView = new MainView())
                using (DialogAnswers dialogs = new DialogAnswers(dialog =>
                {
                    // The only dialog expected is the Open dialog: the answer records its owner,
                    // selects the project by ID and runs Open as if it were clicked.
                    OpenProjectView view = (OpenProjectView)dialog;
                    dialogOwner = view.Owner;
                    view.ViewModel.SelectedProject = view.ViewModel.ProjectsList.Single(p => p.ID == project.ID);
                    view.ViewModel.OpenCommand.Execute(view);
                }))
                {
                    mainView.Show();
                    mainView.ViewModel.OpenProjectCommand.Execute(mainView);
                    dialogs.AssertAllAnswered();
                    // The Open dialog is owned by the main window.
                    Assert.Same(mainView, dialogOwner);
                    Assert.Equal(project.ID, UserSession.CurrentProject.ID);
                    Assert.Contains(project.Name, mainView.Text);
                    // The Assets command is enabled once an ISMS is open; it is checked again
                    // after closing.
                    Assert.True(mainView.ViewModel.ViewAssetsCommand.IsEnabled);

                    // Close ISMS closes the windows opened for it.
                    mainView.ViewModel.ViewAssetsCommand.Execute(mainView);
                    mainView.ViewModel.ViewIso27001ControlsCommand.Execute(mainView);
                    // The Assets and controls windows open as MDI children of the main window.
                    Assert.Equal(2, mainView.MdiChildren.Length);
                    // Close ISMS should close both children, clear the current project and disable
                    // the Assets command.
                    mainView.ViewModel.CloseProjectCommand.Execute(mainView);
                    Assert.Empty(mainView.MdiChildren);
                    Assert.Null(UserSession.CurrentProject);
                    Assert.False(mainView.ViewModel.ViewAssetsCommand.IsEnabled);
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
            Project project = TestDatabase.NewProject();
            // One document link serves as both the scope and the SoA document.
            IsmsDocumentLink document = TestDatabase.NewDocumentLink(project, "scope and soa");
            string renamed = project.Name + " renamed";
            // The Open view model is used without its form; Edit runs with a null parameter.
            OpenProjectViewModel open = new OpenProjectViewModel();
            open.SelectedProject = open.ProjectsList.Single(p => p.ID == project.ID);

            // The ISMS dialog: rename, pick each document in the picker, save; then the
            // "successfully saved" message.
            using (DialogAnswers dialogs = new DialogAnswers(
                dialog =>
                {
                    // Each of btnScope and btnSoA opens a picker, answered in turn from the queue
                    // with btnSelect; OK then brings up the saved message, which is answered last.
                    dialog.Controls.Find("txtProjectName", true)[0].Text = renamed;
                    DialogAnswers.Click(dialog, "btnScope");
                    DialogAnswers.Click(dialog, "btnSoA");
                    DialogAnswers.Click(dialog, "btnOK");
                },
                picker => DialogAnswers.Click(picker, "btnSelect"),
                picker => DialogAnswers.Click(picker, "btnSelect"),
                message => message.DialogResult = DialogResult.OK))
            {
                open.EditCommand.Execute(null);
                dialogs.AssertAllAnswered();
            }

            Project saved = ProjectService.GetProjectByName(renamed);
            // The same ID shows the ISMS was renamed, not copied.
            Assert.Equal(project.ID, saved.ID);
            Assert.Equal(document.DocumentID, saved.ScopeDocument.DocumentID);
            Assert.Equal(document.DocumentID, saved.SoaDocument.DocumentID);
            // The Open model's selection and list show the new name without a reload.
            Assert.Equal(renamed, ((Project)open.SelectedProject).Name);
            Assert.Contains(open.ProjectsList, p => p.Name == renamed);

            // Loaded again, the ISMS lets both its documents be viewed.
            ProjectViewModel reloaded = new ProjectViewModel { CurrentProject = saved };
            // A fresh view model given the saved project: both view commands being enabled shows
            // that both document links were stored.
            Assert.True(reloaded.ViewScopeCommand.IsEnabled && reloaded.ViewSoaCommand.IsEnabled);
        }

        [Fact]
        public void DocumentIsPickedAmongTheDocumentsOfTheOpenIsms()
        {
            Project project = TestDatabase.NewProject();
            // Two documents in the current ISMS, plus one in another ISMS that must not be listed.
            Guid[] documents = { TestDatabase.NewDocumentLink(project, "policy").DocumentID, TestDatabase.NewDocumentLink(project, "procedure").DocumentID };
            TestDatabase.NewDocumentLink(TestDatabase.NewProject(), "another ISMS's");
            List<Guid> listed = null;
            IsmsDocumentLink picked;
            UserSession.CurrentProject = project;
            try
            {
                using (DialogAnswers dialogs = new DialogAnswers(dialog =>
                {
                    IsmsDocumentSelectionViewModel selection = ((IsmsDocumentSelectionView)dialog).ViewModel;
                    listed = selection.DocumentsSource.Cast<IsmsDocumentLink>().Select(d => d.DocumentID).ToList();
                    // Position 1 selects the second listed document; the pick is checked against
                    // listed[1], whatever order the list uses.
                    selection.DocumentsSource.Position = 1;
                    DialogAnswers.Click(dialog, "btnSelect");
                }))
                {
                    // Opened with a null owner; returns the link chosen in the picker.
                    picked = UIHelper.SelectIsmsDocument(null);
                    dialogs.AssertAllAnswered();
                }
            }
            finally
            {
                UserSession.CurrentProject = null;
            }
            // Sorted on both sides: the picker lists exactly the two documents of the open ISMS.
            Assert.Equal(documents.OrderBy(d => d), listed.OrderBy(d => d));
            Assert.Equal(listed[1], picked.DocumentID);
        }

        /// <summary>
        /// Add (the name dialog), Edit + Save, Delete (answered Yes) on a fresh name. The view
        /// selects the added item and shows its name, so Edit acts on it.
        /// </summary>
        private static void AddRenameAndDelete(NamedObjectView view, Func<IEnumerable<INamedObject>> stored)
        {
            // A quote in the name must be doubled in the SQL, and the N'...' prefix of the name
            // lookups rewritten only outside the literal.
            string name = TestDatabase.UniqueName("O'Brien N'Lab");
            // The queue holds only the Add name dialog and the delete question, so a dialog from
            // Edit or Save would be reported as unexpected.
            string renamed = name + " renamed";
            NamedObjectViewModel model = view.ViewModel;
            // The view passed in is disposed here.
            using (view)
            using (DialogAnswers dialogs = new DialogAnswers(
                dialog =>
                {
                    dialog.Controls.Find("txtName", true)[0].Text = name;
                    // Clicks whichever button is the dialog's accept button, whatever its name.
                    dialog.AcceptButton.PerformClick();
                },
                question => question.DialogResult = DialogResult.Yes))
            {
                view.Show();

                // After Add, the view selects the new item, so the model's Name is the new name.
                model.AddCommand.Execute(view);
                Assert.Contains(stored(), i => i.Name == name);
                Assert.Equal(name, model.Name);

                // Edit, then the rename set straight on the model, then Save.
                model.EditCommand.Execute(view);
                model.Name = renamed;
                model.SaveCommand.Execute(view);
                Assert.Contains(stored(), i => i.Name == renamed);
                // The old name is gone, so the rename changed the item instead of adding a second
                // one.
                Assert.DoesNotContain(stored(), i => i.Name == name);

                // The delete question is answered Yes by the second queued answer.
                model.DeleteCommand.Execute(view);
                Assert.DoesNotContain(stored(), i => i.Name == renamed);
                // Both answers used and no unexpected dialogs on the way.
                dialogs.AssertAllAnswered();
            }
        }
    }
}
