/*
 * Builds a Project from a database row and names the columns of the project table. The ID and name
 * go to the constructor, and StartDate is set as nullable from the same reader.
 */
using System;
using System.Data;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Infrastructure.Helper;

namespace IsmsExplorer.Infrastructure.Repositories
{
    class ProjectFactory : IEntityFactory<Project>
    {
        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string Name = "Name";
            public const string StartDate = "StartDate";
            public const string ScopeDocumentID = "ScopeDocumentID";
            public const string SoaDocumentID = "SoaDocumentID";
        }

        #region Implementation of IEntityFactory<Project>

        /// <summary>
        /// StartDate becomes null when the column holds DBNull. Otherwise the raw value is cast to
        /// DateTime?, which throws InvalidCastException if the column does not hold a DateTime.
        /// </summary>
        public Project BuildEntity(IDataReader reader)
        {
            return new Project(DataHelper.GetInteger(reader[FieldNames.ID]), reader[FieldNames.Name].ToString())
            {
                StartDate = (reader.IsDBNull(reader.GetOrdinal(ProjectFactory.FieldNames.StartDate)) ?
                 null : (DateTime?)reader[ProjectFactory.FieldNames.StartDate])
            };
        }

        #endregion
    }
}
