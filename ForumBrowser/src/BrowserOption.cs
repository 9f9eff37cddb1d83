using ForumBrowser;

/// <summary>
/// A browser in the settings list: shown by its label, standing for one BrowserDetection.Browser.
/// </summary>
public sealed class BrowserOption
{
    private string label;
    private BrowserDetection.Browser browser;

    public BrowserOption(string label, BrowserDetection.Browser browser)
    {
        this.label = label;
        this.browser = browser;
    }

    public BrowserDetection.Browser GetBrowser()
    {
        return browser;
    }

    public override string ToString()
    {
        return label;
    }
}
