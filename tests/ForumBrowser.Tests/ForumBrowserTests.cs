/*
 * Covers the program's settings, popups, forum picker and list sorter. Settings are filled, saved
 * to a temp file and loaded into a fresh instance, so each getter can be compared pair by pair.
 * Other tests edit or break the saved file first, to check clamping and tolerance of hand edits.
 * Popups and the picker are shown as real forms and driven by pumping Application.DoEvents under a
 * time limit. The picker's private fields are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DralaTia;
using Xunit;

namespace ForumBrowser.Tests
{
    public class ForumBrowserTests
    {
        /// <summary>
        /// Sets every option through its setter and adds two history entries sharing one blank 16
        /// by 16 icon. Calling it again builds an identical copy to compare against.
        /// </summary>
        static Settings Filled()
        {
            Settings settings = new Settings();
            settings.CloseToTray(true); settings.StartWithWindows(false); settings.StartWatching(true);
            settings.CheckForUpdatesOnStart(false); settings.UseRefreshForPosts(true);
            settings.RefreshMinutes(0); settings.RefreshSeconds(45);
            settings.PostRefreshMinutes(2); settings.PostRefreshSeconds(90);
            settings.AlertSeconds(7); settings.PlaySound(true);
            settings.SoundFile("/sounds/new thread.wav"); settings.PlayNotifySound(false);
            settings.NotifySoundFile("/sounds/post.wav"); settings.NoProxy(false);
            settings.ProxyHost("http://127.0.0.1:8080/"); settings.ProxyPort(8080);
            settings.InternetExplorerIntegration(false); settings.FirefoxIntegration(true); settings.OperaIntegration(true);
            settings.PreferredBrowser(BrowserDetection.Browser.Firefox);
            settings.StartupFlags(Settings.SettingFlags.None);
            Icon icon;
            using (Bitmap bmp = new Bitmap(16, 16))
                icon = Icon.FromHandle(bmp.GetHicon());
            settings.UrlHistory(new List<URLComboItem> {
                new URLComboItem(new Uri("http://forum.example/index.php"), icon),
                new URLComboItem(new Uri("http://board.example/viewforum.php?f=2"), icon) });
            return settings;
        }

        [Fact]
        public void Settings_SavedThenLoadedKeepEveryValue()
        {
            string file = Path.GetTempFileName();
            Filled().Save(file);
            Settings read = new Settings();
            read.Load(file);

            // A second fresh copy is the expected side, so nothing compared can be shared with the
            // instance that was saved.
            Settings expected = Filled();
            Assert.Equal(
                new object[] { expected.CloseToTray(), expected.StartWithWindows(), expected.StartWatching(), expected.CheckForUpdatesOnStart(),
                    expected.UseRefreshForPosts(), expected.RefreshMinutes(), expected.RefreshSeconds(), expected.PostRefreshMinutes(),
                    expected.PostRefreshSeconds(), expected.AlertSeconds(), expected.PlaySound(), expected.SoundFile(),
                    expected.PlayNotifySound(), expected.NotifySoundFile(), expected.NoProxy(), expected.ProxyHost(), expected.ProxyPort(),
                    expected.InternetExplorerIntegration(), expected.FirefoxIntegration(), expected.OperaIntegration(), expected.PreferredBrowser(),
                    expected.StartupFlags() },
                new object[] { read.CloseToTray(), read.StartWithWindows(), read.StartWatching(), read.CheckForUpdatesOnStart(),
                    read.UseRefreshForPosts(), read.RefreshMinutes(), read.RefreshSeconds(), read.PostRefreshMinutes(),
                    read.PostRefreshSeconds(), read.AlertSeconds(), read.PlaySound(), read.SoundFile(),
                    read.PlayNotifySound(), read.NotifySoundFile(), read.NoProxy(), read.ProxyHost(), read.ProxyPort(),
                    read.InternetExplorerIntegration(), read.FirefoxIntegration(), read.OperaIntegration(), read.PreferredBrowser(),
                    read.StartupFlags() });
            // History entries come back in their saved order and are compared by their address
            // text.
            Assert.Equal(new[] { "http://forum.example/index.php", "http://board.example/viewforum.php?f=2" },
                read.UrlHistory().ConvertAll(item => item.ToString()).ToArray());

            // A file edited by hand, with a comment among the history entries, still loads.
            Filled().Save(file);
            File.WriteAllText(file, File.ReadAllText(file).Replace("<HTMLLog", "<!-- kept --><HTMLLog"));
            read = new Settings();
            // Loading runs on a worker task and must finish within 10 seconds, so a load that
            // loops on the comment fails the test instead of hanging it.
            Assert.True(System.Threading.Tasks.Task.Run(() => read.Load(file)).Wait(10000));
            File.Delete(file);
            Assert.Equal(2, read.UrlHistory().Count);
        }

        [Fact]
        public void Settings_LoadRaisesShortIntervalsAndZeroZoom()
        {
            string file = Path.GetTempFileName();
            Settings saved = Filled();
            // With RefreshMinutes still 0 from Filled, these give 10 seconds, 0 minutes 5 seconds
            // and 0 seconds. Loading raises both intervals to 30 seconds and the alert time to 1.
            saved.RefreshSeconds(10);
            saved.PostRefreshMinutes(0);
            saved.PostRefreshSeconds(5);
            saved.AlertSeconds(0);
            saved.Save(file);
            Settings read = new Settings();
            read.Load(file);
            File.Delete(file);

            Assert.Equal(30, read.RefreshSeconds());
            Assert.Equal(30, read.PostRefreshSeconds());
            Assert.Equal(1, read.AlertSeconds());
        }

        [Fact]
        public void Settings_MissingOrBrokenFileDeserializesToNull()
        {
            string file = Path.GetTempFileName();
            // The method takes a file path despite its name. It returns null when an attribute
            // value is not a boolean, and again once the file is gone.
            File.WriteAllText(file, "<UserAgents DeleteIECacheOnExit=\"maybe\" />");
            Assert.Null(new Settings().DeserializeFromXmlString(file));
            File.Delete(file);
            Assert.Null(new Settings().DeserializeFromXmlString(file));
        }

        [Fact]
        public void PageNotifier_FadesInStaysThenFadesOutAndCloses()
        {
            PageNotifier popup = new PageNotifier("New topic", "General", "forum.example", new Uri("http://forum.example/t/1"));
            popup.setVisiblePopupTime(100);
            popup.ShowPopup();
            Assert.True(popup.Visible);
            // The loop pumps messages until the popup disposes itself or 10 seconds pass, keeping
            // the highest opacity the fade reached.
            double highest = 0;
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!popup.IsDisposed && DateTime.Now < end)
            {
                highest = Math.Max(highest, popup.Opacity);
                Application.DoEvents();
            }
            // The fade must peak at 0.9, compared to 3 decimal places, and the popup must end
            // disposed, meaning it closed itself.
            Assert.Equal(0.9, highest, 3);
            Assert.True(popup.IsDisposed);
        }

        [Fact]
        public void Popups_ShowEveryVisibleLabelInsideTheirAreaWithoutOverlap()
        {
            Uri uri = new Uri("http://forum.example/t/1");
            // Each of the three popup forms is shown in turn. It must have exactly 5 visible
            // labels, each fully inside the client area and none overlapping another, and the
            // assertion messages name the form and labels involved.
            foreach (Form popup in new Form[] { new PageNotifier("New topic", "General", "forum.example", uri),
                new LinkNotificationDialog("photo.jpg", "forum.example", uri), new NotificationDialog("notes.zip", "forum.example") })
            {
                popup.Show();
                List<Label> shown = new List<Label>();
                foreach (Control control in popup.Controls)
                    if (control is Label && control.Visible)
                        shown.Add((Label)control);
                Assert.Equal(5, shown.Count);
                foreach (Label label in shown)
                {
                    Assert.True(popup.ClientRectangle.Contains(label.Bounds), popup.Name + " " + label.Name + " " + label.Bounds);
                    foreach (Label other in shown)
                        Assert.True(other == label || !other.Bounds.IntersectsWith(label.Bounds), label.Name + " " + other.Name);
                }
                popup.Close();
            }
        }

        [Fact]
        public void MonitoredItemSelection_AFailedSubForumReadIsReportedAndCanBeRetried()
        {
            MonitoredItemSelection browser = new MonitoredItemSelection();
            browser.Show();
            BindingFlags field = BindingFlags.Instance | BindingFlags.NonPublic;
            // The tree is a private field. The node's empty child is the placeholder that makes it
            // expandable, and its Tag points at an address whose download fails.
            TreeView tree = (TreeView)typeof(MonitoredItemSelection).GetField("treeView_SubForums", field).GetValue(browser);
            TreeNode node = new TreeNode("Unreachable") { Tag = new ForumTypes.ForumStructure.Forum { URL = new Uri("http://unreachable.forum.test/index.php") } };
            node.Nodes.Add(new TreeNode(string.Empty));
            tree.Nodes.Add(node);

            // The error box is modal; a timer on the same message loop reads and closes it.
            string reported = null;
            // On each tick the timer takes the caption of the first visible form other than the
            // picker, then closes that form.
            Timer closer = new Timer { Interval = 100 };
            closer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form != browser && form.Visible)
                    {
                        reported = form.Text;
                        form.Close();
                        return;
                    }
            };
            closer.Start();
            // Expanding starts the load. The loadNode field stays non-null while a node is
            // loading, so the loop waits for it to clear, for up to 20 seconds.
            node.Expand();
            DateTime end = DateTime.Now.AddSeconds(20);
            while (typeof(MonitoredItemSelection).GetField("loadNode", field).GetValue(browser) != null && DateTime.Now < end)
                Application.DoEvents();
            closer.Stop();
            browser.Close();

            Assert.Equal("Normeria Monitor Selection", reported);
            // After the failure the node still has its single empty placeholder, so expanding it
            // again retries the read.
            Assert.Equal(string.Empty, node.Nodes.Cast<TreeNode>().Single().Text);
        }

        static ListViewItem Row(string first, string second)
        {
            return new ListViewItem(new[] { first, second });
        }

        [Fact]
        public void ListViewColumnSorter_OrdersByTheChosenColumnIgnoringCase()
        {
            ListViewColumnSorter sorter = new ListViewColumnSorter();
            // Column 1 selects the second subitem, so "apple" sorts before "Banana" whatever the
            // first column holds, and because case is ignored "APPLE" equals "apple".
            sorter.SetColumn(1);
            ListViewItem apple = Row("z", "apple"), banana = Row("a", "Banana");

            sorter.SetOrder(SortOrder.Ascending);
            Assert.True(sorter.Compare(apple, banana) < 0);
            Assert.Equal(0, sorter.Compare(Row("x", "APPLE"), apple));

            sorter.SetOrder(SortOrder.Descending);
            Assert.True(sorter.Compare(apple, banana) > 0);

            // With no order set, the comparer reports every pair as equal.
            sorter.SetOrder(SortOrder.None);
            Assert.Equal(0, sorter.Compare(apple, banana));
        }
    }
}
