/*
 * Draws an indeterminate progress indicator: a row of gradient-filled bars inside a rounded grey
 * border, moved one slot to the right on each timer tick. Value is the slot of the first bar, and
 * slot n starts at x = 4 + n * 8, from _barStart, _barSize and _barGap. The tick handler advances
 * Value and requests a repaint. The paint handler then draws the bars and the border over them.
 * Animated and ScrollDelay pass straight through to the timer, so starting, stopping and speed are
 * all controlled there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DralaTia
{
	public class MarqueeProgressBar : System.Windows.Forms.UserControl
	{
        private const int _barStart = 4;
        private const int _leftBorder = 8;
        private const int _barSize = 6;
        private const int _barGap = 2;

        #region Public properties

        /// <summary>
        /// Slot of the first bar, 14 at start; setting it does not repaint, so the change shows at
        /// the next tick or paint.
        /// </summary>
        private int _value = 14;
        [Description("The current bar offset being displayed")]
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private int _numberOfBars = 3;
        [Description("The number of bars to display at any one time")]
        public int NumberOfBars
        {
            get { return _numberOfBars; }
            set { _numberOfBars = value; }
        }


        [Description("Is this control animated?")]
        public bool Animated
        {
            // Enabling the timer starts the marquee; disabling it leaves the bars frozen where
            // they are.
            get { return progressTimer.Enabled; }
            set { progressTimer.Enabled = value; }
        }

        [Description("The delay in milliseconds for each step")]
        public int ScrollDelay
        {
            // Timer interval in milliseconds, 200 by default; a Windows Forms timer rejects values
            // below one.
            get { return progressTimer.Interval; }
            set { progressTimer.Interval = value; }
        }

        private Color _barColour = Color.LimeGreen;
        public Color BarColour
        {
            get { return _barColour; }
            set { _barColour = value; }
        }

        #endregion
        

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer progressTimer;

        public MarqueeProgressBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// User painting with double buffering, and all painting done in WM_PAINT, keeps the
			// moving bars from flickering.
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.UpdateStyles();
		}

        private void MarqueeProgressBar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // draw the bar 
            DrawBar(e.Graphics);

            // draw the border
            DrawBorder(e.Graphics);
        }

        private void progressTimer_Tick(object sender, System.EventArgs e)
        {
            // With a width of 100, Value 11 becomes 12, whose slot would start at 100, so it is
            // reset to 0. The repaint queued by Invalidate runs after this handler, so it draws
            // slot 0.
            _value++;
            Invalidate();
            if (_barStart + _value * (_barSize + _barGap) >= Width)
            {
                _value = 0;
            }
        }

        private void DrawBorder(Graphics g)
        {
            int width = ClientRectangle.Width;
            int height = ClientRectangle.Height;

            // Each corner is cut by two pixels, and a tension of 0 makes DrawCurve join the points
            // with straight lines, giving a closed outline with bevelled corners.
            Point[] borderPoints = new Point[]{
						  new Point(0, 2),
						  new Point(1, 1),
						  new Point(2, 0),
						  new Point(width-3, 0),
						  new Point(width-2, 1),
						  new Point(width-1, 2),
						  new Point(width-1, height-3),
						  new Point(width-2, height-2),
						  new Point(width-3, height-1),
						  new Point(2, height-1),
						  new Point(1, height-2),
						  new Point(0, height-3),
						  new Point(0, 2)
					  };

            // A lighter line just inside the top edge; together with the vertical line at x 1 it
            // forms the inner highlight.
            Point[] highlightPoints = new Point[]{
						     new Point(1, 2),
						     new Point(2, 1),
						     new Point(3, 1),
						     new Point(width-4, 1),
						     new Point(width-3, 1),
						     new Point(width-2, 2)
					     };

            using (Pen border = new Pen(Brushes.Gray, 1))
            using (Pen shadow = new Pen(Brushes.LightGray, 1))
            {
                // Draw the border
                g.DrawCurve(border, borderPoints, 0);
                // Draw the shadow
                g.DrawCurve(shadow, highlightPoints, 0);
                // Left shadow
                g.DrawLine(shadow, 1, 2, 1, height - 3);
            }
        }

        private void DrawBar(Graphics g)
        {
            Rectangle barBounds = new Rectangle();

            // offset advances one slot per bar, so the bars sit in adjacent slots until one would
            // start at or past the right edge.
            int left = 0, offset = _value;

            for (int i = 0; i < _numberOfBars; i++)
            {
                left = _barStart + offset * (_barSize + _barGap);

                // Each later bar wraps on its own. Width 100 and Value 11 give lefts of 92, 100
                // and 108; the second, at the edge, is drawn at 4 instead and the third at 12.
                if (left >= Width)
                {
                    offset = 0;
                    left = _barStart + offset * (_barSize + _barGap);
                }

                offset++;
                barBounds.X = left;
                barBounds.Y = 2;
                barBounds.Width = _barSize;
                // Each bar runs from y 2 to three pixels above the bottom, inside the border.
                barBounds.Height = Height - 5;

                LinearGradientBrush brBar = new LinearGradientBrush(barBounds, Color.White, _barColour, LinearGradientMode.Vertical);
                // The blend keeps the top and bottom tenths close to white and the middle at full
                // BarColour, fading slightly from 0.8 of the height.
                float[] factors = { 0.10f, 1.0f, 1.0f, 1.0f, 1.0f, 0.85f, 0.10f };
                float[] positions = { 0.0f, 0.2f, 0.5f, 0.5f, 0.5f, 0.8f, 1.0f };

                Blend blend = new Blend();
                blend.Factors = factors;
                blend.Positions = positions;
                brBar.Blend = blend;
                g.FillRectangle(brBar, barBounds);
                brBar.Dispose();
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    // The container owns the timer, so disposing it also stops and releases the
                    // timer.
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressTimer
            // 
            this.progressTimer.Interval = 200;
            this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
            // 
            // MarqueeProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Name = "MarqueeProgressBar";
            this.Size = new System.Drawing.Size(100, 23);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MarqueeProgressBar_Paint);
            this.ResumeLayout(false);
        }
		#endregion
		
	}
}
