using System;
using System.Drawing;
using System.Windows.Forms;

public partial class FadingForm
{
    /// <summary>
    /// Where the popup is in its life: fading in, shown, fading out.
    /// </summary>
    private enum PageState { Hidden, FadingIn, Showing, FadingOut }

    private DateTime shownAt;

    /// <summary>
    /// How long the popup stays fully shown, in milliseconds.
    /// </summary>
    public void setVisiblePopupTime(int ms)
    {
        displayTime = ms;
    }

    /// <summary>
    /// Shows the popup at the bottom right of the screen, without taking the focus, and starts
    /// fading it in.
    /// </summary>
    public void ShowPopup()
    {
        Rectangle area = Screen.PrimaryScreen.WorkingArea;
        Location = new Point(area.Right - Width, area.Bottom - Height);
        Opacity = 0;
        state = PageState.FadingIn;
        TopMost = true;
        Show();
        fadeTimer.Interval = fadeInterval;
        fadeTimer.Start();
    }

    private void fadeTimer_Tick(object sender, EventArgs e)
    {
        switch (state)
        {
            case PageState.FadingIn:
                Opacity = Math.Min(opacityLimit, Opacity + 0.05);
                if (Opacity >= opacityLimit)
                {
                    state = PageState.Showing;
                    shownAt = DateTime.Now;
                }
                break;
            case PageState.Showing:
                if ((DateTime.Now - shownAt).TotalMilliseconds >= displayTime)
                    state = PageState.FadingOut;
                break;
            case PageState.FadingOut:
                Opacity = Math.Max(0, Opacity - 0.05);
                if (Opacity <= 0)
                {
                    fadeTimer.Stop();
                    state = PageState.Hidden;
                    Close();
                }
                break;
        }
    }

    /// <summary>
    /// A click on the popup opens the page it tells of, if it has one.
    /// </summary>
    private void label_Click(object sender, EventArgs e)
    {
        if (ServerUri != null)
            new ForumBrowser.BrowserDetection().OpenInDefaultBrowser(ServerUri);
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        fadeTimer.Stop();
        Close();
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.TitleLabel = new System.Windows.Forms.Label();
        this.HintLabel = new System.Windows.Forms.Label();
        this.DetailLabel = new System.Windows.Forms.Label();
        this.CaptionLabel = new System.Windows.Forms.Label();
        this.NoteLabel = new System.Windows.Forms.Label();
        this.ValueLabel = new System.Windows.Forms.Label();
        this.FooterLabel = new System.Windows.Forms.Label();
        this.closeButton = new System.Windows.Forms.Button();
        this.fadeTimer = new System.Windows.Forms.Timer(this.components);
        this.SuspendLayout();
        Label[] labels = { TitleLabel, HintLabel, DetailLabel, CaptionLabel, NoteLabel, ValueLabel, FooterLabel };
        string[] names = { "TitleLabel", "HintLabel", "DetailLabel", "CaptionLabel", "NoteLabel", "ValueLabel", "FooterLabel" };
        // Five rows 17 px apart fit a 248x89 popup: NoteLabel stands beside DetailLabel and
        // ValueLabel beside CaptionLabel.
        int[] columns = { 8, 8, 8, 8, 64, 64, 8 };
        int[] rows = { 0, 1, 2, 3, 2, 3, 4 };
        for (int i = 0; i < labels.Length; i++)
        {
            labels[i].AutoSize = true;
            labels[i].BackColor = System.Drawing.Color.Transparent;
            labels[i].Location = new System.Drawing.Point(columns[i], 4 + rows[i] * 17);
            labels[i].Name = names[i];
            labels[i].Click += new System.EventHandler(this.label_Click);
            this.Controls.Add(labels[i]);
        }
        this.TitleLabel.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
        // 
        // closeButton
        // 
        this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.closeButton.Location = new System.Drawing.Point(226, 4);
        this.closeButton.Name = "closeButton";
        this.closeButton.Size = new System.Drawing.Size(18, 18);
        this.closeButton.Text = "x";
        this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
        // 
        // fadeTimer
        // 
        this.fadeTimer.Tick += new System.EventHandler(this.fadeTimer_Tick);
        // 
        // FadingForm
        // 
        this.BackColor = System.Drawing.SystemColors.Info;
        this.ClientSize = new System.Drawing.Size(248, 89);
        this.Controls.Add(this.closeButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "FadingForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
