/// <summary>
/// Builds a fixed-size form with a background image from its resource manager. The title, hint and
/// detail texts are set from StringResources, and the caption and footer labels are hidden.
/// </summary>
public sealed class RegistrationForm : FadingForm
{
	private System.ComponentModel.IContainer components;

	public RegistrationForm()
	{
		InitializeComponent();
		TitleLabel.Text = StringResources.GetResourceString(-1017177366);
		HintLabel.Text = StringResources.GetResourceString(-1017174348);
		DetailLabel.Text = StringResources.GetResourceString(-1017173847);
		CaptionLabel.Visible = false;
		FooterLabel.Visible = false;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationForm));
		SuspendLayout();
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringResources.GetResourceString(-1017173806));
		base.ClientSize = new System.Drawing.Size(251, 92);
		Name = StringResources.GetResourceString(-1017177470);
		base.Text = StringResources.GetResourceString(-1017177470);
		ResumeLayout(performLayout: false);
		PerformLayout();
	}
}
