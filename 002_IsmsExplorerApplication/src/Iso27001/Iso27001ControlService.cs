/*
 * Gives read-only static access to ISO 27001 controls, sections and subsections, passing every
 * argument straight to one control repository. The repository is built in the static constructor
 * with a unit of work, but no method here calls Commit, so nothing is saved through this class.
 */
using System.Collections.Generic;
using IsmsExplorer.Infrastructure;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Iso27001;

namespace IsmsExplorer.Application.Iso27001
{
    public static class Iso27001ControlService
    {

        #region fields

        private static IUnitOfWork _unitOfWork;
        private static IIso27001ControlRepository _isoControlRepository;
        
        #endregion

        #region ctor and initialisation

        static Iso27001ControlService()
        {
            _unitOfWork = new UnitOfWork();
            // The repository is requested for Iso27001ControlBase, so one repository serves
            // sections, subsections and controls alike.
            _isoControlRepository = RepositoryFactory.GetRepository<
                    IIso27001ControlRepository, Iso27001ControlBase>(_unitOfWork);
        }
        #endregion        

        public static Iso27001Control FindControlByID(int controlID)
        {
            return _isoControlRepository.FindControlByID(controlID);
        }

        public static Iso27001Control FindControlByReferenceID(string referenceID)
        {
            return _isoControlRepository.FindControlByReferenceID(referenceID);
        }

        /// <summary>
        /// The recursive flag is passed on unchanged; what it loads beyond the sections is decided
        /// by the repository.
        /// </summary>
        public static IList<Iso27001ControlSection> FindAllSections(bool recursive)
        {
            return _isoControlRepository.FindAllSections(recursive);
        }

        public static IList<Iso27001ControlSubsection> FindAllSubsections(
            Iso27001ControlSection section, bool recursive)
        {
            return _isoControlRepository.FindAllSubsections(section, recursive);
        }

        public static IList<Iso27001Control> FindAllControls(Iso27001ControlSubsection subsection)
        {
            return _isoControlRepository.FindAllControls(subsection);
        }

        /// <summary>
        /// The document ID is untyped here and passed on unchanged.
        /// </summary>
        public static IList<Iso27001Control> FindAllControlsForDocument(int projectID, object documentID)
        {
            return _isoControlRepository.FindAllControlsForDocument(projectID, documentID);
        }
    }
}
