using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model.RiskRegister;

namespace IsmsExplorer.Infrastructure.Repositories.RiskRegister
{
    /// <summary>
    /// Repository for Threats. Each threat it builds also has its Treatment loaded through the
    /// treatment repository.
    /// </summary>
    internal class ThreatRepository : SqlServerRepositoryBase<Threat>, IThreatRepository
    {
        #region [ Construction ]

        /// <summary>
        /// Constructor for instantiating the repository with a unit of work
        /// </summary>
        /// <param name="unitOfWork">Unit of work reference</param>
        public ThreatRepository(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ThreatRepository()
            : this(null)
        {
        }

        #endregion

        /// <summary>
        /// Retrieve a collection of <see cref="Threat"/> instances based on an instance of
        /// an <see cref="Asset"/> instance
        /// </summary>
        /// <param name="asset"><see cref="Asset"/> instance to use as the base for the lookup</param>
        /// <returns>Collection of matching <see cref="Threat"/> instances</returns>
        public IList<Threat> FindBy(Asset asset)
        {
            // A null asset yields an empty list rather than null, so callers can iterate the
            // result directly.
            if (asset != null)
            {
                StringBuilder sql = new StringBuilder(GetBaseQuery());
                // Filters on the asset's ID alone.
                sql.AppendFormat(" WHERE {0}={1}",ThreatFactory.FieldNames.AssetID, DataHelper.GetSqlValue(asset.ID)).Append(";");
                return BuildEntitiesFromSql(sql.ToString());
            }
            return new List<Threat>();
        }

        #region [ SqlServerRepositoryBase ]

        /// <summary>
        /// Initialise method for setting up child/dependant callbacks.  Base class implementation
        /// does not require this and is provided for convenience
        /// </summary>
        protected override void InitialiseChildCallbacks()
        {

        }

        /// <summary>
        /// Inspect the entity factory and use available child callbacks to build 
        /// out the parent entities child collections etc..
        /// </summary>
        /// <param name="sql">Sql command text</param>
        /// <returns>Built up and hydratad entity</returns>
        protected override Threat BuildEntityFromSql(string sql)
        {
            // After the base builds the threat, its Treatment is fetched through a separate
            // repository, adding a further lookup per threat. A null result skips the fetch.
            Threat threat = base.BuildEntityFromSql(sql);
            if (threat != null)
            {
                ITreatmentRepository treatmentRepo = RepositoryFactory.GetRepository<ITreatmentRepository, Treatment>();
                threat.Treatment = treatmentRepo.FindBy(threat);
            }
            return threat;
        }

        /// <summary>
        /// Inspect the entity factory and use available child callbacks to build 
        /// out the parent entities child collections etc..
        /// </summary>
        /// <param name="reader">Data reader to use for the hyndrating</param>
        /// <returns>Built up and hydratad entity</returns>
        protected override Threat BuildEntityFromReader(IDataReader reader)
        {
            // Loads the Treatment in the same way as BuildEntityFromSql, for threats read from a
            // reader.
            Threat threat = base.BuildEntityFromReader(reader);
            if (threat != null)
            {
                ITreatmentRepository treatmentRepo = RepositoryFactory.GetRepository<ITreatmentRepository, Treatment>();
                threat.Treatment = treatmentRepo.FindBy(threat);
            }
            return threat;
        }

        /// <summary>
        /// Get the base sql command which should be further qualified utilising the other 
        /// helper methods
        /// </summary>
        /// <returns>Base sql command string</returns>
        protected override string GetBaseQuery()
        {
            // Every column here is read by ThreatFactory by name, so these must stay in step with
            // its FieldNames.
            return string.Format("SELECT {0},{1},{2},{3},{4},{5},{6},{7} FROM [Threats]",
                                    ThreatFactory.FieldNames.ID,
                                    ThreatFactory.FieldNames.ProjectID,
                                    ThreatFactory.FieldNames.AssetID,
                                    ThreatFactory.FieldNames.Identification,
                                    ThreatFactory.FieldNames.Description,
                                    ThreatFactory.FieldNames.Vulnerability,
                                    ThreatFactory.FieldNames.Likelihood,
                                    ThreatFactory.FieldNames.Impact);
        }

        /// <summary>
        /// Get a base where clause for the repository.  This is a 
        /// single column where clause
        /// </summary>
        /// <returns>Base where clause ({0}={1} form)</returns>
        protected override string GetBaseWhereClause()
        {
            // There is a leading space here, and the DELETE format adds another; SQL ignores the
            // extra whitespace.
            StringBuilder baseWhere = new StringBuilder(" WHERE ");
            baseWhere.Append(ThreatFactory.FieldNames.ID).Append("={0}");
            return baseWhere.ToString();
        }

        /// <summary>
        /// Implement this method for handling the persistence of a deleted item.
        /// </summary>
        /// <param name="item"><see cref="Threat"/> instance to persist delete on</param>
        protected override void PersistDeletedItem(Threat item)
        {
            string sql = string.Format("DELETE FROM [Threats] {0}",
                                        BuildBaseWhereClause(item.ID));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(sql));
        }

