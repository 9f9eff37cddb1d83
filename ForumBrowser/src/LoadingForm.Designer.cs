using System;

public sealed partial class LoadingForm
{
    public void AddResultHandler(ResultHandler handler)
    {
        resultHandler += handler;
    }

    /// <summary>
    /// A click on the message hands the session to the result handler and closes the popup.
    /// </summary>
    private void messageLabel_Click(object sender, EventArgs e)
    {
        if (resultHandler != null)
            resultHandler(this, session);
        Close();
    }

    private void BuildFormLayout()
    {
        this.components = new System.ComponentModel.Container();
        this.messageLabel = new System.Windows.Forms.Label();
        this.statusLabel = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // messageLabel
        // 
        this.messageLabel.AutoSize = true;
        this.messageLabel.Cursor = System.Windows.Forms.Cursors.Hand;
        this.messageLabel.Location = new System.Drawing.Point(8, 28);
        this.messageLabel.Name = "messageLabel";
        this.messageLabel.Click += new System.EventHandler(this.messageLabel_Click);
        // 
        // statusLabel
        // 
        this.statusLabel.AutoSize = true;
        this.statusLabel.Location = new System.Drawing.Point(8, 48);
        this.statusLabel.Name = "statusLabel";
        // 
        // LoadingForm
        // 
        this.Controls.Add(this.messageLabel);
        this.Controls.Add(this.statusLabel);
        this.TitleLabel.Text = "Update available";
        this.Name = "LoadingForm";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
