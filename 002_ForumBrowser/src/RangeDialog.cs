using System.Windows.Forms;
public sealed partial class RangeDialog : System.Windows.Forms.Form
{
    /// <summary>
    /// Start and end are kept as plain ints, and nothing here checks that the start is not past the
    /// end.
    /// </summary>
    private int rangeStart;
    private int rangeEnd;
    public RangeDialog(){
        InitializeComponent();
    }

    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Label startLabel;
    /// <summary>
    /// Start and end are picked with separate numeric boxes, so the two values can be changed
    /// independently.
    /// </summary>
    private System.Windows.Forms.NumericUpDown startUpDown;
    private System.Windows.Forms.Label endLabel;
    private System.Windows.Forms.NumericUpDown endUpDown;
    private System.Windows.Forms.Label descriptionLabel;

    /// <summary>
    /// Disposing the components container frees the designer-made parts that were added to it.
    /// </summary>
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
    #endregion


}
