/*
 * Keeps an editable list of asset categories in step with the asset register service for a
 * named-object view. The constructor fills a BindingList from the service. The save, delete and
 * add handlers override the base view model's commands, and in each one any service call comes
 * before the list changes, so a thrown error leaves the list as it was. Every handler catches
 * exceptions and reports them through OnErrorOccurred instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IsmsExplorer.Application;
using IsmsExplorer.Application.AssetRegister;
using IsmsExplorer.Application.RiskRegister;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.UI.Common;
using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.UI.Views;

namespace IsmsExplorer.UI.Models
{
    public class AssetCategoriesViewModel : NamedObjectViewModel
    {
        /// <summary>
        /// BindingList raises a change event for each replace, remove and add made below, so a
        /// bound control can follow without a reload.
        /// </summary>
        private BindingList<AssetCategory> _itemsList;

        public BindingList<AssetCategory> ItemsList
        {
            get { return _itemsList; }
            set { _itemsList = value; }
        }

        public AssetCategoriesViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Loads every category from the service when the object is created; a null view from the
        /// parameterless constructor is stored as it is.
        /// </summary>
        public AssetCategoriesViewModel(INamedObjectView view)
        {
            View = view;
            ItemsList = new BindingList<AssetCategory>(AssetRegisterService.GetAllAssetCategories());
        }

        protected override void SaveCommandHandler(object sender, EventArgs e)
        {
            try
            {
                var item = this.SelectedItem as AssetCategory;
                if (item != null)
                {
                    // Validate runs before anything is written; if it throws, the catch below
                    // reports the error and nothing is saved or swapped.
                    Validate();
                    var newName = this.Name.Trim();
                    var newItem = new AssetCategory() { ID = item.ID, Name = newName };
                    // The service is called only when the trimmed name differs. For example,
                    // editing "Servers" to "Servers " trims back to "Servers", so no save happens,
                    // but a new object is still swapped into the list.
                    if (item.Name.CompareTo(newName) != 0)
                    {
                        AssetRegisterService.SaveAssetCategory(newItem);
                    }
                    // The new object takes the old one's place in the list.
                    this.ItemsList[this.ItemsList.IndexOf(item)] = newItem;
                    InEditMode = false;
                    // Selection and Name are taken from the new object, so the view shows the
                    // trimmed value.
                    this.SelectedItem = newItem;
                    this.Name = newItem.Name;
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error saving Asset Category"));
            }
        }

        protected override void DeleteCommandHandler(object sender, EventArgs e)
        {
            try
            {
                var item = this.SelectedItem as AssetCategory;
                if (item != null)
                {
                    var msg = string.Format("You are about to delete {0}, do you want to continue?", item.Name);
                    // Button2, the No answer, is the default, so pressing Enter declines the
                    // delete.
                    if (UIHelper.ShowYesNoQuestion(View, msg, MessageBoxDefaultButton.Button2, "Delete Asset Category") == DialogResult.Yes)
                    {
                        // The service delete comes first; if it throws, the list and selection
                        // stay unchanged.
                        AssetRegisterService.DeleteAssetCategory(item);
                        int newIndex = this.ItemsList.IndexOf(item);
                        this.ItemsList.RemoveAt(newIndex);
                        // The removed item's former index is passed on; a result of -1 clears the
                        // selection instead of indexing the list.
                        newIndex = UIHelper.SelectNextAvailableItem(newIndex, this.ItemsList);
                        if (newIndex > -1)
                        {
                            this.SelectedItem = this.ItemsList[newIndex];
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
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error deleting Asset Category"));
            }
        }

        protected override void AddCommandHandler(object sender, EventArgs e)
        {
            try
            {
                var name = UIHelper.GetTextDialog(View,
                    "Enter the new Asset Category name:",
                    "New Asset Category",
                    "<name goes here - cannot be blank>");
                // A null, empty or whitespace-only answer adds nothing.
                if (!string.IsNullOrWhiteSpace(name))
                {
                    var newItem = new AssetCategory(name);
                    // Saved before it joins the list, so a failed save leaves the list untouched.
                    AssetRegisterService.SaveAssetCategory(newItem);
                    this.ItemsList.Add(newItem);
                    // AddedItem plus the ItemAddedPropertyName notification tell listeners which
                    // object was just created.
                    this.AddedItem = newItem as INamedObject;
                    OnPropertyChanged(ItemAddedPropertyName);
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error creating new Asset Category"));
            }
        }
    }
}
