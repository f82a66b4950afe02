/*
 * Presents the threats recorded against the asset selected in the asset view. For the selected
 * threat it shows the ISO 27001 controls on its treatment, and for the selected control the
 * documents linked to it. Three BindingSources are chained through their CurrentChanged events: a
 * new asset reloads the threat rows, a new threat row rebuilds the control list, and a new control
 * rebuilds the document list. Edits are saved through RiskRegisterService or DocumentService first
 * and then mirrored into the bound lists and the cached Treatment of the current row. Failures
 * inside the internal commands are caught and reported through OnErrorOccurred instead of being
 * thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using IsmsExplorer.Application;
using IsmsExplorer.Application.Documents;
using IsmsExplorer.Application.RiskRegister;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Model.RiskRegister;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models.DTO;
using IsmsExplorer.UI.Views;


namespace IsmsExplorer.UI.Models
{
    /// <summary>
    /// Holds all UI state for the threats-and-treatments screen; the view binds its grids to the
    /// public BindingSource properties.
    /// </summary>
    public class ThreatsAndTreatmentsViewModel : ViewModelBase<IView>
    {
        #region Public Properties

        public static readonly int RISK_EXPOSURE_THRESHOLD = 7;

        public BindingList<IsmsDocumentLink> DocumentsList
        {
            get { return _documentsList; }
            set { _documentsList = value; }
        }

        public BindingSource DocumentSource
        {
            get { return _documentSource; }
            set { _documentSource = value; }
        }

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

        public const string SelectedAssetPropertyName = "SelectedAsset";

        public const string SelectedThreatAndTreatmentName = "SelectedThreatAndTreatment";

        /// <summary>
        /// Stays null until the first non-null asset is selected, because the constructor never
        /// creates it.
        /// </summary>
        public BindingList<ThreatAndTreatmentDTO> ThreatsAndTreatmentsList
        {
            get { return _threatsAndTreatmentsList; }
            set { _threatsAndTreatmentsList = value; }
        }

        public BindingSource ThreatsAndTreatmentsSource
        {
            get { return _threatsAndTreatmentsSource; }
            set { _threatsAndTreatmentsSource = value; }
        }

        /// <summary>
        /// Setting this reloads the threat rows before PropertyChanged is raised, so listeners
        /// already see the new asset's data.
        /// </summary>
        public Asset SelectedAsset
        {
            get { return _selectedAsset; }

            set
            {
                _selectedAsset = value;

                OnSelectedAssetChanged();

                OnPropertyChanged(SelectedAssetPropertyName);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Builds a view model with no view attached; UIHelper dialogs then receive a null owner.
        /// </summary>
        public ThreatsAndTreatmentsViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// The threat source's CurrentChanged handler is wired before any asset is loaded, so the
        /// first load already drives the control and document lists.
        /// </summary>
        public ThreatsAndTreatmentsViewModel(IView view)
        {
            View = view;

            _threatsAndTreatmentsSource.CurrentChanged += threatsAndTreatmentsSource_CurrentChanged;

            _isoControlsList = new SortableBindingList<Iso27001Control>(new List<Iso27001Control>());
            _isoControlsSource.DataSource = _isoControlsList;
            // The sort has to be set again whenever DataSource is replaced, because the new list
            // starts unsorted.
            _isoControlsSource.Sort = "ID";
            _isoControlsSource.CurrentChanged += isoControlsSource_CurrentChanged;
            
            _documentsList = new BindingList<IsmsDocumentLink>();
            _documentSource.DataSource = _documentsList;

            // Watching the register lets the view model attach to an AssetView opened after this
            // one and detach when it closes.
            ViewRegister.Instance.ViewRegistered += ViewRegister_ViewRegistered;
            ViewRegister.Instance.ViewUnregistered += ViewRegister_ViewUnregistered;

            // An asset view that is already open supplies the starting selection; otherwise the
            // screen starts empty.
            _assetView = ViewRegister.Instance.GetView(typeof(AssetView)) as AssetView;
            if (_assetView != null)
            {
                _assetView.ViewModel.SelectedAssetChanged += AssetViewModel_SelectedAssetChanged;
                SelectedAsset = _assetView.ViewModel.SelectedAsset as Asset;
            }
            else
            {
                SelectedAsset = null;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Removes the handlers from the ViewRegister singleton and the asset view model, so
        /// neither keeps this instance alive or calls it after disposal.
        /// </summary>
        protected override void DisposeViewModel()
        {
            if (_assetView != null)
            {
                _assetView.ViewModel.SelectedAssetChanged -= AssetViewModel_SelectedAssetChanged;
                _assetView = null;
            }

            ViewRegister.Instance.ViewRegistered -= ViewRegister_ViewRegistered;
            ViewRegister.Instance.ViewUnregistered -= ViewRegister_ViewUnregistered;

            base.DisposeViewModel();
        }

        /// <summary>
        /// Rebuilds the control list from the newly current threat row. Clearing the old list first
        /// leaves the grid empty when no row is current, for example after the last threat is
        /// removed.
        /// </summary>
        private void threatsAndTreatmentsSource_CurrentChanged(Object sender, EventArgs e)
        {
            ThreatAndTreatmentDTO dto = _threatsAndTreatmentsSource.Current as ThreatAndTreatmentDTO;

            if (_isoControlsList.Count > 0)
            {
                _isoControlsList.Clear();
            }

            if (dto != null)
            {
                // Copies the row's controls into a fresh list, so sorting or removing rows in the
                // grid does not change the DTO's own collection.
                _isoControlsList = new SortableBindingList<Iso27001Control>(dto.IsoControlList.ToList());
                _isoControlsSource.DataSource = _isoControlsList;
                _isoControlsSource.Sort = "ID";
            }

            // Raised even when no row is current, so the view can also react to the selection
            // becoming empty.
            OnPropertyChanged(SelectedThreatAndTreatmentName);
        }

        /// <summary>
        /// Rebuilds the document list for the current control by looking up that control's
        /// documentation in the current row's Treatment by control ID.
        /// </summary>
        private void isoControlsSource_CurrentChanged(Object sender, EventArgs e)
        {
            Iso27001Control control = _isoControlsSource.Current as Iso27001Control;
            _documentsList.Clear();

            if (control != null)
            {
                ThreatAndTreatmentDTO dto = _threatsAndTreatmentsSource.Current as ThreatAndTreatmentDTO;

                if (dto != null)
                {
                    Iso27001ControlDocumentation docs = dto.Treatment[control.ID];
                    if (docs != null)
                    {
                        // Copies the documents, so later grid removals do not change the cached
                        // documentation directly; the methods below update that cache themselves.
                        _documentsList = new BindingList<IsmsDocumentLink>(new List<IsmsDocumentLink>(docs.Documents));
                        _documentSource.DataSource = _documentsList;
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the asset's threats from the register and wraps each one in a DTO. Each threat's
        /// Asset is set back to the given asset, so later saves carry it.
        /// </summary>
        private BindingList<ThreatAndTreatmentDTO> GetThreatsAndTreatmentsForAsset(Asset asset)
        {
            BindingList<ThreatAndTreatmentDTO> tatList = new BindingList<ThreatAndTreatmentDTO>();

            IList<Threat> listThreat = RiskRegisterService.GetThreatsForAsset(asset);
            foreach (Threat threat in listThreat)
            {
                threat.Asset = asset;               
                tatList.Add(new ThreatAndTreatmentDTO(threat));
            }

            return tatList;
        }

        /// <summary>
        /// Only an AssetView closing matters here; clearing SelectedAsset empties the threat list,
        /// which in turn empties the controls.
        /// </summary>
        private void ViewRegister_ViewUnregistered(object sender, ViewRegister.ViewRegisterEventArgs e)
        {
            if (e.View != null && e.View.GetType() == typeof(AssetView))
            {
                _assetView.ViewModel.SelectedAssetChanged -= AssetViewModel_SelectedAssetChanged;
                SelectedAsset = null;
                _assetView = null;
            }
        }

        /// <summary>
        /// Unsubscribing before subscribing keeps a single handler if the same view is registered
        /// more than once.
        /// </summary>
        private void ViewRegister_ViewRegistered(object sender, ViewRegister.ViewRegisterEventArgs e)
        {
            if (e.View != null && e.View.GetType() == typeof(AssetView))
            {
                _assetView = (AssetView)e.View;
                _assetView.ViewModel.SelectedAssetChanged -= AssetViewModel_SelectedAssetChanged;
                _assetView.ViewModel.SelectedAssetChanged += AssetViewModel_SelectedAssetChanged;
            }
        }

        /// <summary>
        /// Follows the selection made in the asset view; each change reloads every list on this
        /// screen.
        /// </summary>
        private void AssetViewModel_SelectedAssetChanged(object sender, EventArgs e)
        {
            SelectedAsset = _assetView.ViewModel.SelectedAsset as Asset;
        }

        #endregion

        #region Private Fields

        private AssetView _assetView;

        private Asset _selectedAsset;
        private BindingList<ThreatAndTreatmentDTO> _threatsAndTreatmentsList;
        private BindingSource _threatsAndTreatmentsSource = new BindingSource();
        private SortableBindingList<Iso27001Control> _isoControlsList;
        private BindingSource _isoControlsSource = new BindingSource();

        private BindingList<IsmsDocumentLink> _documentsList;           // provides IsoControlDocuments for selected ThreatAndTreatmentDTO and IsoControl
        private BindingSource _documentSource = new BindingSource();

        #endregion

        #region threatsAndTreatments methods

        /// <summary>
        /// Empties the old list before loading the new asset. A null asset leaves the source bound
        /// to that emptied list rather than unbinding it.
        /// </summary>
        private void OnSelectedAssetChanged()
        {
            if (_threatsAndTreatmentsList != null)
            {
                _threatsAndTreatmentsList.Clear();
            }

            if (SelectedAsset != null)
            {
                _threatsAndTreatmentsList = GetThreatsAndTreatmentsForAsset(SelectedAsset);
                _threatsAndTreatmentsSource.DataSource = _threatsAndTreatmentsList;
            }
        }

        #endregion

        #region documents methods

        /// <summary>
        /// Opens the current document link with the shell, which picks the program from the path or
        /// URL; launch errors are reported, not thrown.
        /// </summary>
        internal void OpenSelectedDocument()
        {
            IsmsDocumentLink docLink = _documentSource.Current as IsmsDocumentLink;

            if (docLink != null)
            {
                try
                {
                    System.Diagnostics.Process.Start(docLink.DocumentURL);
                }
                catch (Exception ex)
                {
                    OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, String.Format("Error opening document {0}", docLink.DocumentURL)));
                }
            }
        }

        #endregion

        #region Iso Controls methods

        /// <summary>
        /// Lets the user pick controls and associates only those not already shown. Nothing is
        /// saved or refreshed when every picked control is already present.
        /// </summary>
        internal void AddNewIsoControl()
        {
            try
            {
                ThreatAndTreatmentDTO tat = _threatsAndTreatmentsSource.Current as ThreatAndTreatmentDTO;
                if (tat == null || tat.Treatment == null)
                {
                    // Thrown only to reach the catch below, which reports it through
                    // OnErrorOccurred.
                    throw new Exception("No Risk/Treatment selected - cannot add Control");
                }

                bool filterOnVisible = true;
                List<Iso27001Control> selectedIsoControls = UIHelper.SelectIso27001Controls(View, filterOnVisible);
                // Except removes picked controls that already appear in the current control list,
                // so an association is not made twice.
                List<Iso27001Control> unassociatedControls = selectedIsoControls.Except(IsoControlsList).ToList();

                if (unassociatedControls.Count > 0)
                {
                    RiskRegisterService.AssociateIsoControls(tat.Treatment, unassociatedControls);
                    RefreshIsoControlList();
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error adding ISO Controls"));
            }
        }

        /// <summary>
        /// Reloads the Treatment for the current threat from the service and rebuilds the control
        /// grid from it. The handler is called directly with null arguments, which it ignores.
        /// </summary>
        internal void RefreshIsoControlList()
        {
            try
            {
                ThreatAndTreatmentDTO dto = _threatsAndTreatmentsSource.Current as ThreatAndTreatmentDTO;
                if (dto == null || dto.Threat == null)
                {
                    throw new Exception("No Risk/Treatment selected");
                }

                Treatment tat = RiskRegisterService.GetTreatmentForThreat(dto.Threat);
                // When the service returns no treatment, the cached one and the grid are left
                // unchanged.
                if (tat != null)
                {
                    dto.Treatment = tat;
                    threatsAndTreatmentsSource_CurrentChanged(null, null);
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error refreshing ISO Controls list"));
            }
        }

        /// <summary>
        /// Removes the association between the selected control and the current treatment in the
        /// service first, then in the grid and in the cached Treatment.
        /// </summary>
        internal void DisassociateCurrentIsoControlFromTreatment()
        {
            try
            {
                Iso27001Control control = IsoControlsSource.Current as Iso27001Control;
                if (control == null)
                {
                    throw new Exception("No control has been selected");
                }

                ThreatAndTreatmentDTO dto = _threatsAndTreatmentsSource.Current as ThreatAndTreatmentDTO;
                if (dto == null || dto.Threat == null)
                {
                    throw new Exception("No Risk/Treatment selected");
                }

                RiskRegisterService.DisassociateIsoControls(dto.Treatment, new List<Iso27001Control>{ control });
                // Removing the current control changes the control source's current item, and its
                // handler then rebuilds the document list for the next control.
                IsoControlsSource.RemoveCurrent();

                // The threat source is not touched by the removal above, so this reads the same
                // row again before its cache is updated.
                dto = _threatsAndTreatmentsSource.Current as ThreatAndTreatmentDTO;
                if (dto != null)
                {
                    Iso27001ControlDocumentation docs = dto.Treatment[control.ID];
                    if (docs != null)
                    {
                        // Clears the cached documentation for the removed control, so the row no
                        // longer lists documents for it.
                        dto.Treatment[control.ID] = null;
                    }
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error refreshing ISO Controls list"));
            }
        }

        #endregion

        #region ThreatAndTreatment methods

        /// <summary>
        /// Acts only on a DTO whose Threat has ID 0, meaning it has never been saved; any other
        /// input is ignored without an error. The threat is saved first, then the treatment is
        /// linked to it and saved, and only after both succeed is the row added to the grid.
        /// </summary>
        internal void AddNewThreatOrTreatment(ThreatAndTreatmentDTO tatDto)
        {
            try
            {
                if (tatDto != null && tatDto.Threat != null && tatDto.Threat.ID == 0)                     // New Threat and Treatment
                {
                    // Both records are stamped with the project in the current user session and
                    // the threat with the selected asset.
                    tatDto.Threat.ProjectID = UserSession.CurrentProject.ID;
                    tatDto.Threat.Asset = SelectedAsset;

                    RiskRegisterService.SaveThreat(tatDto.Threat);

                    // A DTO arriving without a treatment gets an empty one, linked from both the
                    // DTO and the threat.
                    if (tatDto.Treatment == null)
                    {
                        tatDto.Treatment = new Treatment();
                        tatDto.Threat.Treatment = tatDto.Treatment;
                    }

                    // If the Risk Exposure of the treatment is zero, then inherit risk
                    // exposure from the threat (initial for treatment represents residual risk)
                    if (tatDto.Treatment.ManagedRiskExposure <= 0)
                    {
                        // Example: a threat with Vulnerability 3, Likelihood 2 and Impact 4 and a
                        // treatment whose ManagedRiskExposure is 0 leaves with V 3, L 2 and I 4.
                        tatDto.Treatment.V = tatDto.Threat.Vulnerability;
                        tatDto.Treatment.L = tatDto.Threat.Likelihood;
                        tatDto.Treatment.I = tatDto.Threat.Impact;
                    }

                    if (String.IsNullOrWhiteSpace(tatDto.Treatment.Reference))
                    {
                        // An empty or blank reference is saved as "N/A"; the edit method below
                        // applies the same rule.
                        tatDto.Treatment.Reference = "N/A";
                    }

                    tatDto.Treatment.Threat = tatDto.Threat;
                    tatDto.Treatment.ProjectID = UserSession.CurrentProject.ID;

                    RiskRegisterService.SaveTreatment(tatDto.Treatment);
                                        
                    // Added to the bound list only after both saves succeed, so a failed save
                    // leaves the grid unchanged.
                    ThreatsAndTreatmentsList.Add(tatDto);
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error adding new Threat/Treatment"));
            }
        }

        /// <summary>
        /// Acts only when the threat and its treatment both have positive IDs, that is, both were
        /// saved before. Both are saved through the threat in a single service call.
        /// </summary>
        internal void EditCurrentThreatOrTreatment(ThreatAndTreatmentDTO o)
        {
            try
            {
                if (o != null && o.Threat != null && o.Threat.ID > 0 && o.Threat.Treatment != null && o.Threat.Treatment.ID > 0)
                {
                    if (String.IsNullOrWhiteSpace(o.Treatment.Reference))
                    {
                        o.Treatment.Reference = "N/A";
                    }
                    
                    RiskRegisterService.SaveThreatAndTreatment(o.Threat);

                    // Replaces the current row with the edited DTO; the edited row ends up at the
                    // end of the list, and CurrentChanged rebuilds the control list.
                    ThreatsAndTreatmentsSource.RemoveCurrent();
                    ThreatsAndTreatmentsSource.Add(o);
                    
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error editing Threat/Treatment"));
            }
        }

        /// <summary>
        /// Deletes the current threat together with its treatment in the register, then removes the
        /// row. Rows without a treatment are skipped without an error.
        /// </summary>
        internal void DeleteSelectedThreatAndTreatment()
        {
            try
            {
                ThreatAndTreatmentDTO dto = ThreatsAndTreatmentsSource.Current as ThreatAndTreatmentDTO;
                if (dto != null && dto.Threat != null && dto.Treatment != null)
                {
                    RiskRegisterService.DeleteThreatAndTreatment(dto.Threat);
                    ThreatsAndTreatmentsSource.RemoveCurrent();
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error deleting Threat/Treatment"));
            }
        }

        #endregion

        #region Documentation methods

        /// <summary>
        /// Builds a documentation record that holds just this control and document in the current
        /// project and asks the service to delete it. The grid and the cached Treatment are updated
        /// only after that call returns.
        /// </summary>
        internal void DisassociateSelectedDocumentFromIsoControl()
        {
            try
            {
                Iso27001Control isoControl = IsoControlsSource.Current as Iso27001Control;
                IsmsDocumentLink docLink = DocumentSource.Current as IsmsDocumentLink;

                if (isoControl != null && docLink != null)
                {
                    Iso27001ControlDocumentation isoControlDocs = new Iso27001ControlDocumentation
                                                                      {
                                                                          ProjectID = UserSession.CurrentProject.ID,
                                                                          IsoControl = isoControl
                                                                      };
                    isoControlDocs.AddDocument(docLink);
                    DocumentService.DeleteIso27001ControlDocumentation(isoControlDocs);
                    DocumentSource.RemoveCurrent();

                    // Remove document from the related ThreatsAndTreatmentsSource currentItem.Treatment
                    ThreatAndTreatmentDTO dto = _threatsAndTreatmentsSource.Current as ThreatAndTreatmentDTO;
                    if (dto != null)
                    {
                        Iso27001ControlDocumentation docs = dto.Treatment[isoControl.ID];
                        if (docs != null)
                        {
                            // Keeps the cached documentation in step with the grid, so selecting
                            // this control again does not show the removed document.
                            docs.RemoveDocument(docLink);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error disassociating document with ISO control"));
            }
        }
        
        /// <summary>
        /// Links one document to the selected control in the service, then adds it to the grid and
        /// to the cached Treatment. A null document, a missing control, or a document already in
        /// the current list is reported as an error and nothing is saved.
        /// </summary>
        internal void AssociateDocumentsWithSelectedIsoControl(IsmsDocumentLink docLink)
        {
            try
            {
                if (docLink == null)
                {
                    throw new Exception("No ISMS document specified");
                }
                
                Iso27001Control control = IsoControlsSource.Current as Iso27001Control;
                if (control != null)
                {
                    // Checks only the documents now shown for this control, which is the list
                    // built when the control became current.
                    if (_documentsList.Contains(docLink))
                    {
                        throw new Exception("Selected document is already associated with the currently selected ISO control");
                    }

                    Iso27001ControlDocumentation isoControlDocs = new Iso27001ControlDocumentation
                                                                      {
                                                                          IsoControl = control,
                                                                          ProjectID = UserSession.CurrentProject.ID,
                                                                      };
                    isoControlDocs.AddDocument(docLink);
                    DocumentService.AddIso27001ControlDocumentation(isoControlDocs);
                    DocumentSource.Add(docLink);

                    // Update related ThreatsAndTreatmentsSource currentItem.Treatment if it exists (as it may not if list is empty)
                    ThreatAndTreatmentDTO dto = _threatsAndTreatmentsSource.Current as ThreatAndTreatmentDTO;
                    if (dto != null)
                    {
                        // The cache is updated only when it already holds documentation for this
                        // control; otherwise only the grid shows the new link until the treatment
                        // is reloaded.
                        Iso27001ControlDocumentation docs = dto.Treatment[control.ID];
                        if (docs != null)
                        {
                            docs.AddDocument(docLink);
                        }
                    }
                }
                else
                {
                    throw new Exception("No ISO 27001 control is currently selected");
                }
            }
            catch (Exception ex)
            {
                OnErrorOccurred(new ErrorInfoEventArgs(ex.Message, "Error associating document with ISO control"));
            }
            
        }

        #endregion
    }
}
