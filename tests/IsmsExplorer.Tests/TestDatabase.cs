/*
 * Builds a fresh SQLite database from schema.sql in the test output folder, and offers helpers
 * that save uniquely named projects, assets, threats and document links through the application
 * services. The static constructor does the build. EnsureCreated has an empty body and exists only
 * so a test touches the class and that constructor runs first. The assembly attribute turns off
 * xUnit's parallel runs, since all tests write to the same file.
 */
using System;
using System.IO;
using IsmsExplorer.Application.AssetRegister;
using IsmsExplorer.Application.Documents;
using IsmsExplorer.Application.Projects;
using IsmsExplorer.Application.RiskRegister;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.Model.RiskRegister;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IsmsExplorer.Tests
{
    /// <summary>
    /// Makes the test database anew from db/schema.sql, once per run, before a service first
    /// opens it, and stores the data a job starts from. Tests share the database, so each one
    /// works with names of its own.
    /// </summary>
    internal static class TestDatabase
    {
        /// <summary>
        /// The CLR runs a static constructor once per app domain, before any member is first used,
        /// so the file is rebuilt only once per run.
        /// </summary>
        static TestDatabase()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string file = Path.Combine(folder, "IsmsExplorer.Tests.db");
            // File.Delete does not throw when the file is absent. Deleting the file drops rows
            // left by an earlier run.
            File.Delete(file);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(File.ReadAllText(Path.Combine(folder, "schema.sql")), connection))
                    command.ExecuteNonQuery();
            }
        }

        public static void EnsureCreated() { }

        public static string UniqueName(string prefix)
        {
            // The GUID's "N" form is 32 hex digits without hyphens. Keeping 8 of them gives names
            // such as "Asset 3f2a9c1b", so tests in the shared database rarely share a name.
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static Project NewProject()
        {
            Project project = new Project(UniqueName("ISMS")) { StartDate = new DateTime(2024, 3, 1, 10, 11, 12) };
            ProjectService.SaveProject(project);
            return project;
        }

        public static Asset NewAsset(Project project)
        {
            AssetCategory category = new AssetCategory(UniqueName("Category"));
            Location location = new Location(UniqueName("Location"));
            Role owner = new Role(UniqueName("Role"));
            // The category, location and owner role are saved before the asset that refers to
            // them.
            AssetRegisterService.SaveAssetCategory(category);
            AssetRegisterService.SaveAssetLocation(location);
            AssetRegisterService.SaveAssetOwnerRole(owner);
            Asset asset = new Asset(0, UniqueName("Asset"), 3)
            {
                Project = project, Category = category, Location = location, Owner = owner
            };
            AssetRegisterService.SaveAsset(asset);
            return asset;
        }

        public static Threat NewThreat(Asset asset)
        {
            Threat threat = new Threat(0, asset) { ProjectID = asset.Project.ID, ThreatIdentification = "Flood", Vulnerability = 1, Likelihood = 1, Impact = 3 };
            threat.Treatment = new Treatment { ProjectID = asset.Project.ID, Reference = "N/A", V = 1, L = 1, I = 3 };
            RiskRegisterService.SaveThreatAndTreatment(threat);
            return threat;
        }

        public static IsmsDocumentLink NewDocumentLink(Project project, string name)
        {
            IsmsDocumentLink link = new IsmsDocumentLink
            {
                ProjectID = project.ID, DocumentName = name, DocumentURL = "/srv/isms/" + name, RepositoryTypeID = 1
            };
            DocumentService.SaveIsmsDocumentLink(link);
            return link;
        }
    }
}
