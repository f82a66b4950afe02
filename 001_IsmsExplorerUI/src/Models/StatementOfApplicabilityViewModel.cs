/*
 * Shows the statement of applicability for the current session project as a bindable list of
 * SoaDTO items. LoadStatementOfApplicabilityItems refills one list from the risk register service
 * and points the BindingSource at it. Editing saves one item and swaps it in place at the current
 * position. Refreshing and template creation reload the whole list and move to the first row, and
 * template creation first replaces the project's stored statement with one unadopted item per ISO
 * 27001 control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IsmsExplorer.Application;
using IsmsExplorer.Application.RiskRegister;
using IsmsExplorer.Model.RiskRegister;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models.DTO;
using IsmsExplorer.UI.Views;

namespace IsmsExplorer.UI.Models
{
    public class StatementOfApplicabilityViewModel : ViewModelBase<IView>
    {
        private BindingList<SoaDTO> _soaItemList;
        private BindingSource _soaItemSource = new BindingSource();

        internal BindingList<SoaDTO> SoaItemList
        {
            get { return _soaItemList; }
            set { _soaItemList = value; }
        }

        internal BindingSource SoaItemSource
        {
            get { return _soaItemSource; }
            set { _soaItemSource = value; }
        }

        public StatementOfApplicabilityViewModel()
            : this(null)
        {
        }

        public StatementOfApplicabilityViewModel(IView view)
        {
            View = view;
            LoadStatementOfApplicabilityItems();
        }

        private void LoadStatementOfApplicabilityItems()
        {
            // The same list is cleared and refilled rather than replaced, so anything holding a
            // reference to it sees the new items.
            if (_soaItemList == null)
            {
                _soaItemList = new BindingList<SoaDTO>();
            }
            else
            {
                _soaItemList.Clear();
            }

            // Requires UserSession.CurrentProject to be set; the statement is loaded for that
            // project's ID.
            var soa = RiskRegisterService.GetStatementOfApplicability(UserSession.CurrentProject.ID);
            foreach (var i in soa.Items)
            {
                _soaItemList.Add(new SoaDTO(i));
            }
            _soaItemSource.DataSource = _soaItemList;
        }

        internal void EditCurrentSoaItem(SoaDTO soaDTO)
        {
            // Only items already stored (ID above 0) that have a control are saved; anything else
            // is ignored without an error.
            if (soaDTO != null && soaDTO.ID > 0 && soaDTO.Control != null)
            {
                RiskRegisterService.SaveSoaItem(soaDTO.AsSoaItem());

                // Removing and reinserting at the current position puts the edited object into the
                // list and raises change events for bound controls. This relies on Position being
                // the row that was edited.
                int index = SoaItemSource.Position;
                SoaItemSource.RemoveAt(index);
                SoaItemSource.Insert(index, soaDTO);
            }
        }

        internal void AddNewSoaItem(SoaDTO soaDTO)
        {
            throw new NotImplementedException("Currently not adding new SoA items - create empty template and edit existing");
        }

        internal void RefreshSoaItemList(Views.StatementOfApplicabilityView view)
        {
            LoadStatementOfApplicabilityItems();
            SoaItemSource.Position = 0;
        }

        internal void CreateEmptySoaTemplate(Views.StatementOfApplicabilityView view)
        {
            // The existing items go first, as the prompt says, so a second run does not double the
            // statement.
            RiskRegisterService.DeleteStatementOfApplicabilityForProject(IsmsExplorer.Application.UserSession.CurrentProject.ID);
            var soa = new StatementOfApplicability();

            // Adds one item per control, each with ID 0, Adopted false and "N/A" as both
            // justification and reference.
            foreach (var c in Iso27001Controls.Controls)
            {
                soa.Items.Add(new StatementOfApplicability.SoaItem()
                {
                      Adopted = false
                    , ControlID = c.ID
                    , Description = c.Name
                    , ID = 0
                    , Justification = "N/A"
                    , ProjectID = IsmsExplorer.Application.UserSession.CurrentProject.ID
                    , Reference = "N/A"
                });
            }

            RiskRegisterService.SaveStatementOfApplicability(soa);

            // Reloads so the list shows what was stored, including any IDs the service assigned,
            // then selects the first row.
            LoadStatementOfApplicabilityItems();
            SoaItemSource.Position = 0;
        }
    }
}
