/*
 * Maps each ForumPage.ForumError value to one fixed sentence for a message box, such as the one
 * ItemsDialog shows when a typed address cannot be identified.
 */
using ForumTypes.ForumStructure;

/// <summary>
/// The text shown to the user for each error a forum page can report.
/// </summary>
public static class ErrorMessages
{
    public static string GetMessage(ForumPage.ForumError error)
    {
        // Twelve values are named here, and any value not listed falls to the default case, so the
        // user still gets some text instead of an empty message.
        switch (error)
        {
            case ForumPage.ForumError.None: return "No error.";
            case ForumPage.ForumError.InvalidURL: return "The address is not a valid web address.";
            case ForumPage.ForumError.DownloadFailure: return "The page could not be downloaded.";
            case ForumPage.ForumError.TimeoutDownloadFailure: return "The site did not answer in time.";
            case ForumPage.ForumError.HtmlAgilityPackFailure: return "The page could not be read.";
            case ForumPage.ForumError.FailedToConvertToXML: return "The page could not be converted.";
            case ForumPage.ForumError.FailedToIdendify: return "The page is not from a known forum type.";
            case ForumPage.ForumError.NoSubForums: return "The page has no sub-forums.";
            case ForumPage.ForumError.NoThreads: return "The page has no threads.";
            case ForumPage.ForumError.NoSubForumsOrThreads: return "The page has no sub-forums or threads.";
            case ForumPage.ForumError.FailedToContactVersionServer: return "The update server could not be reached.";
            case ForumPage.ForumError.ForbiddenDownloadFailure: return "The site refused access to the page.";
            // For an enum value, ToString gives the member's name, or its number when the value
            // has no named member.
            default: return error.ToString();
        }
    }
}
