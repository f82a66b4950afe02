/*
 * Reads the ISO 27001 catalogue of sections, subsections and controls from SQL Server through an
 * Enterprise Library Database. Each query selects the columns named by a factory's FieldNames.
 * Rows are turned into entities by a factory obtained from EntityFactoryBuilder for the requested
 * type. The recursive finders walk down the hierarchy, running one query per parent, and a lookup
 * by document goes through the Iso27001ControlDocuments table. Every write method and the
 * single-key finders throw NotImplementedException.
 */
using IsmsExplorer.Infrastructure.RepositoryFramework;
using Iso = IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Model.Iso27001;
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data.Common;
using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;

namespace IsmsExplorer.Infrastructure.Repositories.Iso27001
{
    class Iso27001ControlRepository : RepositoryBase<IsmsExplorer.Model.Iso27001.Iso27001ControlBase>, IIso27001ControlRepository
    {
        #region Fields

        /// <summary>
        /// This is resolved from the Enterprise Library container in the constructor, and every
        /// query in the class runs through it.
        /// </summary>
        private Database _db;
        private IEntityFactory<Iso27001ControlSection> _sectionFactory;
        private IEntityFactory<Iso27001ControlSubsection> _subsectionFactory;
        private IEntityFactory<Iso27001Control> _controlFactory;

        #endregion

        public Iso27001ControlRepository()
            : this(null)
        {
        }

        public Iso27001ControlRepository(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
            _db = EnterpriseLibraryContainer.Current.GetInstance<Database>();
            _sectionFactory = EntityFactoryBuilder<Iso27001ControlSection>.BuildFactory<Iso27001ControlSection>();
            _subsectionFactory = EntityFactoryBuilder<Iso27001ControlSubsection>.BuildFactory<Iso27001ControlSubsection>();
            _controlFactory = EntityFactoryBuilder<Iso27001Control>.BuildFactory<Iso27001Control>();
        }

        #region Implementation of RepositoryBase<Iso27001ControlBase>

        public override Iso27001ControlBase FindBy(object key)
        {
            throw new NotImplementedException();
        }

        public override IList<Iso27001ControlBase> FindAll()
        {
            throw new NotImplementedException();
        }

        protected override void PersistNewItem(Iso27001ControlBase item)
        {
            throw new NotImplementedException();
        }

        protected override void PersistUpdatedItem(Iso27001ControlBase item)
        {
            throw new NotImplementedException();
        }

        protected override void PersistDeletedItem(Iso27001ControlBase item)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Private

        /// <summary>
        /// The caller owns the returned reader and must dispose it. The helpers below do this with
        /// using blocks.
        /// </summary>
        protected IDataReader ExecuteReader(string sql)
        {
            DbCommand cmd = _db.GetSqlStringCommand(sql);
            return _db.ExecuteReader(cmd);
        }

        /// <summary>
        /// A factory is requested from EntityFactoryBuilder for every row, using the type T chosen
        /// by the caller.
        /// </summary>
        protected virtual T BuildEntityFromReader<T>(IDataReader reader) where T : Iso27001ControlBase
        {
            IEntityFactory<T> factory = EntityFactoryBuilder<T>.BuildFactory<T>();
            return factory.BuildEntity(reader);
        }

