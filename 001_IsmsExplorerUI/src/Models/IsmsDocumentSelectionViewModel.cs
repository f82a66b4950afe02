using System.Security.Principal;

using IsmsExplorer.Model.IsmsDocuments;
using IsmsExplorer.Model.Projects;

using IsmsExplorer.Application;
using IsmsExplorer.Application.Projects;

using IsmsExplorer.UI.Common;

namespace IsmsExplorer.UI.Models
{
	/// <summary>
	/// Holds no state or behaviour beyond a parameterless constructor.
	/// </summary>
	public class IsmsDocumentSelectionViewModel
	{
		
		public IsmsDocumentSelectionViewModel()
		{
		}

	}
}
