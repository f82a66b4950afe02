/*
 * Backs an editor for the current project's ISMS document links. It loads the links into a
 * bindable list, copies the selected link into editable fields, and links or unlinks ISO 27001
 * controls for that link through the document service. Selecting a link copies its values into the
 * field properties without marking the form dirty, while a write through a field property does
 * mark it dirty; IsDirty in turn decides which commands are enabled. Save builds a fresh link
 * object from the fields and swaps it into the list, Cancel reloads the fields from the stored
 * link, and Add blanks the fields for a new link. The ISO control list follows the document
 * binding source's current row and is fetched again whenever that row changes. The command
 * handlers other than Browse catch exceptions and report them through OnErrorOccurred rather than
 * letting them escape.
 */
namespace IsmsExplorer.UI.Models {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using IsmsExplorer.Application;
    using IsmsExplorer.Application.Documents;
    using IsmsExplorer.Application.Iso27001;
    using IsmsExplorer.Model.Documents;
    using IsmsExplorer.Model.Iso27001;
    using IsmsExplorer.UI.Common;
    using IsmsExplorer.UI.Properties;

    using Entity = IsmsExplorer.Infrastructure.DomainBase.EntityBase;

    public class IsmsDocumentLinkViewModel : ViewModelBase<IView> {

        #region Constants
        /// <summary>
        /// Names passed to OnPropertyChanged when SelectedDocument or IsDirty is set, so a bound
        /// view can tell which property changed.
        /// </summary>
        public const string SelectedDocumentPropertyName = "SelectedDocument";
        public const string IsDirtyPropertyName = "IsDirty";
        #endregion

        #region Fields
        private bool _isDirty;
        /// <summary>
        /// Starts true so that edits made through the field properties mark the form dirty;
        /// UpdateFields switches it off only while it loads values from a stored link.
        /// </summary>
        private bool _markDirty = true;
        /// <summary>
        /// Holds only an IsmsDocumentLink or null, because the SelectedDocument setter casts with
        /// as.
        /// </summary>
        private object _selectedDocument;
        private BindingList<IsmsDocumentLink> _documentList;
        private String _fileName;
        private String _url;
        private int _repositoryTypeID;
        private String _repositoryVersion;
        private int _documentTypeID;
        private string _description;

        /// <summary>
        /// Wraps _documentList. Its current row, not SelectedDocument, decides which link's ISO
        /// controls are loaded.
        /// </summary>
        private BindingSource _documentSource = new BindingSource();
        private BindingSource _repositoryTypeIDSource;

        private BindingSource _isoControlsSource = new BindingSource();
        /// <summary>
        /// Replaced by a new list on each refresh, after the old one is cleared, so a reference
        /// kept from before a refresh points to an emptied list that is no longer bound.
        /// </summary>
        private SortableBindingList<Iso27001Control> _isoControlsList;

        #endregion

        #region Constructors
        public IsmsDocumentLinkViewModel():this(null){

        }

