/*
 * Relays a text message to subscribers: ReplyMessage wraps it in NewSiteEventArgs and raises the
 * static NewSiteAdded event, while Instance returns one shared RemoteComms object.
 */
using System;
using System.Runtime;
using System.Net.Sockets;

namespace ForumBrowser
{
    /// <summary>
    /// Custom EventArgs type used for new site tasks
    /// </summary>
    public class NewSiteEventArgs : System.EventArgs
    {
        private string _newSiteName = string.Empty;
        public NewSiteEventArgs(string newSiteName)
        {
            _newSiteName = newSiteName;
        }
 
        public string NewSiteName
        {
            get { return _newSiteName; }
        }
    }

    public class RemoteComms : MarshalByRefObject
    {
        #region Delegates and Events

        public delegate void NewSite(object sender, NewSiteEventArgs e);
        public static event NewSite NewSiteAdded;

        #endregion

        public static RemoteComms Instance
        {
            get { return SingletonHolder.SharedInstance; }
        }

        public void ReplyMessage(string msg)
        {
            // The event is static, so all instances share one subscriber list; with none attached
            // the message is dropped.
            if (NewSiteAdded != null)
                NewSiteAdded(this, new NewSiteEventArgs(msg));
        }

        private sealed class SingletonHolder
        {
            internal static readonly RemoteComms SharedInstance;

            /// <summary>
            /// Runs once, on first access to Instance, so the single object is created lazily by
            /// type initialization.
            /// </summary>
            static SingletonHolder()
            {
                SharedInstance = new RemoteComms();
            }
        }
    }
}
