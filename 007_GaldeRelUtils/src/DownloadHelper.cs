/*
 * Copies a remote file to a local path. The public method first requests the file only to learn
 * its length, then opens a second connection and copies the body in 4096-byte chunks. It reports
 * whole-number percent progress and checks for cancellation between chunks, deleting the partial
 * file when cancelled. The private variant downloads through HttpClient and writes the file only
 * when the response carries a Content-Disposition header, turning every failure into a false
 * result.
 */
using System;
using System.Net;
using System.Net.Http;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace GaldeRel.Utils
{
    public class DownloadHelper
    {
        /// <summary>
        /// This function downloads the file at the SourceURL into
        /// the specified Local Destination, reporting the progress in percent.
        /// </summary>
        /// <param name="SourceURL"></param>
        /// <param name="LocalDestination"></param>
        public static async Task<bool> DownloadFile(string SourceURL, string LocalDestination, IProgress<int> Progress, CancellationToken CancelToken)
        {
            // Exceptions from either request or from the file are not caught and reach the caller.
            // The result is true when the copy completes and false only after cancellation.
            Uri URL = new Uri(SourceURL);
            var Request = (HttpWebRequest)HttpWebRequest.Create(URL);
            var Response = await Request.GetResponseAsync();
            var HttpResponse = (HttpWebResponse)Response;
            HttpResponse.Close();
            // ContentLength is -1 when the server sends no length, and the FileSize > 0 checks
            // below then suppress all progress reports.
            long FileSize = HttpResponse.ContentLength;
            long BytesRead = 0L;


            using (var WebClient = new System.Net.WebClient())
            {
                using (var WebStream = WebClient.OpenRead(new Uri(SourceURL)))
                {
                    // FileMode.Create replaces any existing file at the destination.
                    using (var LocalStream = new FileStream(LocalDestination, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        var Buffer = new byte[4096];
                        int NumOfBytesRead = await WebStream.ReadAsync(Buffer, 0, Buffer.Length);

                        while (NumOfBytesRead > 0)
                        {
                            await LocalStream.WriteAsync(Buffer, 0, NumOfBytesRead);

                            BytesRead += NumOfBytesRead;

                            double ConvertedBytesRead = Convert.ToDouble(BytesRead);
                            double ConvertedBytesLength = Convert.ToDouble(FileSize);
                            // For example, with FileSize 10000 the reports are 40 after 4096 bytes
                            // (40.96 truncated), 81 after 8192 bytes and 100 after 10000 bytes.
                            double TotalPercent = ConvertedBytesRead / ConvertedBytesLength;
                            int TruncValue = FileSize > 0 ? Convert.ToInt32(Math.Truncate(TotalPercent * 100)) : 0;

                            if (Progress != null && FileSize > 0)
                                Progress.Report(TruncValue);

                            NumOfBytesRead = await WebStream.ReadAsync(Buffer, 0, Buffer.Length);
                            // Cancellation is checked only after a read, so the chunk just read is
                            // discarded. The local stream is closed before File.Delete because it
                            // was opened with FileShare.None.
                            if (CancelToken.IsCancellationRequested)
                            {
                                LocalStream.Close();
                                File.Delete(LocalDestination);
                                return false;
                            }

                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false both when the header is missing and on any exception, including a
        /// cancelled copy, so a caller cannot tell these cases apart.
        /// </summary>
        private static async Task<bool> DownloadFileAsync(string URL, string DestinationLocation, CancellationToken CancelToken)
        {
            HttpClient Client = new HttpClient();
            try
            {
                var Response = await Client.GetAsync(URL);

                if (Response.Content.Headers.ContentDisposition != null)
                {
                    // Creates any missing parent folders so that opening the FileStream does not
                    // fail on a new path.
                    if (!System.IO.Directory.Exists(Path.GetDirectoryName(DestinationLocation)))
                    {
                        System.IO.Directory.CreateDirectory(Path.GetDirectoryName(DestinationLocation));
                    }

                    using (var Stream = await Response.Content.ReadAsStreamAsync())
                    {
                        // The final true argument opens the file for asynchronous I/O, which suits
                        // CopyToAsync.
                        using (var Fs = new FileStream(DestinationLocation, FileMode.Create, FileAccess.Write, FileShare.None, 4096, true))
                        {
                            await Stream.CopyToAsync(Fs, 4096, CancelToken);
                        }
                    }
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

    }
}
