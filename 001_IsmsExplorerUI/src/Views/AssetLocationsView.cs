/*
 * Lists asset locations in a list box and edits the selected one's name through an
 * AssetLocationsViewModel created in the constructor. On load it binds the list to the model's
 * ItemsList and two-way binds selection and name to the model. It then selects the first entry if
 * there is one and refreshes the command buttons.
 */
using System;

using System.Windows.Forms;

using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models;
using IsmsExplorer.UI.Properties;

namespace IsmsExplorer.UI.Views
{
  public class AssetLocationsView : NamedObjectView
  {
    public AssetLocationsView(string title)
      :base(title)
    {
      ViewModel = new AssetLocationsViewModel(this);
      ViewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ViewModel_PropertyChanged);
      ViewModel.ErrorOccurred += new EventHandler<ErrorInfoEventArgs>(ViewModel_ErrorOccurred);
    }
    protected override void OnNamedObjectViewLoad()
    {
      base.OnNamedObjectViewLoad();
      listBox1.DisplayMember = "Name";
      // DataSource is assigned before the SelectedValue binding is added, so that binding has
      // items to select from.
      listBox1.DataSource = ((AssetLocationsViewModel)ViewModel).ItemsList;
      listBox1.DataBindings.Add("SelectedValue", ViewModel, NamedObjectViewModel.SelectedItemPropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
      txtName.DataBindings.Add("Text", ViewModel, NamedObjectViewModel.NamePropertyName, false, DataSourceUpdateMode.OnPropertyChanged);

      if (listBox1.Items.Count > 0)
      {
        // Because of the SelectedValue binding, choosing index 0 writes the first item into
        // SelectedItem, which enables Edit and Delete.
        listBox1.SelectedIndex = 0;
      }
      UpdateCommands();

    }
  }
}
