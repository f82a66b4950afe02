/*
 * Lists the asset owner roles by name beside an editable name box, driven by an
 * AssetOwnerRolesViewModel made for this view. The constructor creates the model and hooks its
 * change and error events, and loading binds the list and box to it, then selects the first role.
 */
using System;

using System.Windows.Forms;

using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models;

namespace IsmsExplorer.UI.Views
{
  public class AssetOwnerRolesView : NamedObjectView
  {
    public AssetOwnerRolesView(string title)
      :base(title)
    {
      ViewModel = new AssetOwnerRolesViewModel(this);
      ViewModel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ViewModel_PropertyChanged);
      ViewModel.ErrorOccurred += new EventHandler<ErrorInfoEventArgs>(ViewModel_ErrorOccurred);
    }
    protected override void OnNamedObjectViewLoad()
    {
      base.OnNamedObjectViewLoad();
      listBox1.DisplayMember = "Name";
      listBox1.DataSource = ((AssetOwnerRolesViewModel)ViewModel).ItemsList;
      // With no ValueMember set, SelectedValue is the role object itself, and OnPropertyChanged
      // writes each new selection to the model at once rather than on validation.
      listBox1.DataBindings.Add("SelectedValue", ViewModel, NamedObjectViewModel.SelectedItemPropertyName, false, DataSourceUpdateMode.OnPropertyChanged);
      txtName.DataBindings.Add("Text", ViewModel, NamedObjectViewModel.NamePropertyName, false, DataSourceUpdateMode.OnPropertyChanged);

      if (listBox1.Items.Count > 0)
      {
        listBox1.SelectedIndex = 0;
      }
      UpdateCommands();
    }
  }
}
