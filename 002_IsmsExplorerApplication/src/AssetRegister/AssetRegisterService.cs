/*
 * Offers static save, fetch and delete operations for asset locations, asset categories, owner
 * roles and assets, each a thin pass-through to its repository. All four repositories are built
 * once, in the static constructor, around one shared unit of work. Save and delete methods change
 * the repository and then call Commit on that shared unit, while the fetch methods only query and
 * never commit.
 */
using IsmsExplorer.Infrastructure;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.AssetRegister;
using System.Collections.Generic;
using ModelProject = IsmsExplorer.Model.Projects;

namespace IsmsExplorer.Application.AssetRegister
{
    public static class AssetRegisterService
    {

        #region fields

        /// <summary>
        /// Created in the static constructor and handed to every repository, so each Commit here
        /// acts on the one unit the four repositories share.
        /// </summary>
        private static IUnitOfWork _unitOfWork;
        private static IAssetRepository _assetRepository;
        private static IAssetCategoryRepository _assetCategoryRepository;
        private static ILocationRepository _locationRepository;
        private static IRoleRepository _roleRepository;
        
        #endregion

        #region ctor and initialisation

        /// <summary>
        /// Runs once, before the first member is used; if building a repository throws, the type
        /// cannot be initialised and every later call fails with TypeInitializationException.
        /// </summary>
        static AssetRegisterService()
        {
            _unitOfWork = new UnitOfWork();
            _assetRepository = RepositoryFactory.GetRepository<
                    IAssetRepository, Asset>(_unitOfWork);
            _assetCategoryRepository = RepositoryFactory.GetRepository<
                    IAssetCategoryRepository, AssetCategory>(_unitOfWork);
            _locationRepository = RepositoryFactory.GetRepository<
                    ILocationRepository, Location>(_unitOfWork);
            _roleRepository = RepositoryFactory.GetRepository<
                    IRoleRepository, Role>(_unitOfWork);
        }
        #endregion

        public static Location GetAssetLocationByName(string name)
        {
            return _locationRepository.FindBy(name);
        }

        public static void SaveAssetLocation(Location location)
        {
            // The indexer is keyed by the location's own ID, so a null location throws
            // NullReferenceException before Commit is reached; the same pattern holds for the
            // other save methods.
            _locationRepository[location.ID] = location;
            _unitOfWork.Commit();
        }

        public static IList<Location> GetAllAssetLocations()
        {
            return _locationRepository.FindAll();
        }

        public static void DeleteAssetLocation(Location location)
        {
            _locationRepository.Remove(location);
            _unitOfWork.Commit();
        }

        public static AssetCategory GetAssetCategoryByName(string name)
        {
            return _assetCategoryRepository.FindBy(name);
        }

        public static void SaveAssetCategory(AssetCategory assetCategory)
        {
            _assetCategoryRepository[assetCategory.ID] = assetCategory;
            _unitOfWork.Commit();
        }

        public static IList<AssetCategory> GetAllAssetCategories()
        {
            return _assetCategoryRepository.FindAll();
        }

        public static void DeleteAssetCategory(AssetCategory assetCategory)
        {
            _assetCategoryRepository.Remove(assetCategory);
            _unitOfWork.Commit();
        }

        public static Role GetAssetOwnerRoleByName(string name)
        {
            return _roleRepository.FindBy(name);
        }

        public static void SaveAssetOwnerRole(Role role)
        {
            _roleRepository[role.ID] = role;
            _unitOfWork.Commit();
        }

        public static IList<Role> GetAllAssetOwnerRoles()
        {
            return _roleRepository.FindAll();
        }

        public static void DeleteAssetOwnerRole(Role role)
        {
            _roleRepository.Remove(role);
            _unitOfWork.Commit();
        }

        public static void SaveAsset(Asset asset)
        {
            _assetRepository[asset.ID] = asset;
            _unitOfWork.Commit();
        }

        /// <summary>
        /// Looks up assets by project rather than by name, unlike the other fetch methods; the
        /// result comes straight from the repository with no commit.
        /// </summary>
        public static IList<Asset> GetAllAssetsForProject(ModelProject::Project project)
        {
            return _assetRepository.FindBy(project);
        }

        public static void DeleteAsset(Asset asset)
        {
            _assetRepository.Remove(asset);
            _unitOfWork.Commit();
        }
    }
}
