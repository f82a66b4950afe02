/*
 * Lets callers list, save and look up projects through one repository and unit of work built in
 * the static constructor; only SaveProject commits.
 */
using System;
using System.Collections.Generic;
using IsmsExplorer.Infrastructure;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Projects;

namespace IsmsExplorer.Application.Projects
{
    public static class ProjectService
    {
        private static IProjectRepository _repository;
        private static IUnitOfWork _unitOfWork;

        static ProjectService()
        {
            _unitOfWork = new UnitOfWork();
            _repository = RepositoryFactory.GetRepository<IProjectRepository, Model.Projects.Project>(_unitOfWork);
        }

        #region Get Methods

        // Simply retrieve the list of all projects that currently exist in the repository
        public static IList<Model.Projects.Project> GetAllProjects()
        {
            return _repository.FindAll();
        }

        #endregion

        #region Save Methods

        public static void SaveProject(Model.Projects.Project p)
        {
            _repository[p.ID] = p;
            _unitOfWork.Commit();
        }

        /// <summary>
        /// Although it takes a whole project, only its ID is used to fetch a fresh copy from the
        /// repository; a null project gives null without a query.
        /// </summary>
        public static Model.Projects.Project GetProjectByID(Model.Projects.Project p)
        {
            if (p != null)
                return _repository.FindBy(p.ID);

            return null;
        }

        public static Model.Projects.Project GetProjectByName(string name)
        {
            // A null or empty name short-circuits to null, so the repository is never asked for an
            // empty name.
            if (!String.IsNullOrEmpty(name))
                return _repository.FindBy(name);

            return null;
        }
        #endregion
    }
}
