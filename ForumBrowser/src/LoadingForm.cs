/*
 * A FadingForm that reports that a named user is being added. Apart from TitleLabel, it hides the
 * base form's labels and shows its own message instead. It also keeps the ClientSession passed in.
 */
using System.ComponentModel;
using System.Windows.Forms;
public sealed partial class LoadingForm : FadingForm
{

    #region Form Designer Generated Code
    private IContainer components;
    private System.Windows.Forms.Label messageLabel;

    private System.Windows.Forms.Label statusLabel;
    public delegate void ResultHandler(object sender, ClientSession session);

    private ResultHandler resultHandler;
    public LoadingForm(string userName, ClientSession session)
    {
        BuildFormLayout();
        // Each chained assignment sets all three labels to false. TitleLabel is not in either
        // line, so it stays visible.
        HintLabel.Visible = DetailLabel.Visible = CaptionLabel.Visible = false;
        NoteLabel.Visible = ValueLabel.Visible = FooterLabel.Visible = false;
        // The name is placed inside quotes as given. A null name gives an empty pair of quotes,
        // because string concatenation treats null as empty.
        messageLabel.Text = "Adding new user \"" + userName + "\"...";
        this.session = session;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    private ClientSession session;
    #endregion

}
