/*
 * A form that keeps the trial license status and count handed to its constructor, next to designer
 * fields for three buttons, a refresh timer, an icon, a panel and three labels.
 */
using System.ComponentModel;
using System.Windows.Forms;
public sealed partial class ItemDetailForm : System.Windows.Forms.Form
{
    private TrialLicenseManager.LicenseStatus licenseStatus;
    private int remainingCount;
    public ItemDetailForm(TrialLicenseManager.LicenseStatus status, int count)
    {
        // InitializeComponent runs before the two fields are set, so anything it triggers sees the
        // default status and a count of 0.
        InitializeComponent();
        licenseStatus = status;
        remainingCount = count;
    }

    #region Windows Form Designer generated code

    private IContainer components;
    private System.Windows.Forms.Button firstButton;
    private System.Windows.Forms.Button secondButton;
    private System.Windows.Forms.Button thirdButton;
    private System.Windows.Forms.Timer refreshTimer;
    private System.Windows.Forms.PictureBox iconPictureBox;
    private System.Windows.Forms.Panel contentPanel;
    private System.Windows.Forms.Label titleLabel;
    private System.Windows.Forms.Label messageLabel;
    private System.Windows.Forms.Label detailLabel;

    [System.Diagnostics.DebuggerStepThrough()]
    protected override void Dispose(bool disposing)
    {
        // Components are released only on an explicit Dispose call, not during finalization.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    #endregion


}
