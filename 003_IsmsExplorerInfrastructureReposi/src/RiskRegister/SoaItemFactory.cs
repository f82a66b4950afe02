/*
 * Maps the current row of a data reader to a SoaItem, the nested type made available by the using
 * static directive. The ID column is passed to the constructor, and the other columns are set
 * through the object initializer.
 */
using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Infrastructure.Helper;
using static IsmsExplorer.Model.RiskRegister.StatementOfApplicability;

namespace IsmsExplorer.Infrastructure.Repositories.RiskRegister
{
    class SoaItemFactory : IEntityFactory<SoaItem>
    {
        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string ProjectID = "ProjectID";
            public const string ControlID = "ControlID";
            public const string Description = "Description";
            public const string Adopted = "Adopted";
            public const string Justification = "Justification";
            public const string Reference = "Reference";
        }

        #region Implementation of IEntityFactory<SoaItem>

        /// <summary>
        /// Adopted is read with GetBoolean and Description with GetString. Justification and
        /// Reference use object.ToString, which turns a DBNull into an empty string. The reader
        /// must already be positioned on a row.
        /// </summary>
        public SoaItem BuildEntity(IDataReader reader)
        {
            return new SoaItem(((IDataRecord)reader)[FieldNames.ID].GetInteger())
                       {
                           ProjectID = ((IDataRecord) reader)[FieldNames.ProjectID].GetInteger(),
                           ControlID = ((IDataRecord) reader)[FieldNames.ControlID].GetInteger(),
                           Description = ((IDataRecord) reader)[FieldNames.Description].GetString(),
                           Adopted = ((IDataRecord) reader)[FieldNames.Adopted].GetBoolean(),
                           Justification = ((IDataRecord) reader)[FieldNames.Justification].ToString(),
                           Reference = ((IDataRecord) reader)[FieldNames.Reference].ToString()
                       };
        }

        #endregion
    }
}
