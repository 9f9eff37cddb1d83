/*
 * Chooses an executable and argument string for opening a URI in a given browser, then launches
 * it. Firefox and Opera are detected and located through registry keys whose names come from
 * StringResources. Internet Explorer is treated as always installed, and Default passes the URI
 * itself to Process.Start as the file name. OpenInDefaultBrowser takes the preferred browser from
 * Settings and starts a process only when a file name was resolved.
 */
namespace ForumBrowser
{
	public sealed class BrowserDetection
	{
		public enum Browser
		{
			Default,
			InternetExplorer,
			Firefox,
			Opera,
			GoogleChrome
		}

		public BrowserDetection()
		{
		}

		/// <summary>
		/// Default and GoogleChrome have no case and report false.
		/// </summary>
		public bool IsInstalled(Browser browser)
		{
			bool result = false;
			switch (browser)
			{
			case Browser.InternetExplorer:
				result = true;
				break;
			case Browser.Firefox:
				using (Microsoft.Win32.RegistryKey firefoxKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringResources.GetResourceString(-1017177305), false))
					result = firefoxKey != null;
				break;
			case Browser.Opera:
				using (Microsoft.Win32.RegistryKey operaKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringResources.GetResourceString(-1017177218), false))
					result = operaKey != null;
				break;
			}
			return result;
		}

		/// <summary>
		/// Both outputs start empty and stay empty for GoogleChrome or when a registry key is
		/// missing. If a key exists but a value is missing, GetValue returns null and ToString
		/// throws.
		/// </summary>
		public void ResolveLaunchTarget(Browser browser, System.Uri uri, out string fileName, out string arguments)
		{
			fileName = string.Empty;
			arguments = string.Empty;
			switch (browser)
			{
			case Browser.Default:
				fileName = uri.AbsoluteUri;
				arguments = string.Empty;
				break;
			case Browser.InternetExplorer:
				fileName = StringResources.GetResourceString(-1017177252);
				arguments = uri.AbsoluteUri;
				break;
			case Browser.Firefox:
				Microsoft.Win32.RegistryKey firefoxKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringResources.GetResourceString(-1017177305), false);
				if (firefoxKey != null)
				{
					// The first key supplies a version string, which is placed between two
					// resource strings to name a second key holding the executable path.
					string version = firefoxKey.GetValue(StringResources.GetResourceString(-1017177265)).ToString();
					Microsoft.Win32.RegistryKey mainKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(StringResources.GetResourceString(-1017177164) + version + StringResources.GetResourceString(-1017177204), false);
					if (mainKey != null)
					{
						fileName = mainKey.GetValue(StringResources.GetResourceString(-1017177096)).ToString();
						arguments = uri.AbsoluteUri;
						mainKey.Close();
					}
					firefoxKey.Close();
				}
				break;
			case Browser.Opera:
				Microsoft.Win32.RegistryKey operaKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringResources.GetResourceString(-1017177218));
				if (operaKey != null)
				{
					fileName = operaKey.GetValue(StringResources.GetResourceString(-1017177112)).ToString();
					arguments = uri.AbsoluteUri;
					operaKey.Close();
				}
				break;
			}
		}

		public void OpenInDefaultBrowser(System.Uri uri)
		{
			// Every exception from Settings, the registry or Process.Start is swallowed, so a
			// failed launch gives no feedback.
			try
			{
				Browser browser = Settings.GetInstance().PreferredBrowser();
				string fileName;
				string arguments;
				ResolveLaunchTarget(browser, uri, out fileName, out arguments);
				if (fileName.Length > 0)
				{
					System.Diagnostics.Process.Start(fileName, arguments);
				}
			}
			catch
			{
			}
		}
	}
}
