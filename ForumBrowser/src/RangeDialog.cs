using System.Windows.Forms;
public sealed partial class RangeDialog : System.Windows.Forms.Form
{
    /// <summary>
    /// Minutes and seconds are kept as plain ints, as they were set.
    /// </summary>
    private int minutes;
    private int seconds;
    public RangeDialog(){
        InitializeComponent();
    }

    #region Windows Form Designer generated code
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Label minutesLabel;
    /// <summary>
    /// Minutes and seconds are picked with separate numeric boxes, so the two values can be changed
    /// independently.
    /// </summary>
    private System.Windows.Forms.NumericUpDown minutesUpDown;
    private System.Windows.Forms.Label secondsLabel;
    private System.Windows.Forms.NumericUpDown secondsUpDown;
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