        /// <summary>
        /// Only the first row is used, and the result is null when the query returns no rows.
        /// </summary>
        protected virtual T BuildEntityFromSql<T>(string sql) where T : Iso27001ControlBase
        {
            T result = null;
            using(IDataReader reader = ExecuteReader(sql))
            {
                if (reader.Read())
                {
                    result = BuildEntityFromReader<T>(reader);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns an empty list, not null, when the query yields no rows.
        /// </summary>
        protected virtual IList<T> BuildEntitiesFromSql<T>(string sql) where T : Iso27001ControlBase
        {
            List<T> items = new List<T>();
            using (IDataReader reader = ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    items.Add(BuildEntityFromReader<T>(reader));
                }
            }
            return items;
        }

        #endregion

        #region Implementation of IIso27001ControlRepository

        /// <summary>
        /// With recursive set, each section's subsections are loaded, and their controls with them.
        /// Two sections with three subsections each cost 1 + 2 + 6 = 9 queries.
        /// </summary>
        public IList<Iso27001ControlSection> FindAllSections(bool recursive)
        {
            IList<Iso27001ControlSection> results;
            string Sql =
                string.Format("SELECT {0},{1},{2} FROM [Iso27001ControlSections] ICS",
                    Iso27001ControlSectionFactory.FieldNames.ID,
                    Iso27001ControlSectionFactory.FieldNames.ReferenceID,
                    Iso27001ControlSectionFactory.FieldNames.Name);
            results = BuildEntitiesFromSql<Iso27001ControlSection>(Sql);
            if (recursive)
            {
                foreach (Iso27001ControlSection section in results)
                {
                    section.Subsections = FindAllSubsections(section, recursive);
                }
            }
            return results;
        }

        /// <summary>
        /// A null section drops the WHERE clause, so every subsection in the table is returned.
        /// recursive then loads the controls of each one with one query per subsection.
        /// </summary>
        public IList<Iso27001ControlSubsection> FindAllSubsections(Iso27001ControlSection section, bool recursive)
        {
            IList<Iso27001ControlSubsection> results;
            StringBuilder Sql = new StringBuilder();
            Sql.AppendFormat("SELECT {0},{1},{2},{3} FROM [Iso27001ControlSubsections] Sub",
                Iso27001ControlSubsectionFactory.FieldNames.ID,
                Iso27001ControlSubsectionFactory.FieldNames.ReferenceID,
                Iso27001ControlSubsectionFactory.FieldNames.Name,
                Iso27001ControlSubsectionFactory.FieldNames.Objective);
            if (section != null)
            {
                Sql.AppendFormat(" WHERE Sub.{0}={1}",Iso27001ControlSubsectionFactory.FieldNames.SectionID, 
                    Helper.DataHelper.GetSqlValue(section.ID));
            }
            results = BuildEntitiesFromSql<Iso27001ControlSubsection>(Sql.ToString());
            if (recursive)
            {
                foreach (Iso27001ControlSubsection subsection in results)
                {
                    subsection.Controls = FindAllControls(subsection);
                }
            }
            return results;
        }

        /// <summary>
        /// A null subsection returns every control in the table, unfiltered.
        /// </summary>
        public IList<Iso.Iso27001Control> FindAllControls(Iso.Iso27001ControlSubsection subsection)
        {
            IList<Iso.Iso27001Control> results;
            StringBuilder Sql = new StringBuilder();
            Sql.AppendFormat("SELECT {0},{1},{2},{3} FROM [Iso27001Controls] C",
                Iso27001ControlFactory.FieldNames.ID,
                Iso27001ControlFactory.FieldNames.ReferenceID,
                Iso27001ControlFactory.FieldNames.Name,
                Iso27001ControlFactory.FieldNames.Description);
            if (subsection != null)
            {
                Sql.AppendFormat(" WHERE C.{0}={1}", Iso27001ControlFactory.FieldNames.SubsectionID, 
                    Helper.DataHelper.GetSqlValue(subsection.ID));
            }
            results = BuildEntitiesFromSql<Iso.Iso27001Control>(Sql.ToString());
            return results;
        }

        /// <summary>
        /// Returns null when no control has this ID. AppendIso27001Control in the documentation
        /// repository relies on a match and asserts one in debug builds.
        /// </summary>
        public Iso.Iso27001Control FindControlByID(int controlID)
        {
            StringBuilder Sql = new StringBuilder();
            Sql.AppendFormat("SELECT {0},{1},{2},{3} FROM [Iso27001Controls] WHERE {4}={5}",
                Iso27001ControlFactory.FieldNames.ID,
                Iso27001ControlFactory.FieldNames.ReferenceID,
                Iso27001ControlFactory.FieldNames.Name,
                Iso27001ControlFactory.FieldNames.Description,
                Iso27001ControlFactory.FieldNames.ID,
                Helper.DataHelper.GetSqlValue(controlID));
            return BuildEntityFromSql<Iso27001Control>(Sql.ToString());
        }

        /// <summary>
        /// Uses the same query shape as FindControlByID but matches on ReferenceID. The string is
        /// formatted for SQL by DataHelper.GetSqlValue, and the first matching row is returned.
        /// </summary>
        public Iso.Iso27001Control FindControlByReferenceID(string referenceID)
        {
            StringBuilder Sql = new StringBuilder();
            Sql.AppendFormat("SELECT {0},{1},{2},{3} FROM [Iso27001Controls] WHERE {4}={5}",
     Iso27001ControlFactory.FieldNames.ID,
     Iso27001ControlFactory.FieldNames.ReferenceID,
     Iso27001ControlFactory.FieldNames.Name,
     Iso27001ControlFactory.FieldNames.Description,
     Iso27001ControlFactory.FieldNames.ReferenceID,
     Helper.DataHelper.GetSqlValue(referenceID));
            return BuildEntityFromSql<Iso27001Control>(Sql.ToString());
        }

        /// <summary>
        /// The subquery collects the distinct control IDs linked to the document within the
        /// project. The outer query returns those controls ordered by ID, each control once even if
        /// it is linked several times.
        /// </summary>
        public IList<Iso.Iso27001Control> FindAllControlsForDocument(int projectID, object documentID)
        {
            StringBuilder Sql = new StringBuilder();
            Sql.AppendFormat("SELECT {0},{1},{2},{3} FROM [Iso27001Controls] WHERE {4} IN",
                 Iso27001ControlFactory.FieldNames.ID,
                 Iso27001ControlFactory.FieldNames.ReferenceID,
                 Iso27001ControlFactory.FieldNames.Name,
                 Iso27001ControlFactory.FieldNames.Description,
                 Iso27001ControlFactory.FieldNames.ID);
            Sql.AppendFormat("(SELECT DISTINCT {0} FROM [Iso27001ControlDocuments] WHERE {1}={2} AND {3}={4}) ORDER BY {5}",
                Documents.Iso27001ControlDocumentationFactory.FieldNames.ControlID,
                Documents.Iso27001ControlDocumentationFactory.FieldNames.ProjectID, Helper.DataHelper.GetSqlValue(projectID),
                Documents.Iso27001ControlDocumentationFactory.FieldNames.DocumentID, Helper.DataHelper.GetSqlValue(documentID),
                Iso27001ControlFactory.FieldNames.ID
                );
            return BuildEntitiesFromSql<Iso.Iso27001Control>(Sql.ToString());
        }

        #endregion
    }
}
