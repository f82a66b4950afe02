/*
 * Declares treatment storage with a lookup by the threat it addresses, and bulk linking or
 * unlinking of a list of ISO 27001 controls to a treatment.
 */
using System.Collections.Generic;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Iso27001;

namespace IsmsExplorer.Model.RiskRegister
{
    public interface ITreatmentRepository : IRepository<Treatment>
    {
        Treatment FindBy(Threat threat);

        void AssociateIsoControls(Treatment treatment, IList<Iso27001Control> controls);

        void DisassociateIsoControls(Treatment treatment, IList<Iso27001Control> controls);
    }
}
