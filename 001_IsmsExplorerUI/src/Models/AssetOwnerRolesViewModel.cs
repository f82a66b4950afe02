/*
 * Keeps an editable list of asset owner roles and turns the base class's add, save and delete
 * commands into calls on AssetRegisterService. All roles are loaded once, in the constructor, into
 * ItemsList. Each command calls the service first and changes the list second, so a service call
 * that throws leaves the list as it was. Selection, the edited name and edit mode come from the
 * base class. Errors are not thrown back to the caller but raised through OnErrorOccurred, with a
 * caption for each command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IsmsExplorer.Application.AssetRegister;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Views;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model;
using IsmsExplorer.Infrastructure.DomainBase;
using System.ComponentModel;

namespace IsmsExplorer.UI.Models
{
    public class AssetOwnerRolesViewModel: NamedObjectViewModel
    {
        #region Public Properties
        private BindingList<Role> _itemsList;
        /// <summary>
        /// Bound list of roles; the handlers below replace, remove and add entries in it, so a
        /// control bound to it sees each change.
        /// </summary>
        public BindingList<Role> ItemsList
        {
            get { return _itemsList; }
            set { _itemsList = value; }
        }
        #endregion Public Properties

        #region Constructor
        /// <summary>
        /// Builds the model with no view, so the dialogs in the add and delete handlers are then
        /// given a null View.
        /// </summary>
        public AssetOwnerRolesViewModel() : this(null) { }
        public AssetOwnerRolesViewModel(INamedObjectView view)
        {
            this.View = view;

            ItemsList = new BindingList<Role>(AssetRegisterService.GetAllAssetOwnerRoles());
        }
        #endregion Constructor

        protected override void SaveCommandHandler(object sender, EventArgs e)
        {
            try
            {
                Role r = this.SelectedItem as Role;
                if (r != null)
                {
                    // If Validate throws, the catch block reports it and nothing below runs.
                    Validate();
                    string newName = Name.Trim();

                    Role roleToSave = new Role { ID = r.ID, Name = newName };

                    // The service is called only when the trimmed name differs; renaming "Owner"
                    // to " Owner " trims to the same text and skips the save, yet still swaps in a
                    // new Role instance and leaves edit mode.
                    if (r.Name.CompareTo(newName) != 0)
                    {
                        AssetRegisterService.SaveAssetOwnerRole(roleToSave);
                    }

                    //Replace the original item in the list with the saved one.
                    ItemsList[ItemsList.IndexOf(r)] = roleToSave;

                    InEditMode = false;

                    this.SelectedItem = roleToSave;
                    this.Name = roleToSave.Name;
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error saving Asset Owner Role"));
            }
        }

        protected override void DeleteCommandHandler(object sender, EventArgs e)
        {
            try
            {
                Role r = this.SelectedItem as Role;
                if (r != null)
                {
                    string msg = string.Format("You are about to delete {0}, do you want to continue?", r.Name);
                    // Button2 (No) is the default, so pressing Enter cancels the delete.
                    if (UIHelper.ShowYesNoQuestion(View, msg, MessageBoxDefaultButton.Button2, "Delete Asset Owner Role") == DialogResult.Yes)
                    {
                        // The role is deleted through the service before it leaves the list, so a
                        // failed delete keeps it listed and selected.
                        AssetRegisterService.DeleteAssetOwnerRole(r);
                        int idx = ItemsList.IndexOf(r);
                        ItemsList.RemoveAt(idx);

                        //Select another available item in the list not the one just deleted
                        idx = UIHelper.SelectNextAvailableItem(idx, ItemsList);
                        // An index of -1 means no item is left to select, so the selection is
                        // cleared.
                        if (idx > -1)
                        {
                            this.SelectedItem = ItemsList[idx];
                        }
                        else
                        {
                            this.SelectedItem = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error deleting Asset Owner Role"));
            }
        }

        protected override void AddCommandHandler(object sender, EventArgs e)
        {
            try
            {
                string newName = UIHelper.GetTextDialog(View, "Enter the new Asset Owner Role name:", "New Asset Owner Role", "<name goes here - cannot be blank>");
                // Null, empty or whitespace-only text adds nothing.
                if (!string.IsNullOrWhiteSpace(newName))
                {
                    Role r = new Role(newName);

                    // Saved before it is listed, so a failing save adds no row; AddedItem is set
                    // before the notification so that listeners can read it.
                    AssetRegisterService.SaveAssetOwnerRole(r);

                    ItemsList.Add(r);

                    AddedItem = r;
                    OnPropertyChanged(ItemAddedPropertyName);
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error creating new Asset Owner Role"));
            }
        }
    }
}
