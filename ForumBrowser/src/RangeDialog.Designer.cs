public sealed partial class RangeDialog
{
    public void SetMinutes(int minutes)
    {
        this.minutes = minutes;
        minutesUpDown.Value = minutes;
    }

    public void SetSeconds(int seconds)
    {
        this.seconds = seconds;
        secondsUpDown.Value = seconds;
    }

    public int GetMinutes()
    {
        return (int)minutesUpDown.Value;
    }

    public int GetSeconds()
    {
        return (int)secondsUpDown.Value;
    }

    private void InitializeComponent()
    {
        this.okButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.minutesLabel = new System.Windows.Forms.Label();
        this.minutesUpDown = new System.Windows.Forms.NumericUpDown();
        this.secondsLabel = new System.Windows.Forms.Label();
        this.secondsUpDown = new System.Windows.Forms.NumericUpDown();
        this.descriptionLabel = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.minutesUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.secondsUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.AutoSize = true;
        this.descriptionLabel.Location = new System.Drawing.Point(12, 9);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Text = "Check this watch every:";
        // 
        // minutesLabel
        // 
        this.minutesLabel.AutoSize = true;
        this.minutesLabel.Location = new System.Drawing.Point(80, 38);
        this.minutesLabel.Name = "minutesLabel";
        this.minutesLabel.Text = "minutes";
        // 
        // minutesUpDown
        // 
        this.minutesUpDown.Location = new System.Drawing.Point(12, 36);
        this.minutesUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
        this.minutesUpDown.Name = "minutesUpDown";
        this.minutesUpDown.Size = new System.Drawing.Size(60, 20);
        // 
        // secondsLabel
        // 
        this.secondsLabel.AutoSize = true;
        this.secondsLabel.Location = new System.Drawing.Point(208, 38);
        this.secondsLabel.Name = "secondsLabel";
        this.secondsLabel.Text = "seconds";
        // 
        // secondsUpDown
        // 
        this.secondsUpDown.Location = new System.Drawing.Point(140, 36);
        this.secondsUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
        this.secondsUpDown.Name = "secondsUpDown";
        this.secondsUpDown.Size = new System.Drawing.Size(60, 20);
        // 
        // okButton
        // 
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(102, 70);
        this.okButton.Name = "okButton";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.Text = "OK";
        // 
        // cancelButton
        // 
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(183, 70);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        this.cancelButton.Text = "Cancel";
        // 
        // RangeDialog
        // 
        this.AcceptButton = this.okButton;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(270, 105);
        this.Controls.AddRange(new System.Windows.Forms.Control[] { this.descriptionLabel, this.minutesUpDown, this.minutesLabel, this.secondsUpDown, this.secondsLabel, this.okButton, this.cancelButton });
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "RangeDialog";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Refresh interval";
        ((System.ComponentModel.ISupportInitialize)(this.minutesUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.secondsUpDown)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
