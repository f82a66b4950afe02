using System;
using System.Windows.Forms;
using System.ComponentModel;

using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.UI.Common;

using IsmsExplorer.Application;
using IsmsExplorer.Application.AssetRegister;
using IsmsExplorer.Model.Projects;

namespace IsmsExplorer.UI.Models
{
	/// <summary>
	/// Edits one asset at a time through separate fields (Name, SelectedCategory, SelectedLocation,
	/// SelectedRole, ValueCIA) copied from SelectedAsset. The listed asset is only replaced on
	/// Save, and IsDirty decides which commands are enabled.
	/// </summary>
	public class AssetViewModel : ViewModelBase<IView>
	{
		public const string SelectedAssetPropertyName = "SelectedAsset";
		public const string IsDirtyPropertyName = "IsDirty";

		// private data
		private bool _isDirty;
		private BindingList<Asset> _assetList;
		private BindingSource _assetSource;
		private BindingSource _assetCategoriesSource;
		private BindingSource _assetLocationSource;
		private BindingSource _assetOwnerRoleSource;
		private string _name;
		private BindingList<AssetCategory> _assetCategories;
		private BindingList<Location> _assetLocations;
		private BindingList<Role> _assetOwnerRoles;
		private Asset _selectedAsset;
		private Project _project;
		private AssetCategory _selectedCategory;
		private Location _selectedLocation;
		private Role _selectedRole;
		private string _valueCIA;
		private EventHandlerDelegateCommand _refreshCommand;
		private EventHandlerDelegateCommand _saveCommand;
		private EventHandlerDelegateCommand _cancelChangesCommand;
		private EventHandlerDelegateCommand _addCommand;
		private EventHandlerDelegateCommand _deleteCommand;

		// public event

		/// <summary>
		/// Notifies about changes of the SelectedAsset property.
		/// </summary>
		public event EventHandler SelectedAssetChanged;

		// public properties

		/// <summary>
		/// Specifies whether current asset record is modified and can be saved
		/// </summary>
		public bool IsDirty
		{
			get
			{
				return _isDirty;
			}
			set
			{
				_isDirty = value;
				// Command state must follow every change of IsDirty: Save and Cancel are enabled
				// while dirty, and Add and Delete while clean.
				this.UpdateCommands();
				OnPropertyChanged(IsDirtyPropertyName);
			}
		}

		/// <summary>
		/// Assets List
		/// </summary>
		public BindingList<Asset> AssetList
		{
			get
			{
				return _assetList;
			}
			set
			{
				_assetList = value;
			}
		}

		/// <summary>
		/// Binding source for collection of assets
		/// </summary>
		public BindingSource AssetSource
		{
			get
			{
				return _assetSource;
			}
			set
			{
				_assetSource = value;
			}
		}

		/// <summary>
		/// Binding source for collection of asset categories
		/// </summary>
		public BindingSource AssetCategoriesSource
		{
			get
			{
				return _assetCategoriesSource;
			}
			set
			{
				_assetCategoriesSource = value;
			}
		}

		/// <summary>
		/// Binding source for collection of asset locations
		/// </summary>
		public BindingSource AssetLocationsSource
		{
			get
			{
				return _assetLocationSource;
			}
			set
			{
				_assetLocationSource = value;
			}
		}

		/// <summary>
		/// Binding source fo asset roles
		/// </summary>
		public BindingSource AssetOwnerRolesSource
		{
			get
			{
				return _assetOwnerRoleSource;
			}
			set
			{
				_assetOwnerRoleSource = value;
			}
		}

		/// <summary>
		/// Asset categories - used for binding
		/// </summary>
		public BindingList<AssetCategory> AssetCategories
		{
			get
			{
				return _assetCategories;
			}
			set
			{
				_assetCategories = value;
			}
		}

