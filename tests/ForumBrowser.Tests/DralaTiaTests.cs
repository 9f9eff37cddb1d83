/*
 * Exercises the DralaTia controls and helpers through their public and protected members. A
 * subclass of HyperlinkListBox raises mouse and draw events directly. Small helpers wrap an
 * XmlWriter and an XmlReader so list items can be written and read back. Live forms are shown and
 * pumped with Application.DoEvents so that handles, focus changes and timers take effect on the
 * test thread. The extern alias names the BZip2 class through the assembly referenced under
 * DralaTiaLib. Parallel runs are switched off for the whole assembly because tests share forms,
 * the message loop and static singletons such as NetAccess.Instance and RemoteComms.
 */
extern alias DralaTiaLib;
using System;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DralaTia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ForumBrowser.Tests
{
    public class DralaTiaTests
    {
        /// <summary>
        /// Exposes protected event raisers of HyperlinkListBox, so a test can click and paint an
        /// item without a real pointer or window message.
        /// </summary>
        class ClickableListBox : HyperlinkListBox
        {
            /// <summary>
            /// Sends a move and then a click at the same point, in the order a real pointer
            /// produces them. The move carries no button, and y is fixed at 2 so the point lies in
            /// the top row, where the only item sits.
            /// </summary>
            public void Point(int x, MouseButtons button)
            {
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, 2, 0));
                OnMouseClick(new MouseEventArgs(button, 1, x, 2, 0));
            }
            /// <summary>
            /// Paints item index 0 with state None onto whatever Graphics the caller passes, so the
            /// result can be read back from a bitmap.
            /// </summary>
            public void Draw(Graphics g, Rectangle bounds)
            {
                OnDrawItem(new DrawItemEventArgs(g, Font, bounds, 0, DrawItemState.None, ForeColor, BackColor));
            }
        }

        /// <summary>
        /// Position 7 is the length of "Posted " and length 9 is that of "new topic", so the link
        /// covers characters 7 to 15.
        /// </summary>
        static HyperlinkListBoxItem LinkItem()
        {
            // "new topic" is linked, "Posted " and " today" are plain text.
            return new HyperlinkListBoxItem("Posted new topic today", new[] {
                new HyperlinkListBoxItem.HyperlinkInfo(7, 9, new Uri("http://forum.example/t/1")) });
        }

        /// <summary>
        /// The form is shown before the item is added, and DoEvents then lets the window create its
        /// handle and lay out, so measured and clicked positions match what the box draws. The
        /// caller must close the returned form.
        /// </summary>
        static ClickableListBox ShownListBox(out Form form)
        {
            form = new Form { Width = 400, Height = 200 };
            ClickableListBox box = new ClickableListBox { Dock = DockStyle.Fill, MaxNumberOfItems = 5 };
            form.Controls.Add(box);
            form.Show();
            box.AddItem(LinkItem());
            Application.DoEvents();
            return box;
        }

        [Fact]
        public void HyperlinkListBox_DrawsPlainTextAndLinkInBlue()
        {
            Form form;
            ClickableListBox box = ShownListBox(out form);
            // The bitmap is one item high and is cleared to white, so any dark or blue pixel comes
            // from the drawn item.
            using (Bitmap bmp = new Bitmap(400, box.ItemHeight))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                box.Draw(g, new Rectangle(0, 0, 400, box.ItemHeight));
                // Widths measured with the same Graphics and font give the pixel column where the
                // plain text ends and where the link ends.
                int plainEnd = HyperlinkListBox.MeasureDisplayStringWidth(g, "Posted ", box.Font);
                int linkEnd = plainEnd + HyperlinkListBox.MeasureDisplayStringWidth(g, "new topic", box.Font);
                bool darkPlain = false, blueLink = false, blueOutside = false;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        bool blue = c.B > 150 && c.R < 100 && c.G < 100;
                        // Each check keeps a 2-pixel margin off the measured boundaries, so
                        // antialiased glyph edges next to a boundary don't decide the result.
                        if (x < plainEnd - 2 && c.R < 100 && c.G < 100 && c.B < 100) darkPlain = true;
                        if (x > plainEnd + 2 && x < linkEnd - 2 && blue) blueLink = true;
                        if ((x < plainEnd - 2 || x > linkEnd + 2) && blue) blueOutside = true;
                    }
                Assert.True(darkPlain);
                Assert.True(blueLink);
                Assert.False(blueOutside);
            }
            form.Close();
        }

        [Fact]
        public void HyperlinkListBox_RaisesLinkClickedOnlyOverTheLink()
        {
            Form form;
            ClickableListBox box = ShownListBox(out form);
            Uri clicked = null;
            box.LinkClicked += (sender, uri) => clicked = uri;
            int linkStart;
            // The link starts at the measured width of "Posted ", so linkStart + 10 lands inside
            // "new topic" and x = 2 lands inside "Posted ".
            using (Graphics g = box.CreateGraphics())
                linkStart = HyperlinkListBox.MeasureDisplayStringWidth(g, "Posted ", box.Font);

            box.Point(2, MouseButtons.Left);
            Assert.Null(clicked);
            box.Point(linkStart + 10, MouseButtons.Right);
            Assert.Null(clicked);
            box.Point(linkStart + 10, MouseButtons.Left);
            Assert.Equal(new Uri("http://forum.example/t/1"), clicked);
            form.Close();
        }

        [Fact]
        public void HyperlinkListBox_KeepsAtMostMaxNumberOfItems()
        {
            // CreateControl gives the box a handle before items are added. With a limit of 2,
            // adding "a", "b" and "c" and then "d" leaves only the two newest.
            HyperlinkListBox box = new HyperlinkListBox { MaxNumberOfItems = 2 };
            box.CreateControl();
            box.AddRange(new object[] { "a", "b", "c" });
            box.AddItem("d");
            Assert.Equal(new object[] { "c", "d" }, new object[] { box.Items[0], box.Items[1] });
        }

        /// <summary>
        /// Wraps whatever the callback writes inside an Item element. The returned text starts with
        /// the XML declaration that XmlWriter.Create puts ahead of it when writing to a
        /// StringBuilder.
        /// </summary>
        static string Write(Action<XmlWriter> write)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb))
            {
                writer.WriteStartElement("Item");
                write(writer);
                writer.WriteEndElement();
            }
            return sb.ToString();
        }

        /// <summary>
        /// MoveToContent skips the declaration, so the reader is on the outer element, where
        /// ReadXml starts.
        /// </summary>
        static XmlReader Reader(string xml)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xml));
            reader.MoveToContent();
            return reader;
        }

        [Fact]
        public void HyperlinkListBoxItem_SurvivesXmlWriteAndRead()
        {
            // The text holds an ampersand and the first address holds a two-parameter query, so
            // escaping in both text and attributes is covered.
            HyperlinkListBoxItem item = new HyperlinkListBoxItem("Reply in a topic & more", new[] {
                new HyperlinkListBoxItem.HyperlinkInfo(0, 5, new Uri("http://forum.example/p?t=1&p=2")),
                new HyperlinkListBoxItem.HyperlinkInfo(11, 5, new Uri("http://forum.example/t/1")) });
            HyperlinkListBoxItem read = new HyperlinkListBoxItem();
            read.ReadXml(Reader(Write(item.WriteXml)));

            Assert.Equal(item.Text, read.Text);
            Assert.Equal(2, read.Hyperlinks.Count);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(item.Hyperlinks[i].HyperlinkPosition, read.Hyperlinks[i].HyperlinkPosition);
                Assert.Equal(item.Hyperlinks[i].HyperlinkLength, read.Hyperlinks[i].HyperlinkLength);
                Assert.Equal(item.Hyperlinks[i].HyperlinkAddress, read.Hyperlinks[i].HyperlinkAddress);
            }
        }

        [Fact]
        public void HyperlinkListBoxItem_WithoutLinksReadsBackEmpty()
        {
            HyperlinkListBoxItem read = new HyperlinkListBoxItem();
            // Substring(39) drops the 39-character UTF-16 declaration, so the Item element can be
            // nested in a List element and followed by a sibling Next element.
            XmlReader reader = Reader("<List>" + Write(new HyperlinkListBoxItem { Text = "plain" }.WriteXml).Substring(39) + "<Next/></List>");
            reader.ReadStartElement();
            read.ReadXml(reader);
            Assert.Equal("plain", read.Text);
            // An item with no links reads back with a null list, not an empty one.
            Assert.Null(read.Hyperlinks);
            // After ReadXml the reader must rest on the following sibling, which shows the item
            // consumes exactly its own element.
            Assert.Equal("Next", reader.LocalName);
        }

        [Fact]
        public void URLComboItem_SurvivesXmlWriteAndRead()
        {
            Icon icon;
            // The 16 by 16 bitmap is filled red and turned into an icon through GetHicon, so the
            // pixel read back after the round trip can be compared with red.
            using (Bitmap bmp = new Bitmap(16, 16))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.Red);
                icon = Icon.FromHandle(bmp.GetHicon());
            }
            URLComboItem item = new URLComboItem(new Uri("http://forum.example/index.php?x=1"), icon);
            URLComboItem read = new URLComboItem();
            read.ReadXml(Reader(Write(item.WriteXml)));

            Assert.Equal(item.Url, read.Url);
            Assert.Equal("http://forum.example/index.php?x=1", read.ToString());
            Assert.Equal(Color.Red.ToArgb(), read.Icon.ToBitmap().GetPixel(8, 8).ToArgb());

            // An address validated before any icon was set is kept without one.
            read = new URLComboItem();
            read.ReadXml(Reader(Write(new URLComboItem(item.Url, null).WriteXml)));
            Assert.Equal(item.Url, read.Url);
            Assert.Null(read.Icon);
        }

        [Fact]
        public void URLComboBox_KeepsValidatedAddressesNewestFirstWithHttp()
        {
            Form form = new Form();
            URLComboBox box = new URLComboBox();
            TextBox next = new TextBox { Top = 40 };
            form.Controls.AddRange(new Control[] { box, next });
            form.Show();
            // Each address is typed and then focus moves to the other text box, which is what
            // makes the combo box validate it. DoEvents lets the focus change be processed.
            foreach (string typed in new[] { "http://forum.example/a", "forum.example/b", "https://forum.example/c" })
            {
                box.Focus();
                box.Text = typed;
                next.Focus();
                Application.DoEvents();
            }
            // Validated addresses are listed newest first, and the one typed without a scheme
            // gains the http scheme.
            Assert.Equal(new[] { "https://forum.example/c", "http://forum.example/b", "http://forum.example/a" },
                new[] { box.Items[0].ToString(), box.Items[1].ToString(), box.Items[2].ToString() });

            // The edit part is drawn with index -1 when nothing is selected.
            box.SelectedIndex = -1;
            // OnDrawItem is protected, so it is invoked by reflection. Invoking the virtual method
            // runs URLComboBox's override if it has one, and the check passes as long as drawing
            // index -1 throws nothing.
            using (Graphics g = box.CreateGraphics())
                typeof(ComboBox).GetMethod("OnDrawItem", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(box, new object[] { new DrawItemEventArgs(g, box.Font, box.ClientRectangle, -1, DrawItemState.None) });
            form.Close();
        }

        [Fact]
        public void MarqueeProgressBar_AdvancesOnItsTimerAndWraps()
        {
            MarqueeProgressBar bar = new MarqueeProgressBar { Value = 0, ScrollDelay = 1, Width = 100 };
            bar.Animated = true;
            DateTime end = DateTime.Now.AddSeconds(5);
            // The wait pumps messages so the timer fires on this thread, and it is bounded at 5
            // seconds so a stalled bar fails instead of hanging.
            while (bar.Value == 0 && DateTime.Now < end)
                Application.DoEvents();
            Assert.True(bar.Value > 0);

            // At a width of 100 the offset returns to 0 once it reaches 12.
            int highest = 0;
            end = DateTime.Now.AddSeconds(5);
            // Tracking stops as soon as the value is back at 0, so highest holds the last value
            // reached before the wrap.
            while (bar.Value != 0 && DateTime.Now < end)
            {
                highest = Math.Max(highest, bar.Value);
                Application.DoEvents();
            }
            bar.Animated = false;
            Assert.Equal(0, bar.Value);
            Assert.Equal(11, highest);
        }

        [Fact]
        public void BZip2_CompressThenDecompressGivesBackTheInput()
        {
            // 5000 repeated characters compress far below their size, so a shorter packed result
            // shows compression took place.
            byte[] input = Encoding.UTF8.GetBytes(new string('x', 5000) + "forum update payload");
            MemoryStream compressed = new MemoryStream();
            DralaTiaLib::ICSharpCode.SharpZipLib.BZip2.BZip2.Compress(new MemoryStream(input), compressed, 9);
            byte[] packed = compressed.ToArray();
            Assert.True(packed.Length < input.Length);

            MemoryStream output = new MemoryStream();
            DralaTiaLib::ICSharpCode.SharpZipLib.BZip2.BZip2.Decompress(new MemoryStream(packed), output);
            Assert.Equal(input, output.ToArray());
        }
    }
}
