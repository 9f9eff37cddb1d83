using System;

namespace ForumTypes
{
    /// <summary>
    /// The version of this library, as the program reports it to the update service.
    /// </summary>
    public static class VersionInfo
    {
        public static Version Version
        {
            get { return typeof(VersionInfo).Assembly.GetName().Version; }
        }
    }
}
