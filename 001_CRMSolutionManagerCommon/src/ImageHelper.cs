using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;

namespace CRM_Solution_Manager_Common
{
    public static class ImageHelper
    {
        private const string WebResourcePrefix = "$webresource:";

        /// <summary>
        /// Downloads an image from the CRM server by its relative URL (for example "/_imgs/ico_16_1.gif"), or a web
        /// resource by "$webresource:" and its name, with the connection's credentials. Returns null when the
        /// server has no such image or the content is no image.
        /// </summary>
        public static Image DownloadImageFromRelativeURL(string RelativeURL, ConnectionInfo ConnectionInfo)
        {
            string RelativePath = RelativeURL.StartsWith(WebResourcePrefix) ? "/WebResources/" + RelativeURL.Substring(WebResourcePrefix.Length) : RelativeURL;
            if (!RelativePath.StartsWith("/"))
            {
                RelativePath = "/" + RelativePath;
            }

            try
            {
                using (WebClient Client = new WebClient())
                {
                    string[] UserParts = (ConnectionInfo.UserName ?? string.Empty).Split('\\');
                    Client.Credentials = UserParts.Length == 2 ? new NetworkCredential(UserParts[1], ConnectionInfo.PassWord, UserParts[0]) : new NetworkCredential(ConnectionInfo.UserName, ConnectionInfo.PassWord);
                    byte[] Content = Client.DownloadData(ConnectionInfo.BaseOrganizationURL + RelativePath);
                    using (MemoryStream Stream = new MemoryStream(Content))
                    {
                        // A copy, so the image does not depend on the stream once it is closed.
                        return new Bitmap(Image.FromStream(Stream));
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Image " + RelativeURL + " not loaded: " + ex.Message);
                return null;
            }
        }
    }
}
