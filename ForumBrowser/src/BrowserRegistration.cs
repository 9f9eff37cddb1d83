/*
 * Adds or removes per-user registry entries that tie the installed program into Internet Explorer
 * or Firefox. Callers set the install directory first, because both routines build stored values
 * from it. ApplyBrowserIntegration then picks the routine for the browser. Whether a routine
 * writes or deletes entries is read from the shared Settings instance, and each returns true only
 * if that step finishes without an exception.
 */
using System;
using System.IO;
using ForumBrowser;
using Microsoft.Win32;

sealed partial class BrowserRegistration
{
    public enum IntegrationOptions { Enable, Disable }

    /// <summary>
    /// If null, the Internet Explorer values are built as if it were empty, while Path.Combine in
    /// the Firefox routine throws inside its try block, so that routine returns false.
    /// </summary>
    private string installDirectory;

    public BrowserRegistration()
    {
    }

    public void SetInstallDirectory(string directory)
    {
        this.installDirectory = directory;
    }

    public bool ApplyBrowserIntegration(BrowserDetection.Browser browser, IntegrationOptions options)
    {
        switch (browser)
        {
            case BrowserDetection.Browser.InternetExplorer:
                return this.RegisterInternetExplorer(options);
            case BrowserDetection.Browser.Firefox:
                return this.RegisterFirefox(options);
            default:
                // Any other browser changes nothing and reports false.
                return false;
        }
    }

    private bool RegisterInternetExplorer(IntegrationOptions options)
    {
        bool result = false;
        RegistryKey key = Registry.CurrentUser.OpenSubKey(StringResources.GetResourceString(-1017183671), true);
        // If this key is missing under HKEY_CURRENT_USER, nothing is created and the method
        // returns false.
        if (key != null)
        {
            try
            {
                Settings settings = Settings.GetInstance();
                if (settings.InternetExplorerIntegration())
                {
                    // Each of the two subkeys gets a default value made of a fixed prefix, the
                    // install directory and a fixed suffix, plus a DWORD under one shared name: 31
                    // for the first, 32 for the second.
                    RegistryKey firstEntry = key.CreateSubKey(StringResources.GetResourceString(-1017183588));
                    firstEntry.SetValue(string.Empty, StringResources.GetResourceString(-1017183491) + this.installDirectory + StringResources.GetResourceString(-1017183510));
                    firstEntry.SetValue(StringResources.GetResourceString(-1017183533), 31, RegistryValueKind.DWord);
                    RegistryKey secondEntry = key.CreateSubKey(StringResources.GetResourceString(-1017183550));
                    secondEntry.SetValue(string.Empty, StringResources.GetResourceString(-1017183491) + this.installDirectory + StringResources.GetResourceString(-1017183453));
                    secondEntry.SetValue(StringResources.GetResourceString(-1017183533), 32, RegistryValueKind.DWord);
                    firstEntry.Close();
                    secondEntry.Close();
                }
                else
                {
                    // A subkey that is already absent is passed over, so disabling twice succeeds.
                    key.DeleteSubKey(StringResources.GetResourceString(-1017183588), false);
                    key.DeleteSubKey(StringResources.GetResourceString(-1017183550), false);
                }
                // Reached only if every registry call above succeeded. Any exception skips to the
                // empty catch, leaving the result false, and the key is still closed afterwards.
                result = true;
            }
            catch
            {
            }
            key.Close();
        }
        return result;
    }

    private bool RegisterFirefox(IntegrationOptions options)
    {
        bool result = false;
        // The keys are created one after another, each before the next, so the deeper key below
        // can be opened. Read-only handles are enough here because they are only tested for null
        // and closed.
        RegistryKey key = Registry.CurrentUser.OpenSubKey(StringResources.GetResourceString(-1017183476), false);
        if (key == null)
        {
            // These CreateSubKey calls sit outside the try block, so a failure here reaches the
            // caller instead of returning false.
            key = Registry.CurrentUser.CreateSubKey(StringResources.GetResourceString(-1017183476));
        }
        key.Close();
        key = Registry.CurrentUser.OpenSubKey(StringResources.GetResourceString(-1017183372), false);
        if (key == null)
        {
            key = Registry.CurrentUser.CreateSubKey(StringResources.GetResourceString(-1017183372));
        }
        key.Close();
        key = Registry.CurrentUser.OpenSubKey(StringResources.GetResourceString(-1017183404), true);
        if (key == null)
        {
            key = Registry.CurrentUser.CreateSubKey(StringResources.GetResourceString(-1017183404));
        }
        // CreateSubKey opens the new key writable, so SetValue works whether the key was opened or
        // just created.
        if (key != null)
        {
            try
            {
                if (Settings.GetInstance().FirefoxIntegration())
                {
                    key.SetValue(StringResources.GetResourceString(-1017183313), Path.Combine(this.installDirectory, StringResources.GetResourceString(-1017183236)), RegistryValueKind.String);
                }
                else
                {
                    // A value that is already absent is passed over, so disabling twice succeeds.
                    key.DeleteValue(StringResources.GetResourceString(-1017183313), false);
                }
                result = true;
            }
            catch
            {
            }
            key.Close();
        }
        return result;
    }
}
