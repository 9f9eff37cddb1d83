using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace ForumTypes
{
    /// <summary>
    /// The one way out to the web: downloads pages, favicons and files through the proxy the
    /// program sets.
    /// </summary>
    public class NetAccess
    {
        private static readonly NetAccess _instance = new NetAccess();
        private IWebProxy _proxy;

        private NetAccess()
        { }

        public static NetAccess Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The proxy every request goes through; null connects directly.
        /// </summary>
        public IWebProxy Proxy
        {
            get { return _proxy; }
            set { _proxy = value; }
        }

        /// <summary>
        /// Downloads a page as text. The address is replaced by the one the server answered from,
        /// so a redirect is followed. A time-out is thrown as a TimeoutException.
        /// </summary>
        public string DownloadPage(ref Uri address)
        {
            using (HttpWebResponse response = GetResponse(address))
            {
                address = response.ResponseUri;
                Encoding encoding = Encoding.UTF8;
                try
                {
                    if (!string.IsNullOrEmpty(response.CharacterSet))
                        encoding = Encoding.GetEncoding(response.CharacterSet);
                }
                catch (ArgumentException)
                { }
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                    return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Downloads a file to the given path, following redirects as DownloadPage does.
        /// </summary>
        public void DownloadBinaryFile(ref Uri address, string path)
        {
            using (HttpWebResponse response = GetResponse(address))
            using (FileStream file = File.Create(path))
            {
                address = response.ResponseUri;
                response.GetResponseStream().CopyTo(file);
            }
        }

        /// <summary>
        /// Downloads the icon a page names in its link tag, or else the site's /favicon.ico.
        /// Returns null when there is none.
        /// </summary>
        public Icon DownloadIcon(Uri page, string html)
        {
            Match link = Regex.Match(html ?? string.Empty, @"<link[^>]*rel=""(shortcut )?icon""[^>]*href=""(?<URL>[^""]+)""", RegexOptions.IgnoreCase);
            Uri iconAddress = new Uri(page, link.Success ? System.Web.HttpUtility.HtmlDecode(link.Groups["URL"].Value) : "/favicon.ico");
            try
            {
                using (HttpWebResponse response = GetResponse(iconAddress))
                using (MemoryStream stream = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(stream);
                    stream.Position = 0;
                    return new Icon(stream);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private HttpWebResponse GetResponse(Uri address)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
            request.Proxy = _proxy;
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException anException)
            {
                if (anException.Status == WebExceptionStatus.Timeout)
                    throw new TimeoutException(anException.Message, anException);
                throw;
            }
        }
    }
}
