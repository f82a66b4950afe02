/*
 * Checks the controls catalogue as the program reads it from the test database: 11 sections, 39
 * subsections and 133 controls in total, and control ID 1 has reference A.5.1.1.
 */
using System.Linq;
using IsmsExplorer.Application.Iso27001;
using Xunit;

namespace IsmsExplorer.Tests
{
    /// <summary>
    /// The ISO 27001 controls catalogue as the program reads it from db/schema.sql.
    /// </summary>
    public class CatalogueJobTests
    {
        public CatalogueJobTests()
        {
            TestDatabase.EnsureCreated();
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
