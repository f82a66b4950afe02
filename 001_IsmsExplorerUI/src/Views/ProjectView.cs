/*
 * A dialog that creates or edits a project through a ProjectViewModel built in its constructor. On
 * load it sets the title and button text by whether the project is new, two-way binds the name and
 * start date to the model, and clears the dirty flag. Model PropertyChanged events update the
 * unsaved marker, the button states and the document labels. Each button click first checks its
 * command's CanExecute. It then runs the command or, for the scope and SoA buttons, opens a
 * document picker and assigns the chosen link to the model. Model errors are shown as a message
 * box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using IsmsExplorer.Model.Documents;
using IsmsExplorer.Model.Projects;

using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models;

namespace IsmsExplorer.UI.Views
{
  public partial class ProjectView :Telerik.WinControls.UI.RadForm, IView
  {
    /// <summary>
    /// The {0} slot takes the document name; a missing document fills it with an empty string,
    /// leaving only the heading.
    /// </summary>
    private const string LABEL_SOA = "<html>Statement of Applicability Document:   <color=0,0,255><b>{0}</b></html>";
    private const string LABEL_SCOPE = "<html>Scope Document:   <color=0,0,255><b>{0}</b></html>";
    public ProjectViewModel ViewModel { get; set; }
    /// <summary>
    /// Holds the plain title; UpdateTitle derives the form's Text from it.
    /// </summary>
    private string _title="";
    public string Title
    {
      get
      {
        return _title;
      }
      set
      {
        _title = value;
      }
    }


    public ProjectView()
    {

      InitializeComponent();
      this.Visible = false;
      StartPosition = FormStartPosition.CenterParent;
      // The start date is set to now before the model and bindings exist, replacing the value
      // given in InitializeComponent.
      dtProjectStartDate.Value = DateTime.Now;
      ViewModel = new ProjectViewModel(this);
      ViewModel.ErrorOccurred += new EventHandler<ErrorInfoEventArgs>(ViewModel_ErrorOccurred);
      ViewModel.PropertyChanged += new PropertyChangedEventHandler(ViewModel_PropertyChanged);
    }

    private void ProjectView_Load(object sender, EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        // Title must be set before the UpdateTitle call below, which copies it into the form
        // caption.
        Title = ViewModel.IsNewProject ? "New ISMS Creation" : "Edit ISMS";
        btnOK.Text = ViewModel.IsNewProject ? "Create" : "Save";
        // The bound model members are named by string, so "ProjectName" and "ProjectStartDate"
        // must match the model's property names.
        txtProjectName.DataBindings.Add("Text", ViewModel, "ProjectName", false, DataSourceUpdateMode.OnPropertyChanged);
        txtProjectName.NullText = "<Enter new ISMS name here>";
        dtProjectStartDate.DataBindings.Add("Value", ViewModel, "ProjectStartDate", false, DataSourceUpdateMode.OnPropertyChanged);
        // Resetting IsDirty after binding makes the form open without the unsaved marker.
        ViewModel.IsDirty = false;
        UpdateCommands();
        UpdateTitle();
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }

    private void ViewModel_ErrorOccurred(object sender, ErrorInfoEventArgs e)
    {
      UIHelper.ShowErrorMessage(this, e.Message, e.Caption);
    }

    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Property names are matched by string, and any other name is ignored.
      switch (e.PropertyName)
      {
        case "IsDirty":
          OnIsDirtyChanged();
          break;
        case "ScopeDocument":
          string scopeDocName = ViewModel.ScopeDocument != null ? ViewModel.ScopeDocument.DocumentName : "";
          lblScopeDoc.Text = string.Format(LABEL_SCOPE, scopeDocName);
          break;
        case "SoaDocument":
          string soaDocName = ViewModel.SoaDocument != null ? ViewModel.SoaDocument.DocumentName : "";
          lblSoaDoc.Text = string.Format(LABEL_SOA, soaDocName);
          break;
      }
    }
    private void OnIsDirtyChanged()
    {
      UpdateTitle();
      UpdateCommands();
    }

    private void UpdateTitle()
    {
      // For example, a Title of "Edit ISMS" with unsaved changes shows "Edit ISMS*".
      Text = ViewModel.IsDirty ? Title + "*" : Title;
    }

    /// <summary>
    /// Copies each command's IsEnabled onto its button. It runs at load and on each IsDirty change,
    /// so a command state change that is not accompanied by an IsDirty change is not reflected
    /// until the next one.
    /// </summary>
    protected void UpdateCommands()
    {
      btnCancel.Enabled = ViewModel.CancelCommand.IsEnabled;
      btnOK.Enabled = ViewModel.CreateSaveCommand.IsEnabled;
      btnScope.Enabled = ViewModel.ChangeScopeCommand.IsEnabled;
      btnSoA.Enabled = ViewModel.ChangeSoaCommand.IsEnabled;
      
      btnViewScope.Enabled = ViewModel.ViewScopeCommand.IsEnabled;
      btnViewSoA.Enabled = ViewModel.ViewSoaCommand.IsEnabled;
    }
    private void txtProjectName_TextChanged(object sender, EventArgs e)
    {
    }

    private void dtProjectStartDate_ValueChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// If the picker is cancelled, the current scope document is kept. The label changes only
    /// through the model's ScopeDocument notification.
    /// </summary>
    private void btnScope_Click(object sender, EventArgs e)
    {
      if (ViewModel.ChangeScopeCommand.CanExecute(this))
      {
        try
        {
          this.Cursor = Cursors.WaitCursor;
          IsmsDocumentLink doc = GetIsmsDocument();
          if (doc != null)
          {
            ViewModel.ScopeDocument = doc;
          }
        }
        finally
        {
          this.Cursor = Cursors.Default;
        }
      }
    }
    private void btnSoA_Click(object sender, EventArgs e)
    {
      if (ViewModel.ChangeSoaCommand.CanExecute(this))
      {
        try
        {
          this.Cursor = Cursors.WaitCursor;
          IsmsDocumentLink doc = GetIsmsDocument();
          if (doc != null)
          {
            ViewModel.SoaDocument = doc;
          }
        }
        finally
        {
          this.Cursor = Cursors.Default;
        }
      }
    }

    /// <summary>
    /// The picker is disposed when the using block ends. It gets a project ID only when a current
    /// project exists, and this method returns null unless the user closes the picker with OK.
    /// </summary>
    private IsmsDocumentLink GetIsmsDocument()
    {
      IsmsDocumentLink doc = null;
      using (IsmsDocumentSelectionView view = new IsmsDocumentSelectionView())
      {
        if (ViewModel.CurrentProject != null)
        {
          view.ProjectID = ViewModel.CurrentProject.ID;
        }
        if (view.ShowDialog(this) == DialogResult.OK)
        {
          doc = view.SelectedDocument;
        }
      }
      return doc;
    }
    private void btnOK_Click(object sender, EventArgs e)
    {
      // CanExecute is checked again because button states are refreshed only on IsDirty changes
      // and can lag behind the command.
      if (ViewModel.CreateSaveCommand.CanExecute(this))
      {
        try
        {
          this.Cursor = Cursors.WaitCursor;
          ViewModel.CreateSaveCommand.Execute(this);
        }
        finally
        {
          this.Cursor = Cursors.Default;
        }
      }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      if (ViewModel.CancelCommand.CanExecute(this))
      {
        try
        {
          this.Cursor = Cursors.WaitCursor;
          ViewModel.CancelCommand.Execute(this);
        }
        finally
        {
          this.Cursor = Cursors.Default;
        }
      }
    }

    /// <summary>
    /// Viewing goes through the model's command, so the form itself never opens the document.
    /// </summary>
    private void btnViewScope_Click(object sender, EventArgs e)
    {
      
      if (ViewModel.ViewScopeCommand.CanExecute(this))
      {
        try
        {
          this.Cursor = Cursors.WaitCursor;
          ViewModel.ViewScopeCommand.Execute(this);
        }
        finally
        {
          this.Cursor = Cursors.Default;
        }
      }
    }
    private void btnViewSoA_Click(object sender, EventArgs e)
    {
      if (ViewModel.ViewSoaCommand.CanExecute(this))
      {
        try
        {
          this.Cursor = Cursors.WaitCursor;
          ViewModel.ViewSoaCommand.Execute(this);
        }
        finally
        {
          this.Cursor = Cursors.Default;
        }
      }
    }

    #region IView Members

    /// <summary>
    /// Each IView member forwards to the matching Form member, so code holding only the IView
    /// interface can show, close and watch this dialog.
    /// </summary>
    void IView.Show()
    {
      Show();
    }

    /// <summary>
    /// Lets code holding the interface read or set the dialog result that ShowDialog returns.
    /// </summary>
    DialogResult IView.DialogResult
    {
      get
      {
        return DialogResult;
      }
      set
      {
        DialogResult = value;
      }
    }

    DialogResult IView.ShowDialog(IWin32Window owner)
    {
      return ShowDialog(owner);
    }

    void IView.Close()
    {
      Close();
    }

    event FormClosingEventHandler IView.FormClosing
    {
      add { FormClosing += value; }
      remove { FormClosing -= value; }
    }

    event FormClosedEventHandler IView.FormClosed
    {
      add { FormClosed += value; }
      remove { FormClosed -= value; }
    }
    #endregion

  }
}
