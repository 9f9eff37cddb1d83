/*
 * Shows a list whose entries are either plain objects or HyperlinkListBoxItem entries that carry
 * link spans over their text. The box is owner-drawn. The draw handler paints each span in blue
 * with an underline, between plain runs in the fore colour. The mouse-move handler measures the
 * same runs with MeasureDisplayStringWidth to find the span under the cursor and keeps it in
 * _hoveredLink. A left click then raises LinkClicked with that span's address, so a click only
 * does something after a move has set the hovered link. The add methods trim the oldest entries
 * once the count exceeds MaxNumberOfItems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace DralaTia
{
    /// <summary>
    /// A multi-line custom constrained HyperlinkListBox control
    /// </summary>
    public class HyperlinkListBox : ListBox
    {
    /// <summary>
    /// Handler signature for LinkClicked; the uri passed is the hovered span's HyperlinkAddress,
    /// which is never null when the event is raised.
    /// </summary>
    public delegate void OnLinkClicked (object sender, Uri uri);

    [Browsable(true)]
        public event OnLinkClicked LinkClicked;

        /// <summary>
        /// Limit enforced only by AddItem and AddRange, not by adding through Items directly; it
        /// defaults to zero, so it must be set above zero or every added entry is trimmed away at
        /// once.
        /// </summary>
        [Browsable(true)]
        public int MaxNumberOfItems { get; set; }

        /// <summary>
        /// Link span under the cursor as found by the last mouse move, or null when there is none;
        /// the click handler reads it.
        /// </summary>
        private HyperlinkListBoxItem.HyperlinkInfo _hoveredLink;

        private System.ComponentModel.IContainer components;

        public HyperlinkListBox()
        {
            InitializeComponent();

            // Fixed owner drawing makes each row raise DrawItem at the standard item height, which
            // is what lets the handler below paint link runs itself.
            DrawMode = DrawMode.OwnerDrawFixed;

            DrawItem += new DrawItemEventHandler(HyperlinkListBox_DrawItem);
            MouseMove += new MouseEventHandler(HyperlinkListBox_MouseMove);
            MouseClick += new MouseEventHandler(HyperlinkListBox_MouseClick);
        }

        public void AddRange(object[] newItems)
        {
            // An empty array is skipped entirely, so nothing is trimmed and the list does not
            // scroll.
            if (newItems.Length > 0)
            {
                // Entries are appended first and then removed from the front until the count fits:
                // with a limit of 5, four existing entries and three new ones, the two oldest go.
                Items.AddRange(newItems);
                while (Items.Count > MaxNumberOfItems) Items.RemoveAt(0);

                // Visually focus the new addition to the list
                if (Items.Count > 0)
                {
                    // Selecting and then deselecting the last row scrolls it into view without
                    // leaving a selection behind.
                    SetSelected(Items.Count - 1, true);
                    SetSelected(Items.Count - 1, false);
                }
            }
        }

        public void AddItem(object newItem)
        {
            Items.Add(newItem);
            // Removes at most one old entry, which is enough as long as the count was within the
            // limit before the call.
            if (Items.Count > MaxNumberOfItems) Items.RemoveAt(0);
            // Visually focus the new addition to the list
            if (Items.Count > 0)
            {
                SetSelected(Items.Count - 1, true);
                SetSelected(Items.Count - 1, false);
            }
        }

        void HyperlinkListBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left-button click over a hovered span that has an address raises LinkClicked;
            // every other click is ignored.
            if (e.Button == MouseButtons.Left)
            {
                if (_hoveredLink != null && _hoveredLink.HyperlinkAddress != null)
                {
                    if (LinkClicked != null)
                        LinkClicked(this, _hoveredLink.HyperlinkAddress);
                }
            }
        }


        void HyperlinkListBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Cleared on every move, so leaving a span or the list restores the default cursor.
            _hoveredLink = null;
            int index = IndexFromPoint(e.Location);

            if (index >= 0 && index <= Items.Count)
            {
                if (Items[index] is HyperlinkListBoxItem)
                {
                    HyperlinkListBoxItem _item = Items[index] as HyperlinkListBoxItem;

                    if (_item.Hyperlinks != null && _item.Hyperlinks.Count > 0)
                    {
                        Graphics g = CreateGraphics();

                        // Find the link under the cursor
                        foreach (HyperlinkListBoxItem.HyperlinkInfo hyperlink in _item.Hyperlinks)
                        {
                            // A span's x range is measured from the client's left edge: start is
                            // the width of the text before the span, and end adds the span's own
                            // width. With a 40-pixel prefix and a 30-pixel span, the span covers x
                            // 40 to 70. Only x is compared, because IndexFromPoint has already
                            // chosen the row.
                            int start = MeasureDisplayStringWidth(g, _item.Text.Substring(0, hyperlink.HyperlinkPosition), Font);
                            int end = MeasureDisplayStringWidth(g, _item.Text.Substring(hyperlink.HyperlinkPosition, hyperlink.HyperlinkLength), Font) + start;

                            if (e.X >= start && e.X <= end)
                            {
                                _hoveredLink = hyperlink;
                                break;
                            }
                        }

                        // The Graphics from CreateGraphics belongs to this handler and is released
                        // once measuring ends.
                        g.Dispose();
                    }
                }
            }

            if (_hoveredLink != null)
                Cursor = Cursors.Hand;
            else
                Cursor = Cursors.Default;
        }

        void HyperlinkListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Paints a HyperlinkListBoxItem as alternating plain and link runs, advancing draw.X
            // by each run's measured width; c marks the first character not yet drawn. Spans must
            // be in ascending, non-overlapping order, because each plain run is cut from c up to
            // the next span's position.
            if (Items.Count > 0 && e.Index > -1)
            {
                if (Items[e.Index] is HyperlinkListBoxItem)
                {
                    HyperlinkListBoxItem _item = Items[e.Index] as HyperlinkListBoxItem;

                    Point draw = new Point(e.Bounds.X, e.Bounds.Y);
                    int c = 0;
                    SolidBrush brushString = new SolidBrush(ForeColor);
                    SolidBrush brushLink = new SolidBrush(Color.Blue);
                    Pen pen = new Pen(Color.Blue);
                    Pen backPen = new Pen(BackColor);
                    e.Graphics.DrawRectangle(backPen, new Rectangle(draw, e.Bounds.Size));
                    
                    e.DrawBackground();

                    // Draw each item
                    foreach (HyperlinkListBoxItem.HyperlinkInfo hyperlink in _item.Hyperlinks)
                    {
                        // A span at position zero has no leading plain run, so only the link
                        // itself is drawn.
                        if (hyperlink.HyperlinkPosition > 0)
                        {
                            e.Graphics.DrawString(_item.Text.Substring(c, hyperlink.HyperlinkPosition - c), Font, brushString, draw);
                            Size size = new Size(MeasureDisplayStringWidth(e.Graphics, _item.Text.Substring(c, hyperlink.HyperlinkPosition - c), Font), 1);
                            draw.X += size.Width;
                        }

                        e.Graphics.DrawString(_item.Text.Substring(hyperlink.HyperlinkPosition, hyperlink.HyperlinkLength), Font, brushLink, draw);
                        Size size2 = new Size(MeasureDisplayStringWidth(e.Graphics, _item.Text.Substring(hyperlink.HyperlinkPosition, hyperlink.HyperlinkLength), Font), 1);
                        // The underline lies on the row's bottom pixel line and is exactly as wide
                        // as the measured link text.
                        e.Graphics.DrawLine(pen, draw.X, e.Bounds.Bottom - 1, draw.X + size2.Width, e.Bounds.Bottom - 1);
                        draw.X += size2.Width;

                        c = hyperlink.HyperlinkPosition + hyperlink.HyperlinkLength;
                    }
                    // The text after the last span, or the whole text when there are no spans, is
                    // drawn in the fore colour.
                    e.Graphics.DrawString(_item.Text.Substring(c, _item.Text.Length - c), Font, brushString, draw);
                    brushString.Dispose();
                    brushLink.Dispose();
                    pen.Dispose();
                    backPen.Dispose();
                }
                else
                {
                    // Entries of any other type are drawn as their ToString text in the fore
                    // colour, inside the row bounds.
                    using (SolidBrush brush = new SolidBrush(ForeColor))
                        e.Graphics.DrawString(Items[e.Index].ToString(), Font, brush, e.Bounds);
                }
            }
        }

        /// <summary>
        /// Measures the text as a single character range inside a 1000 by 1000 layout box and
        /// returns its right edge in whole pixels.
        /// </summary>
        public static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
        {
            StringFormat format = new StringFormat();
            RectangleF rect = new RectangleF(0, 0, 1000, 1000);
            CharacterRange[] ranges = { new CharacterRange(0, text.Length) };
            Region[] regions = new Region[1];

            format.SetMeasurableCharacterRanges(ranges);

            regions = graphics.MeasureCharacterRanges(text, font, rect, format);
            rect = regions[0].GetBounds(graphics);
            regions[0].Dispose();
            format.Dispose();

            // The right edge is padded by one pixel and truncated, so a right edge of 37.4 gives
            // 38.
            return (int)(rect.Right + 1.0f);
        }
        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