        /// <summary>
        /// Implement this method for handling the persistence of a new item.
        /// </summary>
        /// <param name="item"><see cref="Threat"/> instance to persist</param>
        protected override void PersistNewItem(Threat item)
        {
            StringBuilder sql = new StringBuilder(256);
            // ID is omitted and read back through SCOPE_IDENTITY. The seven names pair by position
            // with the values {7}-{13}. item.Asset must be set, because its ID fills AssetID.
            sql.AppendFormat("INSERT INTO [Threats]({0},{1},{2},{3},{4},{5},{6}) VALUES ({7},{8},{9},{10},{11},{12},{13}); SELECT SCOPE_IDENTITY();",
                                    ThreatFactory.FieldNames.ProjectID,
                                    ThreatFactory.FieldNames.AssetID,
                                    ThreatFactory.FieldNames.Identification,
                                    ThreatFactory.FieldNames.Description,
                                    ThreatFactory.FieldNames.Vulnerability,
                                    ThreatFactory.FieldNames.Likelihood,
                                    ThreatFactory.FieldNames.Impact,
                                    DataHelper.GetSqlValue(item.ProjectID),
                                    DataHelper.GetSqlValue(item.Asset.ID),
                                    DataHelper.GetSqlValue(item.ThreatIdentification),
                                    DataHelper.GetSqlValue(item.ThreatDescription),
                                    DataHelper.GetSqlValue(item.Vulnerability),
                                    DataHelper.GetSqlValue(item.Likelihood),
                                    DataHelper.GetSqlValue(item.Impact));
            // The decimal from SCOPE_IDENTITY is converted to int and stored as the threat's key.
            item.ID = Convert.ToInt32(Database.ExecuteScalar(Database.GetSqlStringCommand(sql.ToString())));
        }

        /// <summary>
        /// Implement this method for handling the persistence of an updated item.
        /// </summary>
        /// <param name="item"><see cref="Threat"/> instance to persist edits on</param>
        protected override void PersistUpdatedItem(Threat item)
        {
            StringBuilder sql = new StringBuilder("UPDATE [Threats] SET ");
            sql.AppendFormat("{0}={1},", ThreatFactory.FieldNames.ProjectID, DataHelper.GetSqlValue(item.ProjectID));
            // AssetID is taken from item.Asset, so the threat must have an asset when it is
            // updated.
            sql.AppendFormat("{0}={1},", ThreatFactory.FieldNames.AssetID, DataHelper.GetSqlValue(item.Asset.ID));
            sql.AppendFormat("{0}={1},", ThreatFactory.FieldNames.Identification, DataHelper.GetSqlValue(item.ThreatIdentification));
            sql.AppendFormat("{0}={1},", ThreatFactory.FieldNames.Description, DataHelper.GetSqlValue(item.ThreatDescription));
            sql.AppendFormat("{0}={1},", ThreatFactory.FieldNames.Vulnerability, DataHelper.GetSqlValue(item.Vulnerability));
            sql.AppendFormat("{0}={1},", ThreatFactory.FieldNames.Likelihood, DataHelper.GetSqlValue(item.Likelihood));
            sql.AppendFormat("{0}={1},", ThreatFactory.FieldNames.Impact, DataHelper.GetSqlValue(item.Impact));
            // Removes the trailing comma left by the last SET entry.
            sql.Length -= ",".Length;
            sql.Append(" ").Append(BuildBaseWhereClause(item.ID));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(sql.ToString()));
        }
        #endregion
    }
}
