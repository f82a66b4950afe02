using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using IsmsExplorer.Application;
using IsmsExplorer.Model;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.UI.Views;
using Telerik.WinControls;

namespace IsmsExplorer.UI.Common
{
    /// <summary>
    /// A helper class to assist the user interface (UI) logic. It provides many static
    /// convenience methods such as dialog box management.
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        static UIHelper()
        {
            // One instance of each dialog is created here and reused by every call, so settings
            // from an earlier call stay unless a method sets them again. The folder dialog keeps
            // its last SelectedPath, which makes it the starting folder next time.
            UIHelper._openFileDlg = new OpenFileDialog();
            UIHelper._saveFileDlg = new SaveFileDialog();
            UIHelper._folderBrowseDlg = new FolderBrowserDialog();
        }

        /// <summary>
        /// Gets a file name for a file to be opened.
        /// </summary>
        /// <param name="title">The title of the file dialog box.</param>
        /// <param name="filter">
        /// The filter to be placed on the type(s) of files shown in the file
        /// dialog box.</param>
        /// <param name="owner">The dialog box's parent.</param>
        /// <returns>The file name of the file to open; <c>null</c> if the
        /// user cancels the dialog box.</returns>
        public static string BrowseForFileOpen(string title = "",
            string filter = "", IWin32Window owner = null)
        {
            // Every option is set again on each call because the dialog is shared; a caller's
            // filter or title must not carry over into the next call.
            UIHelper._openFileDlg.CheckFileExists = true;
            // An empty or null filter falls back to Word, Excel, text and all files. A custom
            // filter must use the "label|pattern" pairs of FileDialog.Filter, or ShowDialog
            // throws.
            UIHelper._openFileDlg.Filter = string.IsNullOrEmpty(filter) ?
                "Word documents (*.doc, *.docx)|*.doc;*.docx|Excel documents (*.xls, *.xlsx)|*.xls;*.xlsx|Text files (*.txt)|*.txt|All Files (*.*)|*.*" :
                    filter;
            // FilterIndex counts from 1, so this selects the first filter pair, which is Word
            // documents under the default filter.
            UIHelper._openFileDlg.FilterIndex = 1;
            UIHelper._openFileDlg.Multiselect = false;
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so relative paths elsewhere keep working.
            UIHelper._openFileDlg.RestoreDirectory = true;
            UIHelper._openFileDlg.Title = title;
            if (UIHelper._openFileDlg.ShowDialog(owner) == DialogResult.OK)
            {
                // Multiselect is off, so FileName is the only selection.
                return UIHelper._openFileDlg.FileName;
            }
            return null;
        }

        /// <summary>
        /// Gets a file name for a file to be saved.
        /// </summary>
        /// <param name="title">The title of the file dialog box.</param>
        /// <param name="filter">
        /// The filter to be placed on the type(s) of files shown in the file
        /// dialog box.</param>
        /// <param name="owner">The dialog box's parent.</param>
        /// <returns>A string containing the file name of the file to be saved;
        /// <c>null</c> if the user cancels the dialog box.</returns>
        public static string BrowseForFileSave(string title = "",
            string filter = "", IWin32Window owner = null)
        {
            // The file to be saved may not exist yet, so the existence check stays off.
            UIHelper._saveFileDlg.CheckFileExists = false;
            UIHelper._saveFileDlg.Filter = string.IsNullOrEmpty(filter) ?
                "Word documents (*.doc, *.docx)|*.doc;*.docx|Excel documents (*.xls, *.xlsx)|*.xls;*.xlsx|Text files (*.txt)|*.txt|All Files (*.*)|*.*" :
                    filter;
            UIHelper._saveFileDlg.FilterIndex = 1;

            UIHelper._saveFileDlg.RestoreDirectory = true;
            UIHelper._saveFileDlg.Title = title;
            // The user confirms here before an existing file is picked; callers receive the name
            // after that choice and do not prompt again.
            UIHelper._saveFileDlg.OverwritePrompt = true;
            UIHelper._saveFileDlg.ValidateNames = true;
            if (UIHelper._saveFileDlg.ShowDialog(owner) == DialogResult.OK)
            {
                return UIHelper._saveFileDlg.FileName;
            }
            return null;
        }       

        /// <summary>
        /// Gets a folder path for a path to be saved.
        /// </summary>
        /// <param name="title">The title of the folder browse dialog box.</param>
        /// <param name="owner">The dialog box's parent.</param>
        /// <returns>A string containing the path to the selected folder;
        /// <c>null</c> if the user cancels the dialog box.</returns>
        public static string BrowseForFolder(string title = "", 
            IWin32Window owner = null)
        {
            // An empty title leaves the dialog with no description text.
            UIHelper._folderBrowseDlg.Description = title;
            UIHelper._folderBrowseDlg.ShowNewFolderButton = true;
            if (UIHelper._folderBrowseDlg.ShowDialog(owner) == DialogResult.OK)
            {
                return UIHelper._folderBrowseDlg.SelectedPath;
            }
            return null;
        }

