/*
 * Opens FolderDialog for real and answers it through Dialogs.Answer, checking the prompt, the
 * DialogResult and the chosen Path.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PRILELIN;
using Xunit;

public class FolderDialogTests
{
    [Fact]
    public void OkReturnsTheFolderSelectedInTheDialog()
    {
        FolderDialog dialog = new FolderDialog();
        DialogResult result = DialogResult.None;
        string shown = Dialogs.Answer(form =>
        {
            TreeView tree = form.Controls.OfType<TreeView>().Single();
            // Picks the node named Personal under the first root, so Path should be that special
            // folder.
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "Personal");
            return form.AcceptButton;
        }, () => result = dialog.DisplayDialog());
        // The prompt is the form's last control text; DisplayDialog with no argument is expected
        // to show this one.
        Assert.EndsWith("|选择目标文件夹:", shown);
        Assert.Equal(DialogResult.OK, result);
        Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), dialog.Path);
    }

    [Fact]
    public void CancelReturnsCancel()
    {
        DialogResult result = DialogResult.None;
        string shown = Dialogs.Answer(form => form.CancelButton, () => result = new FolderDialog().DisplayDialog("网站目录:"));
        Assert.EndsWith("|网站目录:", shown);
        Assert.Equal(DialogResult.Cancel, result);
    }
}
