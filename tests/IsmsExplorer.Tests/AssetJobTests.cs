/*
 * Runs the Assets window through a whole job against the test database: it picks an asset, renames
 * and saves it, adds one, deletes another after a Yes answer, refreshes and closes. The project
 * goes into UserSession.CurrentProject before the view is built, and the finally block clears it
 * so a failed assertion does not leave it for later tests. Modal dialogs are answered by
 * DialogAnswers, whose timer ticks only inside a running message loop. The last assertion reads
 * the assets back through AssetRegisterService, so it checks what was stored, not just what the
 * form shows.
 */
using System.Linq;
using System.Windows.Forms;
using IsmsExplorer.Application;
using IsmsExplorer.Application.AssetRegister;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models;
using IsmsExplorer.UI.Views;
using Telerik.WinControls.UI;
using Xunit;

namespace IsmsExplorer.Tests
{
    /// <summary>
    /// The asset register of the open ISMS, in the Assets window on the SQLite test database.
    /// </summary>
    public class AssetJobTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this database call runs before every test.
        /// </summary>
        public AssetJobTests()
        {
            TestDatabase.EnsureCreated();
        }

        [Fact]
        public void AssetIsChosenRenamedAddedDeletedAndReloadedInTheAssetsWindow()
        {
            // Two fresh assets: after the first is deleted, only the renamed second and the added
            // asset should remain.
            Project project = TestDatabase.NewProject();
            Asset first = TestDatabase.NewAsset(project);
            Asset second = TestDatabase.NewAsset(project);
            UserSession.CurrentProject = project;
            try
            {
                using (AssetView view = new AssetView())
                {
                    AssetViewModel model = view.ViewModel;
                    // Find with true searches all nested controls; indexing [0] throws if no
                    // control has that name.
                    Control name = view.Controls.Find("txtName", true)[0];
                    Control valueCIA = view.Controls.Find("txtValueCIA", true)[0];
                    view.Show();
                    // A freshly loaded view starts with no unsaved edits.
                    Assert.False(model.IsDirty);

                    ((RadListControl)view.Controls.Find("listAssets", true)[0]).SelectedValue = second;
                    // Choosing the asset in the list moves the view to it, and the name box shows
                    // its name.
                    Assert.Equal(second.Name, name.Text);
                    // The asset's category, loaded apart from the category list, is found in it.
                    Assert.Equal(second.Category.ID, ((AssetCategory)((RadDropDownList)view.Controls.Find("cbCategory", true)[0]).SelectedValue).ID);

                    // The edit goes through the text box; IsDirty being false after Save shows the
                    // save took the edit.
                    name.Text = second.Name + " renamed";
                    model.SaveCommand.Execute(view);
                    Assert.False(model.IsDirty);

                    // Add empties the name box for the new asset, which then gets a name and a CIA
                    // value of "4" before Save.
                    model.AddCommand.Execute(view);
                    Assert.Equal("", name.Text);
                    name.Text = "New asset";
                    valueCIA.Text = "4";
                    model.SaveCommand.Execute(view);

                    ((RadListControl)view.Controls.Find("listAssets", true)[0]).SelectedValue = first;
                    // The confirm box names its buttons after their DialogResult, so Click finds
                    // "Yes" by name.
                    using (DialogAnswers dialogs = new DialogAnswers(question => DialogAnswers.Click(question, "Yes")))
                    {
                        model.DeleteCommand.Execute(view);
                        dialogs.AssertAllAnswered();
                    }

                    // Refresh reloads the assets and shows the first one (an error would open a
                    // dialog nobody expects).
                    using (DialogAnswers dialogs = new DialogAnswers())
                    {
                        // DoEvents runs pending messages, so the timer can still catch a late
                        // error box; with no answers queued, any dialog counts as a problem.
                        model.RefreshCommand.Execute(view);
                        System.Windows.Forms.Application.DoEvents();
                        dialogs.AssertAllAnswered();
                    }
                    Assert.Equal(((Asset)model.AssetList[0]).Name, name.Text);

                    // Closing is told to those who listen through IView.
                    bool closing = false, closed = false;
                    ((IView)view).FormClosing += (s, e) => closing = true;
                    ((IView)view).FormClosed += (s, e) => closed = true;
                    view.Close();
                    Assert.True(closing && closed);
                }
            }
            finally
            {
                UserSession.CurrentProject = null;
            }

            // Both lists are sorted because stored order is not what is tested; the first asset's
            // absence shows the delete was stored.
            Assert.Equal(new[] { second.Name + " renamed", "New asset" }.OrderBy(n => n),
                AssetRegisterService.GetAllAssetsForProject(project).Select(a => a.Name).OrderBy(n => n));
        }
    }
}
