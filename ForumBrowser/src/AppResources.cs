/*
 * Gives typed, static access to the resources named ForumBrowser.Resources: one string and two
 * icons, each fetched through a shared ResourceManager with an optional culture.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class AppResources
{
    private static ResourceManager resourceManager;
    /// <summary>
    /// Null until SetResourceCulture is called, and a null culture makes ResourceManager use the
    /// current UI culture.
    /// </summary>
    private static CultureInfo resourceCulture;

    internal AppResources()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        // The manager is built on first request and cached in the static field, so later calls
        // reuse it.
        if (object.ReferenceEquals(resourceManager, null))
        {
            ResourceManager manager = new ResourceManager("ForumBrowser.Resources", typeof(AppResources).Assembly);
            resourceManager = manager;
        }
        return resourceManager;
    }

    internal static CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    internal static void SetResourceCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static string GetLocalizedString()
    {
        return GetResourceManager().GetString("AppIcon", resourceCulture);
    }

    internal static Icon GetFormErrorIcon()
    {
        return (Icon) GetResourceManager().GetObject("FormError.Icon", resourceCulture);
    }

    internal static Icon GetQuestionIcon()
    {
        return (Icon) GetResourceManager().GetObject("Question", resourceCulture);
    }
}
