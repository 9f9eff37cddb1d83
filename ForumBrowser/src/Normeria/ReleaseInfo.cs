/*
 * Holds the details of one release: date, version, download address, file kind, notes and minimum
 * required version. ReadXml fills them from an XML node's children, and LoadFromVersionInfo fills
 * them from a service object. The getter methods then read them back. Until a loader runs, the
 * fields keep their default values.
 */
using System;
using System.Xml;

namespace Normeria
{
    /// <summary>
    /// Represents a collection of information regarding a new release.
    /// </summary>
    public sealed class ReleaseInfo
    {
        /// <summary>
        /// Unknown is the fallback ReadXml uses when the FileInformation text cannot be parsed.
        /// </summary>
        public enum FileType
        {
            /// <summary>
            /// The file type is unknown.
            /// </summary>
            Unknown = -1,
            /// <summary>
            /// The file is a normal, single file.
            /// </summary>
            Normal = 0,
            /// <summary>
            /// The file is a zipped collection of files.
            /// </summary>
            Zipped = 1,
            /// <summary>
            /// The page being returned is not a file/application, instead it's a redirect to a website.
            /// </summary>
            RedirectToWeb = 2,
        }
        private DateTime releaseDate;
        private Version version;
        private Uri downloadUri;
        private FileType fileType;
        private string releaseNotes;
        private Version minimumVersion;
        public ReleaseInfo()
        {
        }
        public DateTime GetReleaseDate()
        {
            return releaseDate;
        }
        public Version GetVersion()
        {
            return version;
        }
        public Uri GetDownloadUri()
        {
            return downloadUri;
        }
        public FileType GetFileType()
        {
            return fileType;
        }
        public string GetReleaseNotes()
        {
            return releaseNotes;
        }
        public Version GetMinimumVersion()
        {
            return minimumVersion;
        }
        /// <summary>
        /// Scans only direct children and matches element names case-sensitively; unrecognised
        /// names are skipped, and absent elements leave their fields as they were.
        /// </summary>
        public void ReadXml(XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                switch (child.Name)
                {
                    case "ReleaseDate":
                        // Parses with the current culture; malformed text throws, ending the scan
                        // with earlier fields already set.
                        releaseDate = DateTime.Parse(child.InnerText);
                        break;
                    case "VersionNumber":
                        // Needs two to four dot-separated numbers, such as "1.2.3", or the
                        // constructor throws.
                        version = new Version(child.InnerText);
                        break;
                    case "FileAddress":
                        downloadUri = new Uri(child.InnerText);
                        break;
                    case "FileInformation":
                        // Accepts a member name such as "Zipped" or a numeric string such as "1";
                        // any parse failure is absorbed here.
                        try
                        {
                            fileType = (FileType)Enum.Parse(typeof(FileType), child.InnerText);
                        }
                        catch
                        {
                            fileType = FileType.Unknown;
                        }
                        break;
                    case "ReleaseNotes":
                        releaseNotes = child.InnerText;
                        break;
                    case "MinimumVersionRequired":
                        minimumVersion = new Version(child.InnerText);
                        break;
                }
            }
        }
        public void LoadFromVersionInfo(ForumBrowser.NormeriaService.VersionInfo info)
        {
            releaseDate = info.ReleaseDate;
            version = new Version(info.VersionNumber);
            downloadUri = new Uri(info.FileAddress);
            // Converted by a direct cast rather than parsing text, so the numeric value picks the
            // member, for example 1 gives Zipped.
            fileType = (FileType)info.FileInformation;
            releaseNotes = info.ReleaseNotes;
            minimumVersion = new Version(info.MinimumVersionRequired);
        }
    }
}
