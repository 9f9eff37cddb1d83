/*
 * Lets the user edit a watch's name in one text box: the caller fills it with SetOldName, shows
 * the dialog, and after OK reads the edited text with GetNewName.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asks for a new name for a watch, starting from the old one.
/// </summary>
public sealed class RenameDialog : Form
{
    private TextBox nameTextBox = new TextBox();

    public RenameDialog()
    {
        nameTextBox.Location = new Point(12, 12);
        nameTextBox.Size = new Size(300, 20);
        Button okButton = new Button();
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(156, 44);
        okButton.Text = "OK";
        Button cancelButton = new Button();
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(237, 44);
        cancelButton.Text = "Cancel";
        // Enter accepts and Escape cancels; both buttons close the dialog only through their
        // DialogResult, with no click handlers.
        AcceptButton = okButton;
        CancelButton = cancelButton;
        ClientSize = new Size(324, 79);
        Controls.AddRange(new Control[] { nameTextBox, okButton, cancelButton });
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Rename";
    }

    public void SetOldName(string name)
    {
        nameTextBox.Text = name;
    }

    public string GetNewName()
    {
        // Returns the box's text exactly as typed, with no trimming or checks, so it may be empty
        // or the same as the old name.
        return nameTextBox.Text;
    }
}
