/*
 * A base form that subclasses build on. Its window is created with the tool-window extended style.
 * It provides protected labels that derived forms such as LoadingForm show or hide. It also has a
 * timer and fields for an opacity ceiling, a fade interval and a display time, and keeps a server
 * Uri and page state for subclasses.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
public partial class FadingForm : Form
{
    [System.Runtime.InteropServices.DllImport("user32.dll")]
private static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
[System.Runtime.InteropServices.DllImport("user32.dll")]
static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

    /// <summary>
    /// WinForms reads CreateParams when it creates the window handle, so this style applies to each
    /// handle it makes. A tool window is kept off the taskbar and out of the Alt+Tab list.
    /// </summary>
    protected override System.Windows.Forms.CreateParams CreateParams
    {
        get
        {
            // Starting from the base parameters keeps every style the base form already sets, and
            // the OR below only adds one bit.
            CreateParams cp = base.CreateParams;
            cp.ExStyle |= 0x80;  // Turn on the WS_EX_TOOLWINDOW style flag
            return cp;
        }
    }

    protected Uri ServerUri;
    private PageState state;
    private double opacityLimit = 0.9;
    private int fadeInterval = 50;
    private int displayTime = 1000;
    public FadingForm()
    {
        InitializeComponent();
    }

    #region Windows Form Designer generated code
    private IContainer components;
    protected System.Windows.Forms.Label TitleLabel;
    protected System.Windows.Forms.Label HintLabel;
    protected System.Windows.Forms.Label DetailLabel;
    protected System.Windows.Forms.Label CaptionLabel;
    protected System.Windows.Forms.Label NoteLabel;
    protected System.Windows.Forms.Label ValueLabel;
    protected System.Windows.Forms.Label FooterLabel;

    private System.Windows.Forms.Timer fadeTimer;

    [System.Diagnostics.DebuggerStepThrough()]
    protected override void Dispose(bool disposing)
    {
        // disposing is true only on an explicit Dispose call, so the designer components are
        // released there. On the finalizer path only the base cleanup runs.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    private System.Windows.Forms.Button closeButton;
    #endregion
}
