/*
 * Saves, fetches and deletes threats, their treatments and statement-of-applicability items
 * through three repositories that share one unit of work built in the static constructor. Each
 * change method stages its work on one or more repositories and then makes a single Commit, so
 * multi-item operations such as saving a whole statement or deleting a list of items are committed
 * together. Fetch methods only query. Deleting a whole statement first reads it back through
 * GetStatementOfApplicability and then removes its items one by one.
 */
using IsmsExplorer.Infrastructure;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.RiskRegister;
using System.Collections.Generic;
using System.Diagnostics;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Model.AssetRegister;
using static IsmsExplorer.Model.RiskRegister.StatementOfApplicability;

namespace IsmsExplorer.Application.RiskRegister
{
    public static class RiskRegisterService
    {

        #region fields

        private static IUnitOfWork _unitOfWork;
        private static Model.RiskRegister.IThreatRepository _threatRepository;
        private static Model.RiskRegister.ITreatmentRepository _treatmentRepository;
        private static ISoaItemRepository _soaRepository;
                
        #endregion

        #region ctor and initialisation

        static RiskRegisterService()
        {
            _unitOfWork = new UnitOfWork();
            _threatRepository = RepositoryFactory.GetRepository<
                    Model.RiskRegister.IThreatRepository, Threat>(_unitOfWork);
            _treatmentRepository = RepositoryFactory.GetRepository<
                    Model.RiskRegister.ITreatmentRepository, Treatment>(_unitOfWork);
            _soaRepository = RepositoryFactory.GetRepository<
                    Model.RiskRegister.ISoaItemRepository, SoaItem>(_unitOfWork);
        }

        #endregion

        public static void SaveThreat(Threat threat)
        {
            _threatRepository[threat.ID] = threat;
            _unitOfWork.Commit();
        }

        public static void SaveTreatment(Treatment treatment)
        {
            _treatmentRepository[treatment.ID] = treatment;
            _unitOfWork.Commit();
        }

        public static void SaveSoaItem(SoaItem item)
        {
            _soaRepository[item.ID] = item;
            _unitOfWork.Commit();
        }

        public static void SaveStatementOfApplicability(StatementOfApplicability soa)
        {
            // Every item of the statement is assigned under its ID before the one Commit below; an
            // empty Items list still reaches Commit.
            foreach (SoaItem item in soa.Items)
                _soaRepository[item.ID] = item;

            _unitOfWork.Commit();
        }

        public static void SaveThreatAndTreatment(Threat threat)
        {
            // The assert only fires in debug builds; the if below keeps release builds from
            // dereferencing a null threat or treatment.
            Debug.Assert(threat != null && threat.Treatment != null);
            if (threat != null && threat.Treatment != null)
            {
                _threatRepository[threat.ID] = threat;
                // Threat and treatment are both staged before one Commit, so they are committed in
                // the same call.
                _treatmentRepository[threat.Treatment.ID] = threat.Treatment;
                _unitOfWork.Commit();
            }
        }

        public static void DeleteThreatAndTreatment(Threat threat)
        {
            if (threat != null)
            {
                // Custom repository deletes from Treatment through LINQ to SQL
                // delete on cascade
                _threatRepository.Remove(threat);
                _unitOfWork.Commit();
            }
        }

        public static void DeleteSoaItem(SoaItem item)
        {
            // A null item is ignored, with no Remove and no Commit.
            if (item != null)
            {
                _soaRepository.Remove(item);
                _unitOfWork.Commit();
            }
        }

        public static void DeleteSoaItems(List<SoaItem> items)
        {
            // A null or empty list returns without touching the unit of work.
            if (items != null && items.Count > 0)
            {
                foreach (SoaItem item in items)
                    _soaRepository.Remove(item);

                _unitOfWork.Commit();
            }
        }

        public static void DeleteStatementOfApplicabilityForProject(int projectID)
        {
            // The statement is loaded by project so its items can be removed individually; a
            // missing statement or one with no items leads to no Commit.
            StatementOfApplicability soa = GetStatementOfApplicability(projectID);
            if (soa != null && soa.Items.Count > 0)
            {
                foreach (SoaItem item in soa.Items)
                    _soaRepository.Remove(item);

                _unitOfWork.Commit();
            }
        }

        /// <summary>
        /// The treatment is looked up by passing the threat itself to the repository; nothing is
        /// committed.
        /// </summary>
        public static Model.RiskRegister.Treatment GetTreatmentForThreat(
            Model.RiskRegister.Threat threat)
        {
            return _treatmentRepository.FindBy(threat);
        }

        // Use the custom repository for treatment
        // so that LINQ to SQL association methods can be used
        public static void AssociateIsoControls(Model.RiskRegister.Treatment treatment,
            IList<Iso27001Control> controls)
        {
            // Association is delegated to the treatment repository, and Commit follows only once
            // it returns.
            _treatmentRepository.AssociateIsoControls(treatment, controls);
            _unitOfWork.Commit();
        }

        public static void DisassociateIsoControls(Model.RiskRegister.Treatment treatment,
            IList<Iso27001Control> controls)
        {
            _treatmentRepository.DisassociateIsoControls(treatment, controls);
            _unitOfWork.Commit();
        }

        public static IList<Model.RiskRegister.Threat> GetThreatsForAsset(Asset asset)
        {
            return _threatRepository.FindBy(asset);
        }

        public static StatementOfApplicability GetStatementOfApplicability(int projectID)
        {
            return _soaRepository.GetStatementOfApplicability(projectID);
        }
    }
}
