/*
 * Wraps the Windows shell link COM object to build a .lnk file: each setter passes its value
 * straight to IShellLinkW, and Save writes the result through IPersistFile. A caller sets the
 * target, arguments, directory, description, icon and show command, calls Save, then Dispose to
 * release the COM object; further calls then throw because the link field is null.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

/// <summary>
/// A Windows shell link (.lnk), used to start the program with Windows.
/// </summary>
public sealed class StartupShortcut : IDisposable
{
    /// <summary>
    /// Normal is the Windows show-normal value 1, passed unchanged to SetShowCmd.
    /// </summary>
    public enum ShowCommand { Normal = 1 }

    [ComImport, Guid("00021401-0000-0000-C000-000000000046")]
    private class ShellLink { }

    /// <summary>
    /// These methods must stay in this order, because COM calls them by their slot in the interface
    /// table, not by name; reordering or removing one would call the wrong native method.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F9-0000-0000-C000-000000000046")]
    private interface IShellLinkW
    {
        void GetPath([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, int cch, IntPtr pfd, int fFlags);
        void GetIDList(out IntPtr ppidl);
        void SetIDList(IntPtr pidl);
        void GetDescription([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszName, int cch);
        void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string pszName);
        void GetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszDir, int cch);
        void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pszDir);
        void GetArguments([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszArgs, int cch);
        void SetArguments([MarshalAs(UnmanagedType.LPWStr)] string pszArgs);
        void GetHotkey(out short pwHotkey);
        void SetHotkey(short wHotkey);
        void GetShowCmd(out int piShowCmd);
        void SetShowCmd(int iShowCmd);
        void GetIconLocation([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszIconPath, int cch, out int piIcon);
        void SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string pszIconPath, int iIcon);
        void SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string pszPathRel, int dwReserved);
        void Resolve(IntPtr hwnd, int fFlags);
        void SetPath([MarshalAs(UnmanagedType.LPWStr)] string pszFile);
    }

    /// <summary>
    /// Creating the ComImport class makes the shell's link object, and the cast asks it for
    /// IShellLinkW.
    /// </summary>
    private IShellLinkW link = (IShellLinkW)new ShellLink();
    private string iconLocation = string.Empty;

    public void SetTargetPath(string path)
    {
        link.SetPath(path);
    }

    public void SetArguments(string arguments)
    {
        link.SetArguments(arguments);
    }

    public void SetWorkingDirectory(string directory)
    {
        link.SetWorkingDirectory(directory);
    }

    public void SetDescription(string description)
    {
        link.SetDescription(description);
    }

    /// <summary>
    /// The path is kept so SetIconIndex can send it again with a new index, since the shell takes
    /// path and index together; calling SetIconIndex first pairs the index with an empty path.
    /// </summary>
    public void SetIconLocation(string path)
    {
        iconLocation = path;
        link.SetIconLocation(path, 0);
    }

    public void SetIconIndex(int index)
    {
        link.SetIconLocation(iconLocation, index);
    }

    public void SetShowCommand(ShowCommand command)
    {
        link.SetShowCmd((int)command);
    }

    public void Save(string fileName)
    {
        ((IPersistFile)link).Save(fileName, true);
    }

    public void Dispose()
    {
        if (link != null)
        {
            Marshal.ReleaseComObject(link);
            link = null;
        }
    }
}
