using System;
using System.Collections.Generic;
using System.Linq;
using IsmsExplorer.Application.AssetRegister;
using IsmsExplorer.Application.Documents;
using IsmsExplorer.Application.Iso27001;
using IsmsExplorer.Application.Projects;
using IsmsExplorer.Application.RiskRegister;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.Model.RiskRegister;
using Xunit;

namespace IsmsExplorer.Tests
{
    /// <summary>
    /// The service jobs against a real SQLite database made from db/schema.sql.
    /// </summary>
    public class ServiceJobTests
    {
        public ServiceJobTests()
        {
            TestDatabase.EnsureCreated();
        }

        internal static Project NewProject()
        {
            Project project = new Project(TestDatabase.UniqueName("ISMS")) { StartDate = new DateTime(2024, 3, 1, 10, 11, 12) };
            ProjectService.SaveProject(project);
            return project;
        }

        internal static Asset NewAsset(Project project)
        {
            AssetCategory category = new AssetCategory(TestDatabase.UniqueName("Category"));
            Location location = new Location(TestDatabase.UniqueName("Location"));
            Role owner = new Role(TestDatabase.UniqueName("Role"));
            AssetRegisterService.SaveAssetCategory(category);
            AssetRegisterService.SaveAssetLocation(location);
            AssetRegisterService.SaveAssetOwnerRole(owner);
            Asset asset = new Asset(0, TestDatabase.UniqueName("Asset"), 3)
            {
                Project = project, Category = category, Location = location, Owner = owner
            };
            AssetRegisterService.SaveAsset(asset);
            return asset;
        }

        [Fact]
        public void ProjectIsCreatedAndFoundByNameWhateverTheCase()
        {
            Project project = NewProject();

            Project found = ProjectService.GetProjectByName(project.Name.ToUpperInvariant());
            Assert.True(project.ID > 0);
            Assert.Equal(project.ID, found.ID);
            Assert.Equal(project.StartDate, found.StartDate);
        }

        [Fact]
        public void CatalogueHoldsAnnexAOfIso27001In2005Edition()
        {
            var sections = Iso27001ControlService.FindAllSections(true);

            Assert.Equal(11, sections.Count);
            Assert.Equal(39, sections.Sum(s => s.Subsections.Count));
            Assert.Equal(133, sections.Sum(s => s.Subsections.Sum(sub => sub.Controls.Count)));
            Assert.Equal("A.5.1.1", Iso27001ControlService.FindControlByID(1).ReferenceID);
        }

        [Fact]
        public void AssetCategoryWithQuotesInItsNameIsAddedRenamedAndDeleted()
        {
            // A quote in the name must be doubled, and the N'...' lookup rewritten only outside it.
            string name = TestDatabase.UniqueName("O'Brien N'Lab");
            AssetCategory category = new AssetCategory(name);

            AssetRegisterService.SaveAssetCategory(category);
            Assert.Equal(category.ID, AssetRegisterService.GetAssetCategoryByName(name).ID);

            category.Name = name + " renamed";
            AssetRegisterService.SaveAssetCategory(category);
            Assert.Equal(name + " renamed", AssetRegisterService.GetAllAssetCategories().Single(c => c.ID == category.ID).Name);

            AssetRegisterService.DeleteAssetCategory(category);
            Assert.Null(AssetRegisterService.GetAssetCategoryByName(name + " renamed"));
        }

        [Fact]
        public void LocationAndOwnerRoleAreAddedRenamedAndDeleted()
        {
            Location location = new Location(TestDatabase.UniqueName("Server room"));
            Role role = new Role(TestDatabase.UniqueName("IT manager"));
            AssetRegisterService.SaveAssetLocation(location);
            AssetRegisterService.SaveAssetOwnerRole(role);

            location.Name += " 2";
            role.Name += " 2";
            AssetRegisterService.SaveAssetLocation(location);
            AssetRegisterService.SaveAssetOwnerRole(role);
            Assert.Equal(location.ID, AssetRegisterService.GetAssetLocationByName(location.Name).ID);
            Assert.Equal(role.ID, AssetRegisterService.GetAssetOwnerRoleByName(role.Name).ID);

            AssetRegisterService.DeleteAssetLocation(location);
            AssetRegisterService.DeleteAssetOwnerRole(role);
            Assert.DoesNotContain(AssetRegisterService.GetAllAssetLocations(), l => l.ID == location.ID);
            Assert.DoesNotContain(AssetRegisterService.GetAllAssetOwnerRoles(), r => r.ID == role.ID);
        }

