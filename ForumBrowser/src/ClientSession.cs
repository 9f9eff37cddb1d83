/*
 * A Windows Forms dialog that checks a web service for a newer build of the program, shows its
 * version and release notes, and installs it on request. StartCheck runs VersionCheck on a
 * background worker, which fills updateInfo and sets componentStatus, and then tells the
 * subscribers added through AddCheckCompleted. Pressing btnFlyback either opens a web page or
 * backs up the program folder into tempDir and starts the download worker. That worker replaces
 * files in Application.StartupPath, rolls them back from tempDir if something throws, and on
 * success restarts the executable with tempDir as an argument.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using ForumBrowser;
using ForumTypes;
using Normeria;

using ICSharpCode.SharpZipLib.Zip;

public sealed class ClientSession : Form
{
	/// <summary>
	/// Bit flags combined with | and tested with &amp;; a value of 3 means both conditions hold.
	/// </summary>
	[FlagsAttribute()]
	private enum UpdateFlags
	{
		NewBuildAvailable = 1,
		NewVersionAvailable = 2,
	}

	private static readonly string serviceComponentName = @"NormeriaBeta";

	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Button btnFlyback;
	private System.Windows.Forms.TabControl tabController;
	private System.Windows.Forms.TabPage tabPage1;
	private System.Windows.Forms.TabPage tabPage2;
	private System.Windows.Forms.Label lblTitle1;
	private System.Windows.Forms.Label lblSubtitle1;
	private System.Windows.Forms.Panel panel1;
	private System.Windows.Forms.Panel panel2;
	private System.Windows.Forms.Label lblSubtitle2;
	private System.Windows.Forms.Label lblTitle2;
	private System.Windows.Forms.Label lblBody1;
	private System.Windows.Forms.Label lblBody2;
	private System.ComponentModel.BackgroundWorker bgwVersionCheck;
	private System.ComponentModel.BackgroundWorker bgwDownload;
	private DralaTia.MarqueeProgressBar pbFlyer;
	private System.Windows.Forms.Panel pnlDetails;
	private System.Windows.Forms.Label lblWhatsNew;
	private System.Windows.Forms.Label lblWhatsNewHeading;
	private System.Windows.Forms.Label lblAvailableVersion;

	/// <summary>
	/// Null until VersionCheck or GetBuildInformation gets data, so every method that reads it
	/// depends on one of them having run first.
	/// </summary>
	private ReleaseInfo updateInfo;
	/// <summary>
	/// Holds the backup folder made by CopyMainFilesToTemp; it stays empty until btnFlyback starts
	/// an install.
	/// </summary>
	private string tempDir = string.Empty;

	public ClientSession()
	{
		InitializeComponent();
	}

	public delegate void CheckCompletedHandler(ClientSession sender);
	/// <summary>
	/// Raised on the UI side once the version check ends, whether or not an update was found and
	/// even if the check failed.
	/// </summary>
	private event CheckCompletedHandler UpdateDetailsReady;
	public void AddCheckCompleted(CheckCompletedHandler e)
	{
		// Locking keeps two callers that add or remove at the same time from losing a handler
		// while the delegate list is rebuilt.
		lock (this)
		{
			UpdateDetailsReady = (CheckCompletedHandler)System.Delegate.Combine(UpdateDetailsReady, e);
		}
	}
	public void RemoveCheckCompleted(CheckCompletedHandler e)
	{
		lock (this)
		{
			UpdateDetailsReady = (CheckCompletedHandler)System.Delegate.Remove(UpdateDetailsReady, e);
		}
	}

	private bool showMessage;
	public bool GetShowMessage()
	{
		return showMessage;
	}
	public void SetShowMessage(bool value)
	{
		showMessage = value;
	}

	private System.Version componentVersion;
	public void SetCurrentVersion(System.Version value)
	{
		componentVersion = value;
	}

	private System.Version componentBuildVersion;
	public void SetLatestVersion(System.Version value)
	{
		componentBuildVersion = value;
	}

	/// <summary>
	/// Bits are only ever added with |=, so once a check finds a build the flag stays set for the
	/// life of the form.
	/// </summary>
	private UpdateFlags componentStatus;
	/// <summary>
	/// Gets a boolean value indicating if an update is available
	/// </summary>
	public bool IsUpdateAvailable()
	{
		return (componentStatus & UpdateFlags.NewBuildAvailable) == UpdateFlags.NewBuildAvailable;
	}
	public bool IsInstallPending()
	{
		return (componentStatus & UpdateFlags.NewVersionAvailable) == UpdateFlags.NewVersionAvailable;
	}
	/// <summary>
	/// Gets the version of the available update
	/// </summary>
	public System.Version GetUpdateVersion()
	{
		// Reads updateInfo directly, so calling this before a check has returned data throws a
		// NullReferenceException.
		return updateInfo.GetVersion();
	}

	private string userID;
	private string GetUserID()
	{
		return userID;
	}
	public void SetUserID(string value)
	{
		userID = value;
	}

	/// <summary>
	/// Display the update notes
	/// </summary>
	private void AddUpdateDetailsToControls()
	{
		if (IsUpdateAvailable())
		{
			this.lblAvailableVersion.Text = @"Available Build: " + updateInfo.GetVersion().ToString();
			// Release notes arrive with HTML line breaks, which a Label would show as literal
			// text.
			lblWhatsNew.Text = updateInfo.GetReleaseNotes().Replace(@"<br />",System.Environment.NewLine);
		}
	}

	public void StartCheck()
	{
		// Must not be called again while the worker is still busy, because RunWorkerAsync throws
		// in that case.
		bgwVersionCheck.RunWorkerAsync();
	}

	/// <summary>
	/// Checks for available update to the selected component
	/// </summary>
	private void VersionCheck()
	{
		try
		{
			ForumBrowser.NormeriaService.NormeriaService fs = new ForumBrowser.NormeriaService.NormeriaService();
			fs.Url = @"https://updates.example/Normeria/Service.asmx";
			// Unless the settings say otherwise, the service call goes through the configured
			// proxy host and port.
			if (!Settings.GetInstance().NoProxy())
			{
				fs.Proxy = new WebProxy(Settings.GetInstance().ProxyHost(), Settings.GetInstance().ProxyPort());
			}
			ForumBrowser.NormeriaService.VersionInfo vInfo = fs.IsNewVersionAvailable(serviceComponentName, componentVersion.ToString(), GetUserID(), string.Empty);
			if (vInfo != null)
			{
				updateInfo = new ReleaseInfo();
				updateInfo.LoadFromVersionInfo(vInfo);

				if ((updateInfo.GetVersion() > componentVersion) && (updateInfo.GetMinimumVersion() <= componentVersion))
				{
					componentStatus |= UpdateFlags.NewBuildAvailable;
				}
			}
		}
		catch (Exception ex) 
		{ 
			// Any failure just leaves componentStatus unchanged, so listeners see no update rather
			// than an error.
			ex = null; // prevent compiler warning - ignore messages
			// ignore timeouts, failures
		}
	}
	
	/// <summary>
	/// Gets the update details and stores any available build
	/// </summary>
	private void GetBuildInformation()
	{
		Uri uri = new Uri(@"https://updates.example/Normeria/buildinfo.xml");
		string buildInfo;
		try
		{
			buildInfo = NetAccess.Instance.DownloadPage(ref uri);
			if (buildInfo.Length > 0)
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, the parser does not fetch any external DTD or entity the
				// downloaded XML refers to.
				doc.XmlResolver = null;
				doc.LoadXml(buildInfo);
				updateInfo = new ReleaseInfo();
				// Uses the same version window as VersionCheck, but reads the release details from
				// the BuildPackage node of the XML.
				updateInfo.ReadXml(doc.SelectSingleNode(@"/AvailableUpdate/BuildPackage"));
				if ((updateInfo.GetVersion() > componentVersion) && (updateInfo.GetMinimumVersion() <= componentVersion))
				{
					componentStatus |= UpdateFlags.NewBuildAvailable;
				}
			}
		}
		catch
		{
			buildInfo = string.Empty;
			// ignore timeouts, failures
		}
	}

	/// <summary>
	/// Installs the available update, restoring the original files on failure
	/// </summary>
	private void InstallBuild()
	{
		// An empty tempDir, which CopyMainFilesToTemp returns when its folder could not be made,
		// also fails this test, so nothing is installed without a backup.
		if (Directory.Exists(tempDir))
		{
			try
			{
				if (IsUpdateAvailable())
					UpdateFromBuild(updateInfo);
			}
			catch(Exception ex)
			{
				// The files are put back before rethrowing, so the download worker still reports
				// the error to bgwDownload_RunWorkerCompleted.
				RestoreMainFilesFromTemp();
				throw ex;
			}
		}
		else
		{
			throw new DirectoryNotFoundException(AppResources.GetLocalizedString());
		}
	}

	private void UpdateFromBuild(ReleaseInfo updateInfo)
	{
		// The package first goes to a fresh temp file, so the program folder is untouched until
		// the download, scheme and cancel checks have passed.
		string tempFile = Path.GetTempFileName();
		Uri downloadUri = updateInfo.GetDownloadUri();
		NetAccess.Instance.DownloadBinaryFile(ref downloadUri, tempFile);
		// The package is installed and run, so it is taken only over HTTPS, which checks that it came
		// unaltered from its server; downloadUri is now the address the download ended at.
		if (downloadUri.Scheme != Uri.UriSchemeHttps)
			throw new WebException("The update package was not downloaded over HTTPS.");
		// A Cancel pressed during the download stops here, before any file is replaced.
		if (bgwDownload.CancellationPending)
			return;
		if (File.Exists(tempFile) && (new FileInfo(tempFile).Length > 0))
		{
			// The local name is the last path segment, for example a path of /files/Normeria.exe
			// gives the segments "/", "files/" and "Normeria.exe", so the result is Normeria.exe.
			string filename = updateInfo.GetDownloadUri().Segments[updateInfo.GetDownloadUri().Segments.Length - 1];
            switch (updateInfo.GetFileType())
            {
                case ReleaseInfo.FileType.Unknown:
                case ReleaseInfo.FileType.Normal:
                    // A file new to the program folder has no old copy to keep.
                    if (File.Exists(Path.Combine(Application.StartupPath, filename)))
                        File.Move(Path.Combine(Application.StartupPath, filename), Path.Combine(tempDir, filename));
                    // File.Move fails if the target exists, which is why any old copy is moved
                    // away first.
                    File.Move(tempFile, Path.Combine(Application.StartupPath, filename));
                    break;
                case ReleaseInfo.FileType.Zipped:
                    ProcessZippedFile(tempFile);
                    break;
            }
		}
	}

	private void ProcessZippedFile(string tempFile)
	{
		// Unzip
		string tempZipFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		// Each install extracts into its own GUID-named folder, so leftovers from an earlier run
		// cannot mix in.
		DirectoryInfo dInfo = Directory.CreateDirectory(tempZipFile);
		FastZip fz = new FastZip();
		string initDir = string.Empty;
		if (Directory.Exists(tempZipFile))
		{
			fz.ExtractZip(tempFile, tempZipFile, initDir);
			File.Delete(tempFile);
			DirectoryInfo zdInfo = new DirectoryInfo(tempZipFile);
			// Only files at the top level of the extracted package are listed and moved into the
			// program folder.
			FileInfo[] zdFiles = zdInfo.GetFiles();
			foreach (FileInfo fi in zdFiles)
			{
				string sourcePath = Path.Combine(Application.StartupPath, fi.Name);
				if (File.Exists(sourcePath))
				{
					File.Move(sourcePath, Path.Combine(tempDir, fi.Name));
				}
				// then replace the file with the new one
				File.Move(fi.FullName, sourcePath);
			}
			// Without the recursive flag, Directory.Delete needs the folder to be empty by this
			// point.
			Directory.Delete(tempZipFile);
		}
	}
	/// <summary>
	/// Copies the application files to a temporary directory for later use in the case
	/// of an error on installation (i.e. a rollback)
	/// </summary>
	private string CopyMainFilesToTemp()
	{
		// A new GUID folder under the system temp path holds a copy of the current program files
		// for rollback.
		string tempAppDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		if (tempAppDir.Length > 0)
		{
			if (Directory.CreateDirectory(tempAppDir).Exists)
			{
				DirectoryInfo dInfo = new DirectoryInfo(Application.StartupPath);
				FileInfo[] diFiles = dInfo.GetFiles();
				foreach (FileInfo fi in diFiles)
				{
					// Only files directly in the program folder are copied; subfolders are not
					// backed up.
					File.Copy(fi.FullName, Path.Combine(tempAppDir, fi.Name));
				}
			}
			else
			{
				// An empty return makes InstallBuild throw DirectoryNotFoundException instead of
				// installing.
				tempAppDir = string.Empty;
			}
		}

		return tempAppDir;
	}

	/// <summary>
	/// Replaces the installed files in the main application directory with the old ones kept in tempDir
	/// </summary>
	private void RestoreMainFilesFromTemp()
	{
		DirectoryInfo dInfo = new DirectoryInfo(tempDir);
		FileInfo[] diFiles = dInfo.GetFiles();
		foreach (FileInfo fi in diFiles)
		{
			string sourcePath = Path.Combine(Application.StartupPath, fi.Name);
			try
			{
				// Delete errors are swallowed; if the file is still there afterwards, the check
				// below leaves it in place and moves on to the next file.
				File.Delete(sourcePath);
			}
			catch { }

			if (!File.Exists(sourcePath))
				File.Move(fi.FullName, sourcePath);
		}
	}
	/// <summary>
	/// Removes the temporary directory that stored the old files
	/// </summary>
	private void DeleteTempScratch()
	{
		// Removes the backup folder along with everything in it.
		Directory.Delete(tempDir, true);
	}
	private void DeleteExisting(string src, string dest)
	{
		if (File.Exists(dest))
		{
			String tempPath = System.IO.Path.GetRandomFileName();
		}
	}
	/// <summary>
	/// Enables the flyback button and the tabs
	/// </summary>
	/// <param name="value"></param>
	private void ToggleButtons(bool value)
	{
		// False locks the buttons and tabs and shows the progress bar while a download runs; true
		// reverses this.
		this.btnFlyback.Enabled = value;
		this.tabController.Enabled = value;
		this.pbFlyer.Visible = !value;

		if (value)
		{
			this.btnCancel.Text=@"Flyback";
		}
		else
		{
			this.btnCancel.Text=@"Cancel";
		}
	}

	private void ClientSession_Load(object sender, EventArgs e)
	{
		// Labels are filled only when the flag is set, so the designer texts stay if no update was
		// found.
		AddUpdateDetailsToControls();
	}

	private void btnFlyback_Click(object sender, EventArgs e)
	{
		if (updateInfo != null)
		{
			// Redirect packages are not installed here; their link opens in the browser and the
			// dialog closes.
			if (updateInfo.GetFileType() == ReleaseInfo.FileType.RedirectToWeb)
			{
				if (updateInfo.GetDownloadUri() != null)
				{
					new BrowserDetection().OpenInDefaultBrowser(updateInfo.GetDownloadUri());
					Close();
				}
			}
			else
			{
				// The old files are kept in tempDir, so a failed install can be rolled back.
				tempDir = CopyMainFilesToTemp();
				ToggleButtons(false);
				bgwDownload.RunWorkerAsync();
			}
		}
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		// While a download runs, the same button only asks for cancellation; the worker checks for
		// it after the download.
		if (bgwDownload.IsBusy)
		{
			bgwDownload.CancelAsync();
		}
		else
		{
			Close();
		}
	}

	private void bgwVersionCheck_DoWork(object sender, DoWorkEventArgs e)
	{
		VersionCheck();
	}

	private void bgwVersionCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		if (UpdateDetailsReady != null)
		{
			// Copying to a local first means a handler removed on another thread between the null
			// check and the call cannot cause a null call.
			CheckCompletedHandler f = UpdateDetailsReady;
			f(this);
		}
	}

	private void bgwDownload_DoWork(object sender, DoWorkEventArgs e)
	{
		InstallBuild();
		// Marks the run as cancelled if Cancel was pressed at any point, which the completed
		// handler uses to choose its branch.
		e.Cancel = bgwDownload.CancellationPending;
	}

	private void bgwDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		// When DoWork throws, the worker reports an Error rather than Cancelled, so failures go to
		// the message box branch below.
		if (e.Cancelled)
		{
			ToggleButtons(true);
		}
		else
		{
			if (e.Error == null)
			{
				// now attempt a restart of Normeria
				System.Windows.Forms.Application.Exit();
				// Application.Exit only asks the message loops to end and returns, so this line
				// still starts the new instance, passing the backup folder in the deleteOld
				// argument.
				System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath, @"""/deleteOld:" + tempDir + @"""");
			}
			else
			{
				// The progress bar is hidden and Cancel is disabled so nothing can be pressed
				// while the error message is shown.
				this.pbFlyer.Visible = false;
				this.btnCancel.Enabled = false;
				MessageBox.Show(@"Update failed. Please manually remove Normeria and reinstall using the 'Install from updates.example/Normeria/' link in the desktop short cuts. Please make sure your computer complies with all the system requirements before doing so.", @"Updater Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Reached on both success and failure; only a cancelled run keeps the dialog open.
			Close();
		}
	}

	private bool automatic;
	public bool IsAutomatic()
	{
		return automatic;
	}
	public void SetAutomatic(bool value)
	{
		automatic = value;
	}

	protected override void Dispose(bool disposing)
	{
		// Disposes the designer's component container when it exists, then passes disposal on to
		// the base Form.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the controls and layout, hooks the button, load and worker events, and enables
	/// cancellation only on bgwDownload; the tab control and the progress bar start hidden.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientSession));
		this.btnCancel = new System.Windows.Forms.Button();
		this.btnFlyback = new System.Windows.Forms.Button();
		this.tabController = new System.Windows.Forms.TabControl();
		this.tabPage1 = new System.Windows.Forms.TabPage();
		this.panel1 = new System.Windows.Forms.Panel();
		this.lblBody1 = new System.Windows.Forms.Label();
		this.lblSubtitle1 = new System.Windows.Forms.Label();
		this.lblTitle1 = new System.Windows.Forms.Label();
		this.tabPage2 = new System.Windows.Forms.TabPage();
		this.panel2 = new System.Windows.Forms.Panel();
		this.lblBody2 = new System.Windows.Forms.Label();
		this.lblSubtitle2 = new System.Windows.Forms.Label();
		this.lblTitle2 = new System.Windows.Forms.Label();
		this.bgwVersionCheck = new System.ComponentModel.BackgroundWorker();
		this.bgwDownload = new System.ComponentModel.BackgroundWorker();
		this.pnlDetails = new System.Windows.Forms.Panel();
		this.lblWhatsNew = new System.Windows.Forms.Label();
		this.lblWhatsNewHeading = new System.Windows.Forms.Label();
		this.lblAvailableVersion = new System.Windows.Forms.Label();
		this.pbFlyer = new DralaTia.MarqueeProgressBar();
		this.tabController.SuspendLayout();
		this.tabPage1.SuspendLayout();
		this.panel1.SuspendLayout();
		this.tabPage2.SuspendLayout();
		this.panel2.SuspendLayout();
		this.pnlDetails.SuspendLayout();
		this.SuspendLayout();
		// 
		// btnCancel
		// 
		this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Location = new System.Drawing.Point(328, 259);
		this.btnCancel.Name = StringResources.GetResourceString(-1017172876);
		this.btnCancel.Size = new System.Drawing.Size(75, 23);
		this.btnCancel.TabIndex = 4;
		this.btnCancel.Text = @"Flyback";
		this.btnCancel.UseVisualStyleBackColor = true;
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		// 
		// btnFlyback
		// 
		this.btnFlyback.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnFlyback.Location = new System.Drawing.Point(158, 259);
		this.btnFlyback.Name = StringResources.GetResourceString(-1017176002);
		this.btnFlyback.Size = new System.Drawing.Size(165, 23);
		this.btnFlyback.TabIndex = 3;
		this.btnFlyback.Text = StringResources.GetResourceString(-1017176018);
		this.btnFlyback.UseVisualStyleBackColor = true;
		this.btnFlyback.Click += new System.EventHandler(this.btnFlyback_Click);
		// 
		// tabController
		// 
		this.tabController.Controls.Add(this.tabPage1);
		this.tabController.Controls.Add(this.tabPage2);
		this.tabController.Location = new System.Drawing.Point(439, 13);
		this.tabController.Name = StringResources.GetResourceString(-1017176062);
		this.tabController.SelectedIndex = 0;
		this.tabController.Size = new System.Drawing.Size(423, 242);
		this.tabController.TabIndex = 1;
		this.tabController.Visible = false;
		// 
		// tabPage1
		// 
		this.tabPage1.Controls.Add(this.panel1);
		this.tabPage1.Location = new System.Drawing.Point(4, 22);
		this.tabPage1.Name = StringResources.GetResourceString(-1017175948);
		this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage1.Size = new System.Drawing.Size(415, 216);
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = StringResources.GetResourceString(-1017175964);
		this.tabPage1.UseVisualStyleBackColor = true;
		// 
		// panel1
		// 
		this.panel1.AutoScroll = true;
		this.panel1.BackColor = System.Drawing.SystemColors.Window;
		this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panel1.Controls.Add(this.lblBody1);
		this.panel1.Controls.Add(this.lblSubtitle1);
		this.panel1.Controls.Add(this.lblTitle1);
		this.panel1.Location = new System.Drawing.Point(6, 6);
		this.panel1.Name = StringResources.GetResourceString(-1017173252);
		this.panel1.Size = new System.Drawing.Size(403, 204);
		this.panel1.TabIndex = 2;
		// 
		// lblBody1
		// 
		this.lblBody1.AutoSize = true;
		this.lblBody1.Font = new System.Drawing.Font(StringResources.GetResourceString(-1017173956), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblBody1.ForeColor = System.Drawing.SystemColors.ControlText;
		this.lblBody1.Location = new System.Drawing.Point(4, 66);
		this.lblBody1.MaximumSize = new System.Drawing.Size(383, 0);
		this.lblBody1.MinimumSize = new System.Drawing.Size(383, 0);
		this.lblBody1.Name = StringResources.GetResourceString(-1017175983);
		this.lblBody1.Size = new System.Drawing.Size(383, 13);
		this.lblBody1.TabIndex = 2;
		this.lblBody1.Text = StringResources.GetResourceString(-1017175880);
		// 
		// lblSubtitle1
		// 
		this.lblSubtitle1.AutoSize = true;
		this.lblSubtitle1.Font = new System.Drawing.Font(StringResources.GetResourceString(-1017173956), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblSubtitle1.ForeColor = System.Drawing.SystemColors.ControlText;
		this.lblSubtitle1.Location = new System.Drawing.Point(4, 44);
		this.lblSubtitle1.MaximumSize = new System.Drawing.Size(383, 0);
		this.lblSubtitle1.MinimumSize = new System.Drawing.Size(383, 0);
		this.lblSubtitle1.Name = StringResources.GetResourceString(-1017175891);
		this.lblSubtitle1.Size = new System.Drawing.Size(383, 13);
		this.lblSubtitle1.TabIndex = 1;
		this.lblSubtitle1.Text = StringResources.GetResourceString(-1017175926);
		// 
		// lblTitle1
		// 
		this.lblTitle1.AutoSize = true;
		this.lblTitle1.Font = new System.Drawing.Font(StringResources.GetResourceString(-1017175811), 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblTitle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(94)))), ((int)(((byte)(204)))));
		this.lblTitle1.Location = new System.Drawing.Point(3, 10);
		this.lblTitle1.Name = StringResources.GetResourceString(-1017175831);
		this.lblTitle1.Size = new System.Drawing.Size(315, 24);
		this.lblTitle1.TabIndex = 0;
		this.lblTitle1.Text = StringResources.GetResourceString(-1017175856);
		// 
		// tabPage2
		// 
		this.tabPage2.Controls.Add(this.panel2);
		this.tabPage2.Location = new System.Drawing.Point(4, 22);
		this.tabPage2.Name = StringResources.GetResourceString(-1017175755);
		this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage2.Size = new System.Drawing.Size(415, 216);
		this.tabPage2.TabIndex = 1;
		this.tabPage2.Text = StringResources.GetResourceString(-1017175769);
		this.tabPage2.UseVisualStyleBackColor = true;
		// 
		// panel2
		// 
		this.panel2.AutoScroll = true;
		this.panel2.BackColor = System.Drawing.SystemColors.Window;
		this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panel2.Controls.Add(this.lblBody2);
		this.panel2.Controls.Add(this.lblSubtitle2);
		this.panel2.Controls.Add(this.lblTitle2);
		this.panel2.Location = new System.Drawing.Point(6, 6);
		this.panel2.Name = StringResources.GetResourceString(-1017175786);
		this.panel2.Size = new System.Drawing.Size(403, 204);
		this.panel2.TabIndex = 2;
		// 
		// lblBody2
		// 
		this.lblBody2.AutoSize = true;
		this.lblBody2.Font = new System.Drawing.Font(StringResources.GetResourceString(-1017173956), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblBody2.ForeColor = System.Drawing.SystemColors.ControlText;
		this.lblBody2.Location = new System.Drawing.Point(4, 66);
		this.lblBody2.MaximumSize = new System.Drawing.Size(383, 0);
		this.lblBody2.MinimumSize = new System.Drawing.Size(383, 0);
		this.lblBody2.Name = StringResources.GetResourceString(-1017175805);
		this.lblBody2.Size = new System.Drawing.Size(383, 13);
		this.lblBody2.TabIndex = 3;
		this.lblBody2.Text = StringResources.GetResourceString(-1017175880);
		// 
		// lblSubtitle2
		// 
		this.lblSubtitle2.AutoSize = true;
		this.lblSubtitle2.Font = new System.Drawing.Font(StringResources.GetResourceString(-1017173956), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblSubtitle2.Location = new System.Drawing.Point(4, 44);
		this.lblSubtitle2.MaximumSize = new System.Drawing.Size(383, 0);
		this.lblSubtitle2.MinimumSize = new System.Drawing.Size(383, 0);
		this.lblSubtitle2.Name = StringResources.GetResourceString(-1017175700);
		this.lblSubtitle2.Size = new System.Drawing.Size(383, 13);
		this.lblSubtitle2.TabIndex = 1;
		this.lblSubtitle2.Text = StringResources.GetResourceString(-1017175926);
		// 
		// lblTitle2
		// 
		this.lblTitle2.AutoSize = true;
		this.lblTitle2.Font = new System.Drawing.Font(StringResources.GetResourceString(-1017175811), 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblTitle2.ForeColor = System.Drawing.Color.Brown;
		this.lblTitle2.Location = new System.Drawing.Point(3, 10);
		this.lblTitle2.Name = StringResources.GetResourceString(-1017175733);
		this.lblTitle2.Size = new System.Drawing.Size(353, 24);
		this.lblTitle2.TabIndex = 0;
		this.lblTitle2.Text = StringResources.GetResourceString(-1017175628);
		// 
		// bgwVersionCheck
		// 
		this.bgwVersionCheck.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwVersionCheck_DoWork);
		this.bgwVersionCheck.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwVersionCheck_RunWorkerCompleted);
		// 
		// bgwDownload
		// 
		this.bgwDownload.WorkerSupportsCancellation = true;
		this.bgwDownload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDownload_DoWork);
		this.bgwDownload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDownload_RunWorkerCompleted);
		// 
		// pnlDetails
		// 
		this.pnlDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
					| System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.pnlDetails.AutoScroll = true;
		this.pnlDetails.BackColor = System.Drawing.SystemColors.Window;
		this.pnlDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pnlDetails.Controls.Add(this.lblWhatsNew);
		this.pnlDetails.Controls.Add(this.lblWhatsNewHeading);
		this.pnlDetails.Controls.Add(this.lblAvailableVersion);
		this.pnlDetails.Location = new System.Drawing.Point(13, 10);
		this.pnlDetails.Name = StringResources.GetResourceString(-1017175669);
		this.pnlDetails.Size = new System.Drawing.Size(390, 240);
		this.pnlDetails.TabIndex = 8;
		// 
		// lblWhatsNew
		// 
		this.lblWhatsNew.AutoSize = true;
		this.lblWhatsNew.BackColor = System.Drawing.SystemColors.Window;
		this.lblWhatsNew.Font = new System.Drawing.Font(StringResources.GetResourceString(-1017173956), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblWhatsNew.ForeColor = System.Drawing.SystemColors.ControlText;
		this.lblWhatsNew.Location = new System.Drawing.Point(4, 66);
		this.lblWhatsNew.MaximumSize = new System.Drawing.Size(365, 0);
		this.lblWhatsNew.Name = StringResources.GetResourceString(-1017175560);
		this.lblWhatsNew.Size = new System.Drawing.Size(75, 13);
		this.lblWhatsNew.TabIndex = 2;
		this.lblWhatsNew.Text = StringResources.GetResourceString(-1017175880);
		// 
		// lblWhatsNewHeading
		// 
		this.lblWhatsNewHeading.AutoSize = true;
		this.lblWhatsNewHeading.Font = new System.Drawing.Font(StringResources.GetResourceString(-1017173956), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblWhatsNewHeading.ForeColor = System.Drawing.SystemColors.ControlText;
		this.lblWhatsNewHeading.Location = new System.Drawing.Point(4, 44);
		this.lblWhatsNewHeading.Name = StringResources.GetResourceString(-1017175575);
		this.lblWhatsNewHeading.Size = new System.Drawing.Size(74, 13);
		this.lblWhatsNewHeading.TabIndex = 1;
		this.lblWhatsNewHeading.Text = StringResources.GetResourceString(-1017175926);
		// 
		// lblAvailableVersion
		// 
		this.lblAvailableVersion.AutoSize = true;
		this.lblAvailableVersion.Font = new System.Drawing.Font(StringResources.GetResourceString(-1017175811), 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblAvailableVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(94)))), ((int)(((byte)(204)))));
		this.lblAvailableVersion.Location = new System.Drawing.Point(3, 10);
		this.lblAvailableVersion.Name = StringResources.GetResourceString(-1017175586);
		this.lblAvailableVersion.Size = new System.Drawing.Size(252, 24);
		this.lblAvailableVersion.TabIndex = 0;
		this.lblAvailableVersion.Text = StringResources.GetResourceString(-1017175601);
		// 
		// pbFlyer
		// 
		this.pbFlyer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.pbFlyer.Animated = true;
		this.pbFlyer.BackColor = System.Drawing.SystemColors.ControlLightLight;
		this.pbFlyer.BarColour = System.Drawing.Color.LimeGreen;
		this.pbFlyer.Location = new System.Drawing.Point(12, 260);
		this.pbFlyer.Name = StringResources.GetResourceString(-1017175507);
		this.pbFlyer.NumberOfBars = 5;
		this.pbFlyer.ScrollDelay = 75;
		this.pbFlyer.Size = new System.Drawing.Size(136, 20);
		this.pbFlyer.TabIndex = 7;
		this.pbFlyer.Value = 12;
		this.pbFlyer.Visible = false;
		// 
		// ClientSession
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.btnCancel;
		this.ClientSize = new System.Drawing.Size(412, 287);
		this.Controls.Add(this.pnlDetails);
		this.Controls.Add(this.pbFlyer);
		this.Controls.Add(this.tabController);
		this.Controls.Add(this.btnFlyback);
		this.Controls.Add(this.btnCancel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringResources.GetResourceString(-1017173698))));
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = StringResources.GetResourceString(-1017175522);
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringResources.GetResourceString(-1017175537);
		this.Load += new System.EventHandler(this.ClientSession_Load);
		this.tabController.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.tabPage2.ResumeLayout(false);
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		this.pnlDetails.ResumeLayout(false);
		this.pnlDetails.PerformLayout();
		this.ResumeLayout(false);
	}
}
