using System.Runtime.InteropServices;

/// <summary>
/// The Windows calls behind the integrity check: whether a debugger is present, and whether an
/// assembly's strong-name signature verifies.
/// </summary>
internal static class HostValidator
{
    [DllImport("kernel32.dll", EntryPoint = "IsDebuggerPresent")]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool IsDebuggerPresent();

    [DllImport("mscoree.dll", EntryPoint = "StrongNameSignatureVerificationEx", CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool StrongNameSignatureVerificationEx(string wszFilePath, byte fForceVerification, ref byte pfWasVerified);
}