        [Fact]
        public void AssetOfAProjectIsAddedChangedAndDeleted()
        {
            Project project = NewProject();
            Asset asset = NewAsset(project);

            asset.ValueCIA = 5;
            AssetRegisterService.SaveAsset(asset);
            Asset loaded = AssetRegisterService.GetAllAssetsForProject(project).Single();
            Assert.Equal(5, loaded.ValueCIA);
            // Separately loaded lookups equal the asset's own, so the asset screen can select them.
            Assert.Equal(asset.Category, loaded.Category);

            AssetRegisterService.DeleteAsset(loaded);
            Assert.Empty(AssetRegisterService.GetAllAssetsForProject(project));
        }

        [Fact]
        public void ThreatWithTreatmentIsSavedLinkedToControlsAndDeletedWithItsTreatment()
        {
            Project project = NewProject();
            Asset asset = NewAsset(project);
            Threat threat = new Threat(0, asset) { ProjectID = project.ID, ThreatIdentification = "Fire", Likelihood = 2 };
            threat.Treatment = new Treatment { ProjectID = project.ID, Reference = "Extinguishers", V = 1 };

            RiskRegisterService.SaveThreatAndTreatment(threat);
            Iso27001Control[] controls = { Iso27001ControlService.FindControlByID(1), Iso27001ControlService.FindControlByID(2) };
            RiskRegisterService.AssociateIsoControls(threat.Treatment, controls);
            RiskRegisterService.DisassociateIsoControls(threat.Treatment, new[] { controls[0] });

            Threat loaded = RiskRegisterService.GetThreatsForAsset(asset).Single();
            Treatment treatment = RiskRegisterService.GetTreatmentForThreat(loaded);
            Assert.Equal("Fire", loaded.ThreatIdentification);
            Assert.Equal("Extinguishers", treatment.Reference);
            Assert.Equal(new[] { "A.5.1.2" }, treatment.IsoControlList.Select(c => c.ReferenceID));

            loaded.Asset = asset;
            RiskRegisterService.DeleteThreatAndTreatment(loaded);
            Assert.Empty(RiskRegisterService.GetThreatsForAsset(asset));
            Assert.Null(RiskRegisterService.GetTreatmentForThreat(loaded));
        }

        [Fact]
        public void EmptySoaTemplateIsSavedInCatalogueOrderAndReadBack()
        {
            Project project = NewProject();
            StatementOfApplicability soa = new StatementOfApplicability();
            foreach (Iso27001Control control in Iso27001ControlService.FindAllControls(null))
                soa.Items.Add(new StatementOfApplicability.SoaItem { ProjectID = project.ID, ControlID = control.ID });

            // 133 new items all with ID 0 in one commit: each must be written once, in order.
            RiskRegisterService.SaveStatementOfApplicability(soa);

            List<StatementOfApplicability.SoaItem> items = RiskRegisterService.GetStatementOfApplicability(project.ID).Items;
            Assert.Equal(133, items.Count);
            Assert.Equal(Enumerable.Range(1, 133), items.OrderBy(i => i.ID).Select(i => i.ControlID));
            Assert.False(items[0].Adopted);
        }

        [Fact]
        public void DocumentLinkIsSavedLinkedToAControlListedAndDeleted()
        {
            Project project = NewProject();
            IsmsDocumentLink link = new IsmsDocumentLink { ProjectID = project.ID, DocumentName = "Policy", DocumentURL = "/docs/policy.odt" };
            DocumentService.SaveIsmsDocumentLink(link);

            Iso27001ControlDocumentation documentation = new Iso27001ControlDocumentation
            {
                ProjectID = project.ID, IsoControl = Iso27001ControlService.FindControlByID(1)
            };
            documentation.AddDocument(link);
            DocumentService.AddIso27001ControlDocumentation(documentation);

            Assert.Equal("Policy", DocumentService.GetAllIsmsDocumentLinksForProject(project.ID).Single().DocumentName);
            Assert.Equal(new[] { "A.5.1.1" },
                Iso27001ControlService.FindAllControlsForDocument(project.ID, link.DocumentID).Select(c => c.ReferenceID));

            DocumentService.DeleteIso27001ControlDocumentation(documentation);
            DocumentService.DeleteIsmsDocumentLink(link);
            Assert.Empty(Iso27001ControlService.FindAllControlsForDocument(project.ID, link.DocumentID));
            Assert.Empty(DocumentService.GetAllIsmsDocumentLinksForProject(project.ID));
        }
    }
}
