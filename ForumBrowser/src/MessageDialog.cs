/*
 * Builds a fixed-size box around one message with an OK button; the caller passes the text, sets
 * Text as the title and calls ShowDialog, as ItemsDialog does for the watch limit.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A plain message with an OK button; the caller sets the title.
/// </summary>
public sealed class MessageDialog : Form
{
    public MessageDialog(string message)
    {
        Label messageLabel = new Label();
        messageLabel.Location = new Point(12, 12);
        messageLabel.Size = new Size(300, 60);
        messageLabel.Text = message;
        Button okButton = new Button();
        // OK closes the dialog through its DialogResult alone, with no click handler, and
        // AcceptButton lets Enter do the same.
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(237, 80);
        okButton.Text = "OK";
        AcceptButton = okButton;
        ClientSize = new Size(324, 115);
        Controls.AddRange(new Control[] { messageLabel, okButton });
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterParent;
    }
}