        /// <summary>
        /// Shows an error message.
        /// </summary>
        /// <param name="owner">The dialog box's parent.</param>
        /// <param name="message">The message to be shown in the message box.</param>
        /// <param name="title">The title to be shown in the message box.</param>
        public static void ShowErrorMessage(IWin32Window owner,
            string message, string title = "")
        {
            RadMessageBox.Show(owner, message, title, MessageBoxButtons.OK, 
                RadMessageIcon.Error);
        }

        /// <summary>
        /// Shows an info message.
        /// </summary>
        /// <param name="owner">The dialog box's parent.</param>
        /// <param name="message">The message to be shown in the message box.</param>
        /// <param name="title">The title to be shown in the message box.</param>
        public static void ShowInfoMessage(IWin32Window owner,
            string message, string title = "")                  
        {
            RadMessageBox.Show(owner, message, title, MessageBoxButtons.OK, 
                RadMessageIcon.Info);
        }

        /// <summary>
        /// Gets a Yes/No response to a question.
        /// </summary>
        /// <param name="owner">The dialog box's parent.</param>
        /// <param name="message">The message to be shown in the message box.</param>
        /// <param name="defaultButton">
        /// The default (pushed) button on the window.</param>
        /// <param name="title">The title to be shown in the message box.</param>
        /// <returns>A <see cref="DialogResult"/> specifying which button
        /// the user has pushed.</returns>
        public static DialogResult ShowYesNoQuestion(IWin32Window owner,
            string message, MessageBoxDefaultButton defaultButton, string title = "")
        {
            return RadMessageBox.Show(owner, message, title, MessageBoxButtons.YesNo,
                RadMessageIcon.Question, defaultButton);
        }

        /// <summary>
        /// Gets the selection index of the next available item in the
        /// specified list.
        /// </summary>
        /// <param name="deletedItemIndex">The index of the deleted item.</param>
        /// <param name="list">The list to select an item in.</param>
        /// <returns>The index of the next available item.</returns>
        public static int SelectNextAvailableItem(int deletedItemIndex,
            IList list)
        {
            // -1 is returned when the list is empty, which a list control reads as no selection.
            int selectedItemIndex = -1;
            int listCount = list.Count;
            if (listCount > 0)
            {
                // The call is made after the item has been removed, so the item that followed it
                // now has the same index. Example: with 5 items, deleting index 2 leaves 4 and
                // selects index 2. Deleting index 4, the last, leaves 4 items and selects index 3.
                if (deletedItemIndex < listCount)
                {
                    selectedItemIndex = deletedItemIndex;
                }
                else
                {
                    selectedItemIndex = listCount - 1;
                }
            }
            return selectedItemIndex;
        }

        /// <summary>
        /// Gets the selected ISO 27001 controls.
        /// </summary>
        /// <param name="owner">The dialog box's parent.</param>
        /// <param name="multiSelect">
        /// Indicates if multiple ISO 27001 controls can be selected.</param>
        /// <returns>A list of <see cref="Iso27001Control"/>.</returns>
        public static List<Iso27001Control> SelectIso27001Controls(IWin32Window owner, 
            bool multiSelect)
        {
            // An empty list, never null, is returned when the user cancels, so callers can loop
            // over the result without a check.
            List<Iso27001Control> controls = new List<Iso27001Control>();
            using (Iso27001ControlSelectionView selectionView = new Iso27001ControlSelectionView { MultipleSelection = multiSelect })
            {
                DialogResult result = selectionView.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    // Items are copied into a new list, so the result does not depend on the selection
                    // view after it closes.
                    foreach (Iso27001Control c in selectionView.SelectedControls)
                    {
                        controls.Add(c);
                    }
                }
            }
            return controls;
        }

        /// <summary>
        /// Gets the selected ISMS document.
        /// </summary>
        /// <param name="owner">The dialog box's parent.</param>
        /// <returns>The selected ISMS document link.</returns>
        public static IsmsDocumentLink SelectIsmsDocument(IWin32Window owner)
        {
            using (IsmsDocumentSelectionView selectionView = new IsmsDocumentSelectionView())
            {
                // With no current project, ProjectID is not set and the view keeps its default.
                if (UserSession.CurrentProject != null)
                {
                    selectionView.ProjectID = UserSession.CurrentProject.ID;
                }
                DialogResult result = selectionView.ShowDialog(owner);
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    return selectionView.SelectedDocument;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a name string.
        /// </summary>
        /// <param name="owner">The dialog box's parent.</param>
        /// <param name="label">The label of the name text box.</param>
        /// <param name="title">The title of the dialog box.</param>
        /// <param name="nullText">The watermark to be shown when the name text is empty.</param>
        /// <returns>The name string.</returns>
        public static string GetTextDialog(IWin32Window owner, string label, 
            string title = null, string nullText = null)
        {
            using (SimpleNameView view = new SimpleNameView { Title = title, Label = label, NullText = nullText })
            {
                if (view.ShowDialog(owner) == DialogResult.OK)
                {
                    return view.NameText;
                }
                else
                {
                    // A cancelled dialog returns an empty string, which callers cannot tell apart from
                    // an empty entry.
                    return string.Empty;
                }
            }
        }
                
        private static OpenFileDialog _openFileDlg;
        private static SaveFileDialog _saveFileDlg;
        private static FolderBrowserDialog _folderBrowseDlg;
    }
}
