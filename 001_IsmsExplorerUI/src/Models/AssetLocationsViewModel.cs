using System.Collections.Generic;
using System.ComponentModel;

using IsmsExplorer.UI.Views;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Application.AssetRegister;

namespace IsmsExplorer.UI.Models
{
    /// <summary>
    /// View model for the asset location register: edits, adds and deletes go to
    /// AssetRegisterService at once, and ItemsList is kept in step with the store.
    /// </summary>
    public class AssetLocationsViewModel : NamedObjectViewModel
    {
        private BindingList<Location> _itemsList;

        public BindingList<Location> ItemsList
        {
            get { return _itemsList; }
            set { _itemsList = value; }
        }

        public AssetLocationsViewModel()
            : this(null)
        {
        }

        public AssetLocationsViewModel(INamedObjectView view)
        {
            this.View = view;
            // The list is loaded from the store once, here; later changes are applied to ItemsList
            // by hand rather than reloaded.
            ItemsList = new BindingList<Location>(AssetRegisterService.GetAllAssetLocations());
        }

        protected override void SaveCommandHandler(object sender, System.EventArgs e)
        {
            try
            {
                Location editLocation = SelectedItem as Location;
                if (editLocation != null)
                {
                    // Runs before any change to the store or the list, so anything it throws ends
                    // in the catch below with nothing altered.
                    Validate();

                    // Retrieve and trim the name from the object view
                    string newValue = Name.Trim();

                    // Check to see if the name in the database is being changed
                    Location newLocation = new Location { ID = editLocation.ID, Name = newValue };
                    // Ordinal, case-sensitive comparison, so a change of case alone still counts
                    // as a rename and is saved.
                    if (editLocation.Name.CompareTo(newValue) != 0)
                    {
                        // Update object in db due to name change
                        AssetRegisterService.SaveAssetLocation(newLocation);
                    }
                    // The edited item is swapped, in its place, for a new Location with the same
                    // ID, even when the name is unchanged.
                    ItemsList[ItemsList.IndexOf(editLocation)] = newLocation;
                    InEditMode = false;
                    // Selecting the replacement keeps the selection on an object that is still in
                    // ItemsList.
                    SelectedItem = newLocation;
                    Name = newLocation.Name;
                }
            }
            catch (System.Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error saving Asset Location"));
            }
        }

        protected override void DeleteCommandHandler(object sender, System.EventArgs e)
        {
            try
            {
                Location location = SelectedItem as Location;
                if (location != null)
                {
                    string msg = string.Format("You are about to delete {0}, do you want to continue?", location.Name);
                    if (UI.Common.UIHelper.ShowYesNoQuestion(View, msg, System.Windows.Forms.MessageBoxDefaultButton.Button2, "Delete Asset Location") == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Delete items from persistent store immediately once confirmed
                        AssetRegisterService.DeleteAssetLocation(location);

                        // Index taken before removal so the next selection can be worked out from
                        // where the deleted item sat.
                        int index = ItemsList.IndexOf(location);
                        ItemsList.RemoveAt(index);
                        // A result of -1 means the list is now empty, which leaves nothing
                        // selected.
                        index = UI.Common.UIHelper.SelectNextAvailableItem(index, ItemsList);
                        if (index > -1)
                        {
                            SelectedItem = ItemsList[index];
                        }
                        else
                        {
                            SelectedItem = null;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error deleting Asset Location"));
            }
        }

        protected override void AddCommandHandler(object sender, System.EventArgs e)
        {
            try
            {
                // Control disaplyed within a dialog presented by the calling view
                string newName = UI.Common.UIHelper.GetTextDialog(View, "Enter the new Asset Location name:", "New Asset Location", "<name goes here - cannot be blank>");

                // A cancelled, empty or whitespace-only name adds nothing and touches no store.
                if (!string.IsNullOrWhiteSpace(newName))
                {
                    Location newItem = new Location(newName);
                    // Saved before it joins the list, so a failed save leaves the list unchanged.
                    AssetRegisterService.SaveAssetLocation(newItem);
                    ItemsList.Add(newItem);
                    // Cannot set SelectedItem to new value as new value may be later in the list and not
                    // carrently displayed in the dropdown - let the navigation happen naturally
                    AddedItem = newItem;
                    OnPropertyChanged(ItemAddedPropertyName);
                }
            }
            catch (System.Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error creating new Asset Location"));
            }
        }
    }
}
