public sealed partial class RangeDialog
{
    public void SetMinutes(int minutes)
    {
        rangeStart = minutes;
        startUpDown.Value = minutes;
    }

    public void SetSeconds(int seconds)
    {
        rangeEnd = seconds;
        endUpDown.Value = seconds;
    }

    public int GetMinutes()
    {
        return (int)startUpDown.Value;
    }

    public int GetSeconds()
    {
        return (int)endUpDown.Value;
    }

    private void InitializeComponent()
    {
        this.okButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.startLabel = new System.Windows.Forms.Label();
        this.startUpDown = new System.Windows.Forms.NumericUpDown();
        this.endLabel = new System.Windows.Forms.Label();
        this.endUpDown = new System.Windows.Forms.NumericUpDown();
        this.descriptionLabel = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.startUpDown)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.endUpDown)).BeginInit();
        this.SuspendLayout();
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.AutoSize = true;
        this.descriptionLabel.Location = new System.Drawing.Point(12, 9);
        this.descriptionLabel.Name = "descriptionLabel";
        this.descriptionLabel.Text = "Check this watch every:";
        // 
        // startLabel
        // 
        this.startLabel.AutoSize = true;
        this.startLabel.Location = new System.Drawing.Point(80, 38);
        this.startLabel.Name = "startLabel";
        this.startLabel.Text = "minutes";
        // 
        // startUpDown
        // 
        this.startUpDown.Location = new System.Drawing.Point(12, 36);
        this.startUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
        this.startUpDown.Name = "startUpDown";
        this.startUpDown.Size = new System.Drawing.Size(60, 20);
        // 
        // endLabel
        // 
        this.endLabel.AutoSize = true;
        this.endLabel.Location = new System.Drawing.Point(208, 38);
        this.endLabel.Name = "endLabel";
        this.endLabel.Text = "seconds";
        // 
        // endUpDown
        // 
        this.endUpDown.Location = new System.Drawing.Point(140, 36);
        this.endUpDown.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
        this.endUpDown.Name = "endUpDown";
        this.endUpDown.Size = new System.Drawing.Size(60, 20);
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
        this.Controls.AddRange(new System.Windows.Forms.Control[] { this.descriptionLabel, this.startUpDown, this.startLabel, this.endUpDown, this.endLabel, this.okButton, this.cancelButton });
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "RangeDialog";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Refresh interval";
        ((System.ComponentModel.ISupportInitialize)(this.startUpDown)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.endUpDown)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
