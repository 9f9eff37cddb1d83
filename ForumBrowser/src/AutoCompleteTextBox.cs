/*
 * A TextBox that turns on Windows shell auto-completion through SHAutoComplete, limited to
 * file-system entries unless other flags are passed in. A request is only recorded in a flag at
 * first. The native call is made right away if the window handle already exists, or else from
 * OnHandleCreated once it does. In design mode the call is never made.
 */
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
    /// The SHAutoComplete flags.
    /// </summary>
    [Flags]
    public enum AutoCompleteOptions
    {
        FileSystemOnly = 0x10
    }
    /// <summary>
    /// Turns completion on now if the handle exists, or else once it is created.
    /// </summary>
    public void EnableAutoComplete()
    {
        autoCompleteRequested = true;
        // SHAutoComplete needs a live edit handle, so without one the call waits until
        // OnHandleCreated sets handleReady and calls back here.
        if (handleReady)
        {
            SHAutoComplete(Handle, autoCompleteOptions);
        }
    }
    public AutoCompleteTextBox() : base()
    {
        autoCompleteOptions = AutoCompleteOptions.FileSystemOnly;
    }
    public AutoCompleteTextBox(AutoCompleteOptions options) : this()
    {
        autoCompleteOptions = options;
        // Marking the request here means the given flags are applied as soon as the handle is
        // created, with no separate EnableAutoComplete call.
        autoCompleteRequested = true;
    }
    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        // In design mode handleReady stays false, so even an explicit EnableAutoComplete call only
        // sets the flag and makes no native call.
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
