// Stand-in for System.Design's FolderNameEditor, whose FolderBrowser.ShowDialog Mono doesn't
// implement: its FolderBrowser hands on to Windows Forms' FolderBrowserDialog.
using System.ComponentModel;

namespace System.Windows.Forms.Design
{
    public class FolderNameEditor
    {
        protected sealed class FolderBrowser : Component
        {
            /// <summary>
            /// StartLocation and Style are absent here, so the wrapped dialog's defaults always
            /// apply.
            /// </summary>
            FolderBrowserDialog dialog = new FolderBrowserDialog();

            public string Description
            {
                get { return dialog.Description; }
                set { dialog.Description = value; }
            }

            public string DirectoryPath
            {
                get { return dialog.SelectedPath; }
            }

            public DialogResult ShowDialog()
            {
                return dialog.ShowDialog();
            }

            protected override void Dispose(bool disposing)
            {
                dialog.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
