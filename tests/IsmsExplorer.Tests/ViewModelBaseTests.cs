using System.Windows.Forms;
using IsmsExplorer.Application;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models;
using IsmsExplorer.UI.Views;
using Xunit;

namespace IsmsExplorer.Tests
{
    /// <summary>
    /// The rules the UI's base types carry, through the view models that rely on them: the view
    /// register (one controls catalogue at a time; the threats follow the open assets window) and
    /// the base Cancel command. The forms need a display (tests/run.sh gives one).
    /// </summary>
    public class ViewModelBaseTests
    {
        public ViewModelBaseTests()
        {
            TestDatabase.EnsureCreated();
        }

        [Fact]
        public void ControlsCatalogueCanBeOpenedOnceAtATime()
        {
            MainViewModel main = new MainViewModel(null);
            Assert.True(main.ViewIso27001ControlsCommand.IsEnabled);

            using (Iso27001ControlsView catalogue = new Iso27001ControlsView())
            {
                Assert.False(main.ViewIso27001ControlsCommand.IsEnabled);
                catalogue.Show();
                catalogue.Close();
            }

            Assert.True(main.ViewIso27001ControlsCommand.IsEnabled);
        }

        [Fact]
        public void ThreatsFollowTheAssetSelectedInTheOpenAssetsWindow()
        {
            Asset asset = TestDatabase.NewAsset(TestDatabase.NewProject());
            UserSession.CurrentProject = asset.Project;
            try
            {
                ThreatsAndTreatmentsViewModel openedBefore = new ThreatsAndTreatmentsViewModel(null);
                using (AssetView assets = new AssetView())
                {
                    assets.ViewModel.SelectedAsset = assets.ViewModel.AssetList[0];
                    ThreatsAndTreatmentsViewModel openedAfter = new ThreatsAndTreatmentsViewModel(null);

                    Assert.Equal(asset.ID, openedBefore.SelectedAsset.ID);
                    Assert.Equal(asset.ID, openedAfter.SelectedAsset.ID);

                    // What the assets window does when it closes (it is never shown here, so no
                    // prompt can stop the test).
                    ViewRegister.Instance.UnregisterView(assets);
                    Assert.Null(openedBefore.SelectedAsset);
                    Assert.Null(openedAfter.SelectedAsset);
                    openedAfter.Dispose();
                }
                openedBefore.Dispose();
            }
            finally
            {
                UserSession.CurrentProject = null;
            }
        }

        [Fact]
        public void CancelEndsTheOpenIsmsDialog()
        {
            using (OpenProjectView dialog = new OpenProjectView())
            using (Timer failSafe = new Timer { Interval = 10000 })
            {
                OpenProjectViewModel model = dialog.ViewModel;
                dialog.Shown += (sender, e) =>
                {
                    failSafe.Start();
                    model.CancelCommand.Execute(dialog);
                };
                // Ends the dialog with another result if Cancel does not end it.
                failSafe.Tick += (sender, e) => dialog.DialogResult = DialogResult.Abort;

                Assert.True(model.CancelCommand.CanExecute(dialog));
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog(null));
            }
        }
    }
}