		/// <summary>
		/// Asset locations - used for binding
		/// </summary>
		public BindingList<Location> AssetLocations
		{
			get
			{
				return _assetLocations;
			}
			set
			{
				_assetLocations = value;
			}
		}

		/// <summary>
		/// Asset owner Roles - used for binding
		/// </summary>
		public BindingList<Role> AssetOwnerRoles
		{
			get
			{
				return _assetOwnerRoles;
			}
			set
			{
				_assetOwnerRoles = value;
			}
		}

		/// <summary>
		/// Get or sets selected asset for ViewModel
		/// </summary>
		public object SelectedAsset
		{
			get
			{
				return _selectedAsset;
			}
			set
			{
				// Anything that is not an Asset becomes null, which UpdateFields treats as no
				// selection and fills with defaults.
				_selectedAsset = value as Asset;

				// Copying the selected asset into the fields must not mark the model dirty, or
				// merely selecting a row would enable Save.
				bool markDirty = false;
				this.UpdateFields(markDirty);
				this.UpdateCommands();
				OnPropertyChanged(SelectedAssetPropertyName);
				OnSelectedAssetChanged();
			}
		}

		/// <summary>
		/// Project
		/// </summary>
		public Project Project
		{
			get
			{
				return _project;
			}
			set
			{
				_project = value;
			}
		}

