/*
 * Checks that RemoteComms.Instance.ReplyMessage hands its string to subscribers of the static
 * NewSiteAdded event as NewSiteName, and that once the handler is removed it sees no later
 * replies.
 */
using ForumBrowser;
using Xunit;

namespace ForumBrowser.Tests
{
    public class FLaunchTests
    {
        [Fact]
        public void RemoteComms_ReplyMessageReachesNewSiteAddedHandler()
        {
            string received = null;
            RemoteComms.NewSite handler = (sender, e) => received = e.NewSiteName;
            RemoteComms.NewSiteAdded += handler;
            RemoteComms.Instance.ReplyMessage("http://forum.example/");
            RemoteComms.NewSiteAdded -= handler;
            Assert.Equal("http://forum.example/", received);

            received = null;
            RemoteComms.Instance.ReplyMessage("http://other.example/");
            Assert.Null(received);
        }
    }
}
