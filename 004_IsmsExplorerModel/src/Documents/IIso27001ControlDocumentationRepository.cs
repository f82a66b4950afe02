/*
 * Declares access to control documentation keyed by a project ID and control ID pair, whose own ID
 * property throws. It has a finder, an indexer and an existence check, plus a query for all
 * entries tied to one treatment.
 */
using System.Collections.Generic;
using IsmsExplorer.Infrastructure.RepositoryFramework;

namespace IsmsExplorer.Model.Documents
{
    public interface IIso27001ControlDocumentationRepository : IRepository<Iso27001ControlDocumentation>
    {
        Iso27001ControlDocumentation FindByControl(int projectID, int controlID);

        Iso27001ControlDocumentation this[int projectID, int controlID] { get; set; }

        bool ExistFor(int projectID, int controlID);

        IList<Iso27001ControlDocumentation> FindByTreatment(int projectID, int treatmentID);
    }
}