        /// <summary>
        /// Initializes a new instance of IsmsDocumentLinkViewModels
        /// </summary>
        /// <param name="view"></param>
        public IsmsDocumentLinkViewModel(IView view) {
            View = view;
            _repositoryTypeIDSource = CreateRepositoryTypeDataSource();

            _isoControlsList = new SortableBindingList<Iso27001Control>(new List<Iso27001Control>());
            _isoControlsSource.DataSource = _isoControlsList;
            _isoControlsSource.Sort = "ID";

            _documentSource.AllowNew = true;
            // The handler is hooked before the list is bound, so a change of current row caused by
            // binding the loaded list also fills the ISO control list.
            _documentSource.CurrentChanged +=new EventHandler(_documentSource_CurrentChanged);
            GetDocumentAndSubobjectInformation();

            // The commands are created before UpdateCommands, which reads every one of them. The
            // IsDirty and SelectedDocument setters also call UpdateCommands, so neither property
            // may be set before this point.
            _browseCommand = new EventHandlerDelegateCommand(BrowseCommandHandler, false);
            _saveCommand = new EventHandlerDelegateCommand(SaveCommandHandler, false);
            _cancelChangesCommand = new EventHandlerDelegateCommand(CancelChangesCommandHandler, false);
            _addCommand = new EventHandlerDelegateCommand(AddCommandHandler, false);
            _deleteCommand = new EventHandlerDelegateCommand(DeleteCommandHandler, false);

            _addIsoControlForDocument = new EventHandlerDelegateCommand(AddIsoControlsForDocumentCommandHandler, false);
            _deleteIsoControlForDocument = new EventHandlerDelegateCommand(DeleteIsoControlForDocumentCommandHandler, false);
            _refreshIsoControlsListForDocument = new EventHandlerDelegateCommand(RefreshIsoControlsListForDocumentCommandHandler, false);

            UpdateCommands();
        }
        #endregion
        #region Mehtods

        private void GetDocumentAndSubobjectInformation()
        {
            // Loads every link of the current project. AllowNew and AllowRemove let the bound grid
            // add and remove rows in this list.
            this._documentList = new BindingList<IsmsDocumentLink>(DocumentService.GetAllIsmsDocumentLinksForProject(UserSession.CurrentProject.ID));
            this._documentList.AllowNew = true;
            this._documentList.AllowRemove = true;
            this._documentSource.DataSource = _documentList;
        }
        
       
        /// <summary>
        /// Called by every field setter. It marks the form dirty unless UpdateFields has switched
        /// _markDirty off.
        /// </summary>
        private void OnFieldChanged()
        {
            if (_markDirty)
                IsDirty = true;
        }

        void _documentSource_CurrentChanged(object sender, EventArgs e)
        {
            RefreshIsoControlListForCurrentDocument();
        }

        /// <summary>
        /// Reads the binding source's current row rather than SelectedDocument. The old list is
        /// cleared first, so the grid empties even when no row is current. With a row, a new list
        /// is fetched from the control service, rebound and sorted by ID.
        /// </summary>
        private void RefreshIsoControlListForCurrentDocument(){
            IsmsDocumentLink doc = this._documentSource.Current as IsmsDocumentLink;
            this._isoControlsList.Clear();
            if (doc != null)
            {
                this._isoControlsList = new SortableBindingList<Iso27001Control>(Iso27001ControlService.FindAllControlsForDocument(UserSession.CurrentProject.ID, doc.DocumentID).ToList());
                this._isoControlsSource.DataSource = _isoControlsList;
                _isoControlsSource.Sort = "ID";
            }
        }

        /// <summary>
        /// Fixed choices for the repository type: IDs 0, 1 and 2 paired with display names, wrapped
        /// in a BindingSource for a bound list control.
        /// </summary>
        private BindingSource CreateRepositoryTypeDataSource() {
            List<Tuple<int, string>> items = new List<Tuple<int, string>>() {
                    new Tuple<int, string>(0, "None"),
                new Tuple<int, string>(1, "File System"),
                new Tuple<int, string>(2, "SharePoint")
                };
            return new BindingSource() { DataSource = new BindingList<Tuple<int, string>>(items) };
        }

        /// <summary>
        /// Recomputes each command's enabled state from IsDirty, the selection and the ISO control
        /// list. It runs on every IsDirty or SelectedDocument set and after ISO control edits.
        /// Delete is allowed only for a selected, unmodified link with no linked controls, and Add
        /// only while no edit is pending, so unsaved edits must be saved or cancelled first.
        /// </summary>
        private void UpdateCommands()
        {
            _browseCommand.IsEnabled = true;
            _saveCommand.IsEnabled = IsDirty;
            _deleteCommand.IsEnabled = (SelectedDocument != null && !IsDirty && IsoControlsSource.Count <= 0);
            _addCommand.IsEnabled = !IsDirty;
            _cancelChangesCommand.IsEnabled = IsDirty;
            
            //Associate Command
            this._addIsoControlForDocument.IsEnabled = SelectedDocument != null;
            // Enabled whenever the list has rows, even with no selected link; in that case the
            // handler does nothing.
            this._deleteIsoControlForDocument.IsEnabled = IsoControlsList.Count > 0;
            this._refreshIsoControlsListForDocument.IsEnabled = true;
        }

