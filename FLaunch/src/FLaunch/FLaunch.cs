using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;
using ForumBrowser;

namespace FLaunch
{
	[ComVisible(true)]
    [Guid("DFCE9684-CCD0-4eab-9491-ABBF9A7DDDCD")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IFLaunch))]
    [ProgId("FLaunch.FLaunch")]

    public class FLaunch : IFLaunch
    {
        #region IFLaunch Members

        /// <summary>
        /// COM entry point. It always returns 0, so the caller learns nothing about whether the
        /// reader was started or found.
        /// </summary>
        public int LaunchNormeria(string targetUrl)
        {
            LaunchNormeriaMessage(targetUrl);
            return 0;
        }

        private void LaunchNormeriaMessage(string targetUrl)
        {
            bool created;

            Mutex mutex = SingleInstance(out created);
            if(created)
            {
                SendLaunchMessage(targetUrl);
            }
            else
            {
                SendLaunchMessage(targetUrl);
            }
            mutex.Close();
        }

        /// <summary>
        /// Takes a named mutex whose name is built from a fixed GUID, so every caller in the
        /// session opens the same one. The caller sees created as false in every case, because it
        /// is overwritten just before return.
        /// </summary>
        private static Mutex SingleInstance(out bool created)
        {
            Guid mutexGUID = new Guid("99F49908-511C-4b7d-90C2-5CB795AA728D");

		    created=true;
		    Mutex mutex = new Mutex(true, mutexGUID.ToString(),out created);
		    if(!created)
		    {
                // Checks by process name as well as by the mutex, because the mutex alone could
                // exist when no reader is running.
                Process[] p = Process.GetProcessesByName("ForumBrowser");
                if(p.Length == 0)
                    created = true;
		    }
            created = false;
            return mutex;
            
	    }

        private void SendLaunchMessage(string targetUrl)
        {

            // Opened read-only in the current user's hive. If the key is missing, nothing is
            // launched and no error is raised.
            RegistryKey forumBrowserExecuteRegKey = Registry.CurrentUser.OpenSubKey(@"Software\Normeria",false);
            
            if(forumBrowserExecuteRegKey != null)
            {
                string appPath = (string)forumBrowserExecuteRegKey.GetValue("InstallationPath");
                forumBrowserExecuteRegKey.Close();
                // Path.Combine throws when InstallationPath is absent, since the value read is
                // then null.
                string browserExe =  Path.Combine(appPath,@"ForumBrowser.exe");

                // Quotes are percent-encoded so the address cannot end the quoted argument early.
                // For example, a"b becomes a%22b and the arguments read "/replyTo:a%22b". A null
                // address becomes an argument that the program ignores.
                string safeUrl = targetUrl == null ? string.Empty : targetUrl.Replace("\"", "%22");
                string arguments = @"""/replyTo:" + safeUrl + @"""";
                Process.Start(browserExe, arguments);

            }
        }


        #endregion

    }

    /// <summary>
    /// RunInstaller lets the setup tooling find this class and call its Install, Commit and
    /// Uninstall overrides.
    /// </summary>
    [RunInstaller(true)]

    public class RegisterDll : System.Configuration.Install.Installer
    {
        #region UserMethods
        private System.ComponentModel.IContainer components;
        public RegisterDll() : base()
            {

                //This call is required by the Designer.
                InitializeComponent();
            }

            #region Component Designer generated code

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                components = new System.ComponentModel.Container();
            }
            #endregion
            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose( bool disposing )
            {
                if( disposing )
                {
                    if (components != null) 
                    {
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            }
        #endregion

        /// <summary>
        /// RegAsm is taken from the running framework's directory, so the registration matches that
        /// runtime. /codebase records the DLL's file path in the registry. Process.Start does not
        /// wait, so registration may still be running when base.Install returns.
        /// </summary>
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            //get the path to the RegAsm
            string regAsmPath     = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory() + @"RegAsm.exe";

            //get the current assembly path of the class lib
            string curAssmb = typeof(FLaunch).Assembly.Location;

            //start the reg process
            Process.Start(regAsmPath, "\"" + curAssmb + "\" /codebase");

            //continue the install process
            base.Install(stateSaver);
        }

        /// <summary>
        /// Runs RegAsm /codebase again at commit, with the same arguments as in Install.
        /// </summary>
        public override void Commit(System.Collections.IDictionary savedState)
        {
            //get the path to the RegAsm
            string regAsmPath     = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory() + @"RegAsm.exe";

            //get the current assembly path of the class lib
            string curAssmb = typeof(FLaunch).Assembly.Location;

            //start the reg process
            Process.Start(regAsmPath,"\"" + curAssmb + "\" /codebase");

            //finish up the commit
            base.Commit(savedState);
        }

        /// <summary>
        /// /u removes the COM entries. base.Uninstall runs without waiting for RegAsm to finish.
        /// </summary>
        public override void Uninstall(System.Collections.IDictionary savedState)
        {

            //get the path to the RegAsm
            string regAsmPath     = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory() + @"RegAsm.exe";

            //get the current assembly path of the class lib
            string curAssmb = typeof(FLaunch).Assembly.Location;

            //start the dereg
            Process.Start(regAsmPath, "\"" + curAssmb + "\" /u");//uninstall

            //finish the uninstall process
            base.Uninstall(savedState);
        }
    }
}
