using System;
using System.Linq;
using IsmsExplorer.Application.AssetRegister;
using IsmsExplorer.Application.Iso27001;
using IsmsExplorer.Application.Projects;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model.Projects;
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

        [Fact]
        public void ProjectIsCreatedAndFoundByNameWhateverTheCase()
        {
            string name = TestDatabase.UniqueName("ISMS");
            Project project = new Project(name) { StartDate = new DateTime(2024, 3, 1, 10, 11, 12) };

            ProjectService.SaveProject(project);

            Project found = ProjectService.GetProjectByName(name.ToUpperInvariant());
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
    }
}
