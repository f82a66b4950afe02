/*
 * Holds the edit state of a named item shown in a list: its name, the selected and added items,
 * edit mode and the unsaved-changes flag. Each state setter calls UpdateCommands before raising
 * PropertyChanged, so a handler of that event reads command flags that are already current. The
 * Edit handler turns edit mode on and the Cancel handler turns edit mode and the dirty flag off.
 * The Save, Add and Delete handlers are empty virtual hooks. Changing Name while in edit mode also
 * marks the object dirty.
 */
using System;

using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Views;

namespace IsmsExplorer.UI.Models
{
  public class NamedObjectViewModel: ViewModelBase<INamedObjectView>
  {
    /// <summary>
    /// These strings are passed to OnPropertyChanged, and views bind to them, so they must match
    /// the property names exactly or bindings stop updating.
    /// </summary>
    public const string NamePropertyName = "Name";
    public const string IsDirtyPropertyName = "IsDirty";
    public const string SelectedItemPropertyName = "SelectedItem";
    public const string InEditModePropertyName = "InEditMode";
    public const string ItemAddedPropertyName = "ItemAdded";


    #region Members
    private bool _editMode;
    private string _name;
    private object _selectedItem,_addedItem;
    private bool _isDirty;
    #endregion
    #region Properties

    public bool InEditMode
    {
      get { return _editMode; }
      // The setter is protected, so only this class and its subclasses switch edit mode, and every
      // switch recomputes the command flags.
      protected set
      {

        _editMode = value;
        UpdateCommands();
        OnPropertyChanged(InEditModePropertyName);
      }
    }

    public bool IsDirty
    {
      get
      {
        return _isDirty;
      }
      set
      {
        _isDirty = value;
        UpdateCommands();
        OnPropertyChanged(IsDirtyPropertyName);
      }
    }
    public object SelectedItem
    {
      get
      {
        return _selectedItem;
      }
      set
      {
        _selectedItem = value;
        UpdateCommands();
        OnPropertyChanged(SelectedItemPropertyName);
      }
    }

    public object AddedItem
    {
      get
      {
        return _addedItem;
      }
      // Unlike the other setters, this one raises no change notification and leaves command flags
      // untouched.
      protected set
      {
        _addedItem = value;
      }
    }
    public string Name
    {
      get
      {
        return _name;
      }
      // Commands are refreshed before IsDirty is set, and IsDirty refreshes them again. For
      // example, typing into the name in edit mode with an item selected sets IsDirty, which
      // enables Save as soon as the name is non-empty.
      set
      {
        _name = value;
        UpdateCommands();
        if (InEditMode)
        {
          IsDirty = true;
        }

        OnPropertyChanged(NamePropertyName);
      }
    }


    #endregion
    #region Command Properties
    public EventHandlerDelegateCommand EditCommand
    {
      get
      {
        return _editCommand;
      }
    }
    public EventHandlerDelegateCommand SaveCommand
    {
      get
      {
        return _saveCommand;
      }
    }
    public EventHandlerDelegateCommand AddCommand
    {
      get
      {
        return _addCommand;
      }
    }
    public EventHandlerDelegateCommand DeleteCommand
    {
      get
      {
        return _deleteCommand;
      }
    }
    public EventHandlerDelegateCommand CancelChangesCommand
    {
      get
      {
        return _cancelChangesCommand;
      }
    }
    #endregion
    #region Members
    /// <summary>
    /// Every command is created disabled and gets its enabled state only from UpdateCommands.
    /// </summary>
    private EventHandlerDelegateCommand _editCommand, _saveCommand, _addCommand, _deleteCommand, _cancelChangesCommand;
    #endregion
    #region Constructor
    public NamedObjectViewModel()
      : this(null)
    { }
    /// <summary>
    /// A null view is accepted, which is what the parameterless constructor passes.
    /// </summary>
    public NamedObjectViewModel(INamedObjectView view)
    {
      View = view;
      _editCommand = new EventHandlerDelegateCommand(EditCommandHandler, false);
      _saveCommand = new EventHandlerDelegateCommand(SaveCommandHandler, false);
      _addCommand = new EventHandlerDelegateCommand(AddCommandHandler, false);
      _deleteCommand = new EventHandlerDelegateCommand(DeleteCommandHandler, false);
      _cancelChangesCommand = new EventHandlerDelegateCommand(CancelChangesCommandHandler, false);

    }
    #endregion
    #region Operations
    /// <summary>
    /// Throws ArgumentException on a null or empty Name, so callers must catch it to report the
    /// error.
    /// </summary>
    public virtual void Validate()
    {
      if (string.IsNullOrEmpty(Name))
      {
        throw new ArgumentException("Name field cannot be empty");
      }

    }
    /// <summary>
    /// For example, not editing with an item selected enables Edit, Delete and Add and disables
    /// Save and Cancel. Editing a dirty, non-empty name enables Save and Cancel only.
    /// </summary>
    public virtual void UpdateCommands()
    {
      _editCommand.IsEnabled = !InEditMode && SelectedItem != null;
      _saveCommand.IsEnabled = SelectedItem != null && IsDirty && !string.IsNullOrEmpty(Name) && InEditMode;
      _deleteCommand.IsEnabled = SelectedItem != null && !InEditMode;
      _addCommand.IsEnabled = !InEditMode;
      _cancelChangesCommand.IsEnabled = InEditMode;

    }
    #endregion
    #region Command Handlers

    protected virtual void EditCommandHandler(object sender, EventArgs e)
    {
      InEditMode = true;
    }
    protected virtual void SaveCommandHandler(object sender, EventArgs e)
    {
    }
    protected virtual void AddCommandHandler(object sender, EventArgs e)
    {
      
    }
    protected virtual void DeleteCommandHandler(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Clears both flags but does not restore the name typed during the edit.
    /// </summary>
    protected virtual void CancelChangesCommandHandler(object sender, EventArgs e)
    {
      InEditMode = false;
      IsDirty = false;
    }
    #endregion

  }
}