        private void BrowseCommandHandler(object sender, EventArgs e)
        {
            // A null path leaves the fields untouched. For C:\docs\policy.docx, FileName becomes
            // policy.docx and URL the full path. Both go through their setters and so mark the
            // form dirty.
            string path = UIHelper.BrowseForFileOpen("Select the document", owner: View);
            if (path != null)
            {
                FileName = System.IO.Path.GetFileName(path);
                URL = path;
            }
        }

        private void SaveCommandHandler(object sender, EventArgs e)
        {
            try{
                // The new object is validated before the service sees it. A validation
                // ArgumentException lands in the catch below, which leaves IsDirty true and keeps
                // the edits.
                IsmsDocumentLink doc = GetModifiedDocument();
                Validate(doc);
                DocumentService.SaveIsmsDocumentLink(doc);
                // The stored link is swapped for the newly built object, so the list shows the
                // values that were saved. Clearing SelectedDocument first reloads the fields from
                // null and clears the ISO control list; selecting the new link then loads its
                // values back, and the list is reloaded for it.
                IsmsDocumentLink oldDoc = SelectedDocument as IsmsDocumentLink;
                if (oldDoc != null) {
                    DocumentSource.Remove(oldDoc);
                    SelectedDocument = null;
                }
                DocumentSource.Add(doc);
                SelectedDocument = doc;
                RefreshIsoControlListForCurrentDocument();
                IsDirty = false;
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error saving changes"));
            }
        }
        
        /// <summary>
        /// Checks only that the name and URL are non-empty and that the repository type isn't
        /// negative; an ID above 2 still passes.
        /// </summary>
        private void Validate(IsmsDocumentLink doc){

            if (string.IsNullOrEmpty(doc.DocumentName)){
                throw new ArgumentException("Document name not specified");                
            }
            if (string.IsNullOrEmpty(doc.DocumentURL)) {
                throw new ArgumentException("Document URL not specified");                
            }
            if (doc.RepositoryTypeID < 0) {
                throw new ArgumentException("Invalid Repository type");
            }
        }

        /// <summary>
        /// Builds a new object from the field values instead of changing the stored link, so the
        /// list entry keeps its old values until Save swaps it in. A selected link passes on its
        /// DocumentID, so the save refers to the same link. With nothing selected, as after Add, a
        /// fresh Guid is issued.
        /// </summary>
        private IsmsDocumentLink GetModifiedDocument()
        {
            IsmsDocumentLink doc = SelectedDocument as IsmsDocumentLink;
            
            IsmsDocumentLink modDoc = new IsmsDocumentLink
            {
                DocumentID = (doc != null) ? doc.DocumentID : Guid.NewGuid(),
                DocumentName = FileName,
                DocumentURL = URL,
                RepositoryTypeID = RepositoryTypeID,
                Description = Description,
                DocumentTypeID = DocumentTypeID,
                ProjectID = UserSession.CurrentProject.ID,
                RepositoryVersion = RepositoryVersion
            };
            return modDoc;
        }

        /// <summary>
        /// Reselecting the document reloads the fields from its stored values and drops the edits;
        /// its ISO control list, which Add clears, is reloaded too.
        /// With nothing selected it falls back to the first row, if there is one.
        /// </summary>
        private void CancelChangesCommandHandler(object sender, EventArgs e)
        {
            try{
                IsmsDocumentLink doc = SelectedDocument as IsmsDocumentLink;
                if (doc == null && DocumentSource.Count > 0)
                    doc = DocumentSource[0] as IsmsDocumentLink;

                SelectedDocument = doc;
                RefreshIsoControlListForCurrentDocument();

                IsDirty = false;
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error cancelling changes"));
            }
        }

