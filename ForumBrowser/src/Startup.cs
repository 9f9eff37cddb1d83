/*
 * Starts the application after an assembly check and reads the /notificationOnly, /replyTo: and
 * /deleteOld: switches. A named mutex shows whether another copy is running. A second copy sends
 * its reply text to the running copy over IPC remoting and exits. A first copy checks the trial
 * license, may show a dialog, then runs MainForm, which is handed the mutex. /deleteOld makes a
 * copy wait for the mutex and then delete the given directory.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using System.IO;

// remoting
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Diagnostics;

static class Startup
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
	[STAThread]
	static void Main(string[] args)
	{
		AssemblyIntegrityChecker integrityChecker = new AssemblyIntegrityChecker();
		if (!integrityChecker.IsNameVerifiedSafely())
			return;

		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);

		bool notificationOnly = false;
		string reply = string.Empty;
		string cleanupOldAppDir = string.Empty;

		foreach (string arg in args)
		{
			// The length checks drop a bare "/replyTo:" or "/deleteOld:" with no value, so reply
			// and cleanupOldAppDir stay empty.
			if (arg == "/notificationOnly")
				notificationOnly = true;
			else if (arg.Length > "/replyTo:".Length && arg.StartsWith("/replyTo:"))
				reply = arg.Substring("/replyTo:".Length);
			else if (arg.Length > "/deleteOld:".Length && arg.StartsWith("/deleteOld:"))
				cleanupOldAppDir = arg.Substring("/deleteOld:".Length);
		}

		// The same GUID string names the mutex in CreateMutex, and this one builds the IPC
		// address, so the two must stay equal.
		Guid appIDGuid = new Guid("AADD1062-68CC-9247-A87E-F5E3E42A9B68");

		bool iNewProcess;
		Mutex appIDMutex = CreateMutex(out iNewProcess);

		// A second copy started with /deleteOld waits for the running copy to release the mutex,
		// or to end without releasing it; either way the wait makes this copy its owner, so it goes
		// on as the new instance.
		if (!iNewProcess && cleanupOldAppDir.Length > 0)
		{
			WaitHandle[] _WaitHandles = new WaitHandle[] { appIDMutex };
			try
			{
				WaitHandle.WaitAll(_WaitHandles);
			}
			catch (AbandonedMutexException)
			{
			}

			// Once the wait returns, this process owns the mutex and carries on as the first copy.
			iNewProcess = true;
		}

		if (cleanupOldAppDir.Length > 0)
		{
			try
			{
				// The delete is recursive, and any failure is swallowed so that startup goes on.
				Directory.Delete(cleanupOldAppDir, true);
			}

			catch (Exception)
			{

			}
		}

		if (!iNewProcess)
		{
			if (reply.Length > 0)
			{

				IpcClientChannel _ClientChannel = new IpcClientChannel();
				ChannelServices.RegisterChannel(_ClientChannel, true);
				// Registering the type as a well-known client type makes the constructor below
				// return a proxy to the object at this IPC address.
				RemotingConfiguration.RegisterWellKnownClientType(typeof(ForumBrowser.RemoteComms), "ipc://" + appIDGuid.ToString() + "/RemoteComms");

				try
				{
					ForumBrowser.RemoteComms _Remote = new ForumBrowser.RemoteComms();
					_Remote.ReplyMessage(reply);
				}
				catch (Exception anException)
				{
					// If the call fails, the message is shown and the process still exits.
					MessageBox.Show(anException.Message, "PelleTor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}

				// Only the first registered channel is removed.
				if (ChannelServices.RegisteredChannels != null && ChannelServices.RegisteredChannels.Length > 0)
				{
					ChannelServices.UnregisterChannel(ChannelServices.RegisteredChannels[0]);
				}
			}

			return;
		}
		else
		{
			TrialLicenseManager licenseManager = new TrialLicenseManager();
			TrialLicenseManager.LicenseStatus sinfo = licenseManager.GetRegistrationStatus();

			if (sinfo == TrialLicenseManager.LicenseStatus.NeedCreate)
			{
				ItemDetailForm _DialogPassword = new ItemDetailForm(sinfo, licenseManager.GetTrialDays());

				if (_DialogPassword.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}
			}

			// The status is read again after the dialog; if it is still NeedCreate, the form never
			// runs.
			sinfo = licenseManager.GetRegistrationStatus();
			if (sinfo != TrialLicenseManager.LicenseStatus.NeedCreate)
			{
				MainForm _Application = new MainForm(notificationOnly, reply);
				_Application.SetMutex(appIDMutex);
				Application.Run(_Application);

				// Make sure the mutex is not collected in this thread.
				GC.KeepAlive(appIDMutex);
			}
		}
	}

	private static Mutex CreateMutex(out bool NewMutex)
	{
		Guid appIDGuid = new Guid("AADD1062-68CC-9247-A87E-F5E3E42A9B68");

		NewMutex = true;
		bool initiallyOwned = true;
		string mutexName = appIDGuid.ToString();

		// With initiallyOwned true, only the creating call owns the mutex; NewMutex comes back
		// false if the name already existed.
		Mutex _AppMutex = new Mutex(initiallyOwned, mutexName, out NewMutex);

		if (!NewMutex)
		{
			Process[] pr = Process.GetProcessesByName("ForumBrowser");

			// The mutex exists, but fewer than two ForumBrowser processes are running (for
			// example, only this one). In that case the copy is treated as new.
			if (pr.Length < 2)
				NewMutex = true;
		}

		return _AppMutex;
	}
}
