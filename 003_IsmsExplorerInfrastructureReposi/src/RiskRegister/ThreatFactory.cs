/*
 * Builds a Threat from the current row of a data reader, setting one property at a time from the
 * column names in FieldNames.
 */
using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Model.RiskRegister;

namespace IsmsExplorer.Infrastructure.Repositories.RiskRegister
{
    internal class ThreatFactory : IEntityFactory<Threat>
    {
        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string ProjectID = "ProjectID";
            public const string AssetID = "AssetID";
            public const string Identification = "Identification";
            public const string Description = "Description";
            public const string Vulnerability = "Vulnerability";
            public const string Likelihood = "Likelihood";
            public const string Impact = "Impact";
        }

        #region Implementation of IEntityFactory<Threat>

        /// <summary>
        /// ID, ProjectID, Impact, Likelihood and Vulnerability are read with GetInteger.
        /// Description and Identification go through object.ToString, so a DBNull becomes an empty
        /// string. Those two columns fill ThreatDescription and ThreatIdentification.
        /// </summary>
        public Threat BuildEntity(IDataReader reader)
        {
            Threat entity = new Threat();
            entity.ID = ((IDataRecord) reader)[FieldNames.ID].GetInteger();
            entity.ProjectID = ((IDataRecord) reader)[FieldNames.ProjectID].GetInteger();
            entity.Impact = ((IDataRecord) reader)[FieldNames.Impact].GetInteger();
            entity.Likelihood = ((IDataRecord) reader)[FieldNames.Likelihood].GetInteger();
            entity.ThreatDescription = ((IDataRecord) reader)[FieldNames.Description].ToString();
            entity.ThreatIdentification = ((IDataRecord) reader)[FieldNames.Identification].ToString();
            entity.Vulnerability = ((IDataRecord) reader)[FieldNames.Vulnerability].GetInteger();

            return entity;
        }

        #endregion
    }
}
