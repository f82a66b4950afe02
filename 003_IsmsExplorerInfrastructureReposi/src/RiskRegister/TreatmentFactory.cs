/*
 * Builds a Treatment from one database row and names the columns of the treatment table. Each
 * value is read by its column name, so the query that feeds the reader must select every column
 * used here. Integer columns go through DataHelper.GetInteger, and Reference is taken as text.
 */
using System.Data;
using IsmsExplorer.Model.RiskRegister;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;

namespace IsmsExplorer.Infrastructure.Repositories.RiskRegister
{
    class TreatmentFactory : IEntityFactory<Treatment>
    {
        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string ProjectID = "ProjectID";
            public const string ThreatID = "ThreatID";
            public const string Reference = "Reference";
            public const string V = "V";
            public const string L = "L";
            public const string I = "I";
        }

        #region Implementation of IEntityFactory<Treatment>

        public Treatment BuildEntity(IDataReader reader)
        {
            Treatment entity = new Treatment();
            entity.ID = DataHelper.GetInteger(reader[FieldNames.ID]);
            entity.ProjectID = DataHelper.GetInteger(reader[FieldNames.ProjectID]);
            entity.Reference = reader[FieldNames.Reference].ToString();
            entity.V = DataHelper.GetInteger(reader[FieldNames.V]);
            entity.L = DataHelper.GetInteger(reader[FieldNames.L]);
            entity.I = DataHelper.GetInteger(reader[FieldNames.I]);
            return entity;
        }

        #endregion
    }
}
