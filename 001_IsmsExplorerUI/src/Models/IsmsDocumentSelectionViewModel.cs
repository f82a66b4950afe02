using System.Security.Principal;
using System.Windows.Forms;

using IsmsExplorer.Model.Documents;
using IsmsExplorer.Model.Projects;

using IsmsExplorer.Application;
using IsmsExplorer.Application.Documents;
using IsmsExplorer.Application.Projects;

using IsmsExplorer.UI.Common;

namespace IsmsExplorer.UI.Models
{
	/// <summary>
	/// What the document picker shows: the document links of one ISMS, and the one chosen.
	/// </summary>
	public class IsmsDocumentSelectionViewModel
	{
		private int _projectID;
		private BindingSource _documentsSource = new BindingSource();
		
		public IsmsDocumentSelectionViewModel()
		{
		}

		/// <summary>
		/// Setting it loads the ISMS's document links; left unset (a new ISMS), the list stays
		/// empty.
		/// </summary>
		public int ProjectID
		{
			get { return _projectID; }
			set
			{
				_projectID = value;
				_documentsSource.DataSource = DocumentService.GetAllIsmsDocumentLinksForProject(value);
			}
		}

		public BindingSource DocumentsSource
		{
			get { return _documentsSource; }
		}

		/// <summary>
		/// The document at the list's current position, or null.
		/// </summary>
		public IsmsDocumentLink SelectedDocument
		{
			get { return _documentsSource.Current as IsmsDocumentLink; }
		}

	}
}