        /// <summary>
        /// Setting SelectedDocument to null already blanks the fields. IsDirty is then forced to
        /// true, which enables Save and Cancel and disables Add and Delete until one of them runs.
        /// The new link enters the list only when Save adds it.
        /// </summary>
        private void AddCommandHandler(object sender, EventArgs e)
        {
            try
            {
                SelectedDocument = null;
                UpdateFields(false);
                IsDirty = true;
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error adding new item"));
            }
        }

        private void DeleteCommandHandler(object sender, EventArgs e)
        {
            try
            {
                IsmsDocumentLink doc = SelectedDocument as IsmsDocumentLink; 
                if (doc != null)
                {
                    string message = string.Format("You are about to delete Document '{0}', do you want to continue?", doc.DocumentName);
                    // Button2 makes No the default answer.
                    if (UIHelper.ShowYesNoQuestion(View, message, MessageBoxDefaultButton.Button2, "Delete Document") == System.Windows.Forms.DialogResult.Yes) {
                        // The service delete runs before the link is removed from the list, so if
                        // it throws, the list still shows the link.
                        DocumentService.DeleteIsmsDocumentLink(doc);
                        int i = DocumentList.IndexOf(doc);
                        DocumentList.RemoveAt(i);
                        // The helper returns the index to select after the removal. A result of -1
                        // clears the selection, which blanks the fields and the ISO control list.
                        i = UIHelper.SelectNextAvailableItem(i, DocumentList);
                        if (i > -1)
                        {
                            SelectedDocument = DocumentList[i];
                        }
                        else
                        {
                            SelectedDocument = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error deleting item"));
            }
        }

        /// <summary>
        /// Copies the selected link into the field properties, or blanks them and the ISO control
        /// list when nothing is selected. markDirty decides whether those setter calls mark the
        /// form dirty; every caller here passes false. isDirtyOld holds the earlier _markDirty
        /// value, and finally restores it so that an exception partway through cannot leave dirty
        /// marking off.
        /// </summary>
        private void UpdateFields(bool markDirty)
        {
            bool isDirtyOld = _markDirty;
            try
            {
                _markDirty = markDirty;
                IsmsDocumentLink doc = SelectedDocument as IsmsDocumentLink;
                if (doc != null)
                {
                    FileName = doc.DocumentName;
                    URL = doc.DocumentURL;
                    RepositoryTypeID = doc.RepositoryTypeID;
                    DocumentTypeID = doc.DocumentTypeID;
                    Description = doc.Description;
                    RepositoryVersion = doc.RepositoryVersion;
                }
                else
                {
                    FileName = "";
                    URL = "";
                    RepositoryTypeID = 0;
                    DocumentTypeID = 0;
                    Description = null;
                    RepositoryVersion = null;
                    // Only this branch clears the control list. With a link selected the list is
                    // left alone, for RefreshIsoControlListForCurrentDocument to rebuild.
                    this._isoControlsList.Clear();
                }
            }
            finally
            {
                _markDirty = isDirtyOld;
            }
        }

        /// <summary>
        /// Takes the controls to link from the command's ExecuteParameter, which must be an IList
        /// of Iso27001Control; anything else, or an empty list, does nothing. Controls already
        /// shown are skipped. Each of the others is saved as a documentation record that pairs it
        /// with the selected link. The shown list is extended only after the loop, once every save
        /// has returned.
        /// </summary>
        private void AddIsoControlsForDocumentCommandHandler(object sender, EventArgs e)
        {
            try
            {
                EventHandlerDelegateCommand cmd = sender as EventHandlerDelegateCommand;
                if (cmd != null)
                {
                    IList<Iso27001Control> collection = cmd.ExecuteParameter as IList<Iso27001Control>;
                    List<Iso27001Control> addedList = new List<Iso27001Control>();
                    if (collection != null && collection.Count > 0)
                    {
                        foreach (Iso27001Control control in collection)
                        {
                            if (!this.IsoControlsList.Contains(control))
                            {
                                Iso27001ControlDocumentation iscd = new Iso27001ControlDocumentation();
                                iscd.ProjectID = UserSession.CurrentProject.ID;
                                iscd.IsoControl = control;
                                iscd.AddDocument(this.SelectedDocument as IsmsDocumentLink);
                                DocumentService.AddIso27001ControlDocumentation(iscd);
                                addedList.Add(control);
                            }
                        }
                        foreach (Iso27001Control control in addedList)
                        {
                            this.IsoControlsList.Add(control);
                        }
                        UpdateCommands();

                    }
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error associating ISO Controls with document"));
            }
        }
        /// <summary>
        /// Unlinks the control at the ISO binding source's current row from the selected link, then
        /// removes that row. Nothing happens unless there is both a selected link and a current
        /// control.
        /// </summary>
        private void DeleteIsoControlForDocumentCommandHandler(object sender, EventArgs e)
        {
            try
            {
                IsmsDocumentLink currentDoc = this.SelectedDocument as IsmsDocumentLink;
                if (currentDoc != null)
                {
                    Iso27001Control currentControl = IsoControlsSource.Current as Iso27001Control;
                    if (currentControl != null)
                    {
                        // The record is built as in AddIsoControlsForDocumentCommandHandler: the
                        // project, the control and this one document.
                        Iso27001ControlDocumentation iscd = new Iso27001ControlDocumentation();
                        iscd.ProjectID = UserSession.CurrentProject.ID;
                        iscd.IsoControl = currentControl;
                        iscd.AddDocument(currentDoc);
                        DocumentService.DeleteIso27001ControlDocumentation(iscd);
                        IsoControlsSource.RemoveCurrent();
                        UpdateCommands();
                    }
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error disassociating ISO Control for document"));
            }
        }
        /// <summary>
        /// Fetches the list again and then updates the commands, since Delete and the unlink
        /// command depend on the control count.
        /// </summary>
        private void RefreshIsoControlsListForDocumentCommandHandler(object sender, EventArgs e)
        {
            try
            {
                this.RefreshIsoControlListForCurrentDocument();
                UpdateCommands();
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error refreshing ISO Controls list for document"));
            }
        }

        #endregion

        #region Properties

        public SortableBindingList<Iso27001Control> IsoControlsList
        {
            get { return _isoControlsList; }
            set { _isoControlsList = value; }
        }

        public BindingSource IsoControlsSource
        {
            get { return _isoControlsSource; }
            set { _isoControlsSource = value; }
        }

        public BindingSource RepositoryTypeIdSource {
            get { return _repositoryTypeIDSource; }
            set { _repositoryTypeIDSource = value; }
        }

        public String Description {
            get { return _description; }
            // Each field setter stores the value and calls OnFieldChanged, so a bound view writing
            // to it marks the form dirty.
            set { _description = value; OnFieldChanged(); }
        }

        public int DocumentTypeID {
            get { return _documentTypeID; }
            set { _documentTypeID = value; OnFieldChanged(); }
        }

        public String RepositoryVersion {
            get { return _repositoryVersion; }
            set { _repositoryVersion = value; OnFieldChanged(); }
        }

        public int RepositoryTypeID {
            get { return _repositoryTypeID; }
            set { _repositoryTypeID = value; OnFieldChanged(); }
        }
        
        
        public String URL {
            get { return _url; }
            set { _url = value; OnFieldChanged(); }
        }

        public String FileName {
            get { return _fileName; }
            set { _fileName = value; OnFieldChanged(); }
        }

        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                // Setting it, even to the same value, recomputes the commands and raises
                // PropertyChanged.
                _isDirty = value;
                UpdateCommands();
                OnPropertyChanged(IsDirtyPropertyName);
            }
        }

        public BindingSource DocumentSource
        {
            get { return _documentSource; }
            set { _documentSource = value; }
        }

        public BindingList<IsmsDocumentLink> DocumentList { 
            get { return _documentList; }
            set { _documentList = value; }
        }
        
        public object SelectedDocument
        {
            get { return _selectedDocument; }
            set
            {
                // A value that isn't an IsmsDocumentLink is stored as null. The fields are then
                // reloaded without marking the form dirty, so changing the selection overwrites
                // unsaved edits. IsDirty itself is not reset here.
                _selectedDocument = (value as IsmsDocumentLink);
                UpdateFields(false);
                UpdateCommands();
                OnPropertyChanged(SelectedDocumentPropertyName);
            }
        }

        #endregion
        #region Commands

        /// <summary>
        /// Each command is created in the constructor and enabled or disabled only by
        /// UpdateCommands; the properties expose them read-only.
        /// </summary>
        private EventHandlerDelegateCommand _browseCommand;
        public EventHandlerDelegateCommand BrowseCommand
        {
            get { return _browseCommand; }
        }

       
        private EventHandlerDelegateCommand _saveCommand;
        public EventHandlerDelegateCommand SaveCommand {
            get { return _saveCommand; }
        }

        private EventHandlerDelegateCommand _cancelChangesCommand;
        public EventHandlerDelegateCommand CancelChangesCommand {
            get { return _cancelChangesCommand; }
        }

        private EventHandlerDelegateCommand _addCommand;
        public EventHandlerDelegateCommand AddCommand {
            get { return _addCommand; }
        }

        private EventHandlerDelegateCommand _deleteCommand;
        public EventHandlerDelegateCommand DeleteCommand {
            get { return _deleteCommand; }
        }

        private EventHandlerDelegateCommand _addIsoControlForDocument;
        public EventHandlerDelegateCommand AddIsoControlsForDocumentCommand {
            get { return _addIsoControlForDocument; }
        }
        private EventHandlerDelegateCommand _deleteIsoControlForDocument;
        public EventHandlerDelegateCommand DeleteIsoControlForDocumentCommand {
            get { return _deleteIsoControlForDocument; }
        }
        private EventHandlerDelegateCommand _refreshIsoControlsListForDocument;
        public EventHandlerDelegateCommand RefreshIsoControlsListForDocumentCommand {
            get { return _refreshIsoControlsListForDocument; }
        }


        #endregion


        #region Helper Methods for DataGridView
        /// <summary>
        /// Builds an image key from the text after the last dot in the link's name. policy.docx
        /// gives docx.bmp and archive.tar.gz gives gz.bmp. A name with no dot, or an item that
        /// isn't a link, gives generic.bmp.
        /// </summary>
        internal string GetImageKeyFromDataItem(Object item) {
            string imageKey = "generic.bmp";
            IsmsDocumentLink documentLink = item as IsmsDocumentLink;
            if (documentLink != null)
            {
                int indexOfChar = documentLink.DocumentName.LastIndexOf('.');
                if (indexOfChar > -1)
                {
                    string extension = documentLink.DocumentName.Substring(indexOfChar +1);
                    imageKey = extension + ".bmp";
                }
            }
            return imageKey;
        }

        internal void OpenSelectedDocument(Object o)
        {
            IsmsDocumentLink document = o as IsmsDocumentLink ;
            if (document != null)
            {
                try
                {
                    // Passes the stored URL or path straight to Process.Start. A failure, such as
                    // a missing file, is reported with the URL in the caption instead of being
                    // thrown.
                    System.Diagnostics.Process.Start(document.DocumentURL);
                }
                catch (System.Exception ex)
                {
                    OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, string.Format("Error opening document {0}", document.DocumentURL)));
                }
            }
        }

        #endregion
    }
    
}
