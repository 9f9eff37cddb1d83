using System;
using System.Windows.Forms;
public sealed partial class AutoCompleteTextBox : TextBox
{
    [System.Runtime.InteropServices.DllImport("shlwapi.dll")]
    private static extern int SHAutoComplete(IntPtr hwndEdit, AutoCompleteOptions dwsfFlags);
    private AutoCompleteOptions autoCompleteOptions;
    private bool autoCompleteRequested;
    private bool handleReady;
    /// <summary>
    /// Without options, file-system completion is stored, yet it is never requested, so the
    /// parameterless constructor turns on no auto-complete.
    /// </summary>
    public AutoCompleteTextBox() : base()
    {
        autoCompleteOptions = AutoCompleteOptions.FileSystemOnly;
    }
    public AutoCompleteTextBox(AutoCompleteOptions options) : this()
    {
        autoCompleteOptions = options;
        autoCompleteRequested = true;
    }
    /// <summary>
    /// Completion needs a window handle, so it is turned on here, and never in the designer.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        if (!DesignMode)
        {
            handleReady = true;
            if (autoCompleteRequested)
            {
                EnableAutoComplete();
            }
        }
    }
}
