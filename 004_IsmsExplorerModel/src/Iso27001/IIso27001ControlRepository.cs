using System.Collections.Generic;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Documents;

namespace IsmsExplorer.Model.Iso27001
{
    /// <summary>
    /// Isms risk register specialised repository extension
    /// to be used in conjunction with the Iso27001Control entities
    /// </summary>
    public interface IIso27001ControlRepository : IRepository<Iso27001ControlBase>
    {
        /// <summary>
        /// recursive says whether to load child subsections as well.
        /// </summary>
        IList<Iso27001ControlSection> FindAllSections(bool recursive);

        /// <summary>
        /// Return a list of subsections from this repository
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        IList<Iso27001ControlSubsection> FindAllSubsections(Iso27001ControlSection section, bool recursive);

        /// <summary>
        /// Return a list of controls from this repository that
        /// conatined within the subsection passed in
        /// </summary>
        /// <param name="subsection"></param>
        /// <returns></returns>
        IList<Iso27001Control> FindAllControls(Iso27001ControlSubsection subsection);

        /// <summary>
        /// Find a particular control (if there is one) with a const Id: <paramref name="controlID"/>
        /// </summary>
        /// <param name="controlID">The id associated with the control required</param>
        /// <returns>The control in question, or null if no control exists with the supplied ID.</returns>
        Iso27001Control FindControlByID(int controlID);

        /// <summary>
        /// ReferenceID is also the key Iso27001Control equality uses.
        /// </summary>
        Iso27001Control FindControlByReferenceID(string referenceID);

        /// <summary>
        /// documentID is typed object, so the caller must pass the kind of key the implementation
        /// expects.
        /// </summary>
        IList<Iso27001Control> FindAllControlsForDocument(int projectID, object documentID);
    }
}
