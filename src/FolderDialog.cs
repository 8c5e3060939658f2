/*
 * Wraps a folder-picking dialog: callers show it, optionally with their own prompt, then read Path
 * for the chosen directory.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace PRILELIN
{
    internal class FolderDialog: FolderNameEditor
    {
        /// <summary>
        /// FolderBrowser is the protected nested type of FolderNameEditor, reachable here because
        /// this class derives from it.
        /// </summary>
        FolderBrowser fDialog = new FolderBrowser();
        public FolderDialog()
        {

        }

        public DialogResult DisplayDialog()
        {
            return DisplayDialog("选择目标文件夹:");
        }

        public DialogResult DisplayDialog(string description)
        {
            fDialog.Description = description;
            return fDialog.ShowDialog();
        }

        public string Path
        {
            get
            {
                return fDialog.DirectoryPath;
            }
        }

        ~FolderDialog()
        {
            // The browser is disposed only when the garbage collector finalizes this object.
            fDialog.Dispose();
        }
    }
    
}