		/// <summary>
		/// Gets or sets Name (Name of Asset)
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
				this.OnFieldChanged();
			}
		}

		/// <summary>
		/// Gets or sets selected category
		/// </summary>
		public object SelectedCategory
		{
			get
			{
				return _selectedCategory;
			}
			set
			{
				_selectedCategory = value as AssetCategory;
				this.OnFieldChanged();
			}
		}

		/// <summary>
		/// Gets or sets value C-I-A
		/// </summary>
		public string ValueCIA
		{
			get
			{
				return _valueCIA;
			}
			set
			{
				_valueCIA = value;
				this.OnFieldChanged();
			}
		}

		/// <summary>
		/// Gets or sets selected Role
		/// </summary>
		public object SelectedRole
		{
			get
			{
				return _selectedRole;
			}
			set
			{
				_selectedRole = value as Role;
				this.OnFieldChanged();
			}
		}

		/// <summary>
		/// Gets or sets selected Location
		/// </summary>
		public object SelectedLocation
		{
			get
			{
				return _selectedLocation;
			}
			set
			{
				_selectedLocation = value as Location;
				this.OnFieldChanged();
			}
		}

		/// <summary>
		/// Returns the Refresh command
		/// </summary>
		public EventHandlerDelegateCommand RefreshCommand
		{
			get
			{
				return _refreshCommand;
			}
		}

		/// <summary>
		/// Returns the Save command
		/// </summary>
		public EventHandlerDelegateCommand SaveCommand
		{
			get
			{
				return _saveCommand;
			}
		}

		/// <summary>
		/// Returns the Cancel Changes command
		/// </summary>
		public EventHandlerDelegateCommand CancelChangesCommand
		{
			get
			{
				return _cancelChangesCommand;
			}
		}

		/// <summary>
		/// Returns the Add command
		/// </summary>
		public EventHandlerDelegateCommand AddCommand
		{
			get
			{
				return _addCommand;
			}
		}

		/// <summary>
		/// Returns the Delete command
		/// </summary>
		public EventHandlerDelegateCommand DeleteCommand
		{
			get
			{
				return _deleteCommand;
			}
		}

		// constructor(s)
		public AssetViewModel()
			: this(null)
		{
		}

		/// <summary>
		/// While false, field setters leave IsDirty alone. Only UpdateFields lowers it, and it
		/// always restores the previous value.
		/// </summary>
		private bool _markDirty = true;

		public AssetViewModel(IView view)
			: base()
		{
			View = view;

			// Get Project
			_project = UserSession.CurrentProject;
			// Assets are loaded for this project and Validate rejects assets without one, so the
			// model cannot work without it.
			if (_project == null)
			{
				throw new InvalidOperationException("No Project specified");
			}

			// Create the asset source
			_assetSource = new BindingSource();
			// Specify new object can be added to the bound object
			_assetSource.AllowNew = true;

			// Create the category source
			_assetCategoriesSource = new BindingSource();

			// Create the locations source
			_assetLocationSource = new BindingSource();

			// Create the owner roles source
			_assetOwnerRoleSource = new BindingSource();

			// Get the Asset & Subobject information to update data sources - Categories/Locations etc
			this.GetAssetAndSubobjectInformation();

			// Initialise commands
			_refreshCommand = new EventHandlerDelegateCommand(RefreshCommandHandler, false);
			// Commands start disabled until UpdateCommands runs. UpdateCommands reads these
			// fields, so IsDirty and SelectedAsset must not be set before this point.
			_saveCommand = new EventHandlerDelegateCommand(SaveCommandHandler, false);
			_cancelChangesCommand = new EventHandlerDelegateCommand(CancelChangesCommandHandler, false);
			_addCommand = new EventHandlerDelegateCommand(AddCommandHandler, false);
			_deleteCommand = new EventHandlerDelegateCommand(DeleteCommandHandler, false);

			this.UpdateCommands();
		}

		#region Event raising methods

		protected virtual void OnSelectedAssetChanged()
		{
			if (SelectedAssetChanged != null)
			{
				SelectedAssetChanged(this, EventArgs.Empty);
			}
		}

		#endregion

		/// <summary>
		/// Gets the required asset and sub object information from the database
		/// </summary>
		private void GetAssetAndSubobjectInformation()
		{
			// Load categories, locations, roles, assets
			_assetCategories = new BindingList<AssetCategory>(AssetRegisterService.GetAllAssetCategories());
			_assetLocations = new BindingList<Location>(AssetRegisterService.GetAllAssetLocations());
			_assetOwnerRoles = new BindingList<Role>(AssetRegisterService.GetAllAssetOwnerRoles());
			// New list objects are built on every call, and the sources below are rebound to them
			// so bound controls show the reloaded data.
			_assetList = new BindingList<Asset>(AssetRegisterService.GetAllAssetsForProject(this.Project));
			// specify the list can be modified
			_assetList.AllowNew = true;
			_assetList.AllowRemove = true;

			// Reset data sources to load the properties
			_assetSource.DataSource = _assetList;
			_assetCategoriesSource.DataSource = _assetCategories;
			_assetLocationSource.DataSource = _assetLocations;
			_assetOwnerRoleSource.DataSource = _assetOwnerRoles;
		}

		/// <summary>
		/// Updates the various fields with the ones taken from SelectedAsset Object
		/// </summary>
		private void UpdateFields(bool markDirty)
		{
			// The flag is restored in finally, so an exception while copying cannot leave dirty
			// tracking switched off.
			var markDirtyPrevious = _markDirty;
			try
			{
				this._markDirty = markDirty;

				var selectedAsset = this.SelectedAsset as Asset;
				if (selectedAsset != null)
				{
					this.Name = selectedAsset.Name;
					this.SelectedCategory = selectedAsset.Category;
					this.SelectedLocation = selectedAsset.Location;
					this.SelectedRole = selectedAsset.Owner;
					this.ValueCIA = selectedAsset.ValueCIA.ToString();
				}
				else
				{
					this.Name = string.Empty;
					// With no selection, each list defaults to its first entry, or to null when
					// empty. ValueCIA "0" and any null here are rejected by Validate until the
					// user changes them.
					this.SelectedCategory = _assetCategories.Count > 0 ? this.AssetCategories[0] : null;
					this.SelectedLocation = _assetLocations.Count > 0 ? this.AssetLocations[0] : null;
					this.SelectedRole = _assetOwnerRoles.Count > 0 ? this.AssetOwnerRoles[0] : null;
					this.ValueCIA = "0";
				}
			}
			finally
			{
				this._markDirty = markDirtyPrevious;
			}
		}

		/// <summary>
		/// Marks the model as dirty
		/// </summary>
		private void OnFieldChanged()
		{
			// Every field setter comes through here; changes are ignored while UpdateFields is
			// copying values.
			if (this._markDirty)
			{
				this.IsDirty = true;
				this.UpdateCommands();
			}
		}

		/// <summary>
		/// Updates the various commands depending on the state
		/// </summary>
		private void UpdateCommands()
		{
			// Refresh is always available, and Delete also needs a selected asset.
			this._refreshCommand.IsEnabled = true;
			this._saveCommand.IsEnabled = this.IsDirty;
			this._deleteCommand.IsEnabled = this.SelectedAsset != null && !this.IsDirty;
			this._addCommand.IsEnabled = !this.IsDirty;
			this._cancelChangesCommand.IsEnabled = this.IsDirty;
		}

		#region Command Handlers

		/// <summary>
		/// Event handler called when Refresh command is executed
		/// </summary>
		private void RefreshCommandHandler(object sender, EventArgs e)
		{
			try
			{
				// Clear the existing assets
				SelectedAsset = null;
				// These setters run with dirty tracking on and can set IsDirty, which is cleared
				// again at the end of the refresh.
				SelectedCategory = null;
				SelectedLocation = null;
				SelectedRole = null;
				Name = null;
				ValueCIA = "0";
				bool markDirty = false;
				this.UpdateFields(markDirty);

				AssetList.Clear();
				AssetSource.Clear();
				AssetCategories.Clear();
				AssetLocations.Clear();
				AssetOwnerRoles.Clear();

				// Refresh SQL Data
				GetAssetAndSubobjectInformation();

				// After reloading, the first asset is selected, or none when the project has no
				// assets.
				if (AssetList.Count > 0)
				{
					SelectedAsset = this.AssetList[0];
				}
				else
				{
					SelectedAsset = null;
				}

				this.IsDirty = false;
			}
			catch (Exception ex)
			{
				this.OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error refreshing Asset information"));
			}
		}

		/// <summary>
		/// Event handler called when Save command is executed
		/// </summary>
		private void SaveCommandHandler(object sender, EventArgs e)
		{
			try
			{
				// Get the modified object
				Asset modifiedAsset = GetModifiedAsset();

				// Validate the modified object
				Validate(modifiedAsset);

				// Save the data
				AssetRegisterService.SaveAsset(modifiedAsset);

				// Remove the original asset (if there was one selected)
				var assetToRemove = this.SelectedAsset as Asset;
				// A new asset has no selected original, so nothing is removed.
				if (assetToRemove != null)
				{
					// Removing the selected object will cause its selection to be cleared so store the item to 
					// remove then remove it once its been deselected
					this.AssetSource.Remove(assetToRemove);
					this.SelectedAsset = null;
				}

				// Now add the modified item to the bound lists
				this.AssetSource.Add(modifiedAsset);
				// Selecting the saved asset reloads the fields without marking dirty; clearing
				// IsDirty then re-enables Add and Delete.
				this.SelectedAsset = modifiedAsset;

				this.IsDirty = false;
			}
			catch (Exception ex)
			{
				this.OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error saving Asset"));
			}
		}

		/// <summary>
		/// Ensures the object to be saved has valid date
		/// </summary>
		private void Validate(Asset a)
		{
			// Saving requires a project with a positive ID, a category, location and owner, a CIA
			// value above 0 and a non-empty name. The name is trimmed first, so "   " is rejected.
			if (a.Project == null || a.Project.ID <= 0)
			{
				throw new ArgumentException("Project not specified");
			}
			if (a.Category == null)
			{
				throw new ArgumentException("Category not specified");
			}
			if (a.Location == null)
			{
				throw new ArgumentException("Location not specified");
			}
			if (a.Owner == null)
			{
				throw new ArgumentException("Owner not specified");
			}
			if ((a.ValueCIA <= 0))
			{
				throw new ArgumentException("Invalid Value C-I-A");
			}
			if (string.IsNullOrEmpty(a.Name))
			{
				throw new ArgumentException("Name cannot be empty");
			}
		}

		/// <summary>
		/// Gets an asset which contains the new/modified data
		/// </summary>
		private Asset GetModifiedAsset()
		{
			var selectedAsset = this.SelectedAsset as Asset;
			int iCIAValue = 0;
			// Text that is not an integer becomes 0 and is then rejected by Validate; for example
			// "", "abc" and "3.5" all give 0.
			if (!int.TryParse(this.ValueCIA, out iCIAValue))
			{
				// Default to a ZERO value
				iCIAValue = 0;
			}

			// Construct a new asset with the data from the currently selected asset and the updated fields
			Asset modifiedAsset = new Asset()
			{
				ID = selectedAsset != null ? selectedAsset.ID : 0,
				Category = this.SelectedCategory as AssetCategory,
				Location = this.SelectedLocation as Location,
				Name = string.IsNullOrEmpty(this.Name) ? "" : this.Name.Trim(),
				Owner = this.SelectedRole as Role,
				Project = this.Project,
				ValueCIA = iCIAValue
			};

			return modifiedAsset;
		}

		/// <summary>
		/// Event handler called when Add command is executed
		/// </summary>
		private void AddCommandHandler(object sender, EventArgs e)
		{
			try
			{
				// Clearing the selection loads defaults without marking dirty. IsDirty is then
				// forced on so Save and Cancel are available before any edit, and Add and Delete
				// are disabled.
				this.SelectedAsset = null;

				bool markDirty = false;
				this.UpdateFields(markDirty);

				this.IsDirty = true;
				this.UpdateCommands();
			}
			catch (Exception ex)
			{
				this.OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error adding new Asset"));
			}
		}

		/// <summary>
		/// Event handler called when Delete command is executed
		/// </summary>
		private void DeleteCommandHandler(object sender, EventArgs e)
		{
			try
			{
				var selectedAsset = this.SelectedAsset as Asset;
				if (selectedAsset != null)
				{
					string message = string.Format("You are about to delete Asset '{0}', do you want to continue?", selectedAsset.Name);
					// No is the default button, so pressing Enter does not delete.
					if (UIHelper.ShowYesNoQuestion(this.View, message, MessageBoxDefaultButton.Button2, "Delete Asset") == DialogResult.Yes)
					{
						// Delete the Asset
						AssetRegisterService.DeleteAsset(selectedAsset);

						// The asset is removed from the list only after the service delete
						// succeeds; if that throws, the list keeps it.
						int index = this.AssetList.IndexOf(selectedAsset);
						this.AssetList.RemoveAt(index);

						// Update selected index
						index = UIHelper.SelectNextAvailableItem(index, this.AssetList);
						// A negative index leaves nothing selected.
						if (index > -1)
						{
							SelectedAsset = this.AssetList[index];
						}
						else
						{
							SelectedAsset = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error deleting Asset"));
			}
		}

		/// <summary>
		/// Event handler called when Cancel Changes command is executed
		/// </summary>
		private void CancelChangesCommandHandler(object sender, EventArgs e)
		{
			// If we had a selected object use that, otherwise clear things out
			Asset selected = this.SelectedAsset as Asset;

			// Re-selecting reloads the fields from the asset and discards the edits. After Add
			// nothing is selected, so the first listed asset is used, or defaults when the list is
			// empty.
			if (selected == null && this.AssetSource.Count > 0)
			{
				// No previously selected element, but the source contains items so select one of those
				selected = this.AssetSource[0] as Asset;
			}

			this.SelectedAsset = selected;
			this.UpdateCommands();
			this.IsDirty = false;
		}

		#endregion
	}
}
