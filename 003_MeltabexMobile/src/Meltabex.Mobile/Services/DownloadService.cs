/*
 * Fetches a URL with the injected HttpClient and saves the body into FileService's download
 * folder. It names the file from the caller, then the response headers, then the URL.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Meltabex.Mobile.Services
{
    public class DownloadService
    {
        private readonly HttpClient client;

        public DownloadService(HttpClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Downloads a file into the downloads folder.
        /// </summary>
        /// <returns>The local path of the downloaded file</returns>
        public async Task<string> DownloadFileAsync(string url, string fileName)
        {
            // Any status outside 2xx throws at the next line, before a file is created.
            using (var response = await client.GetAsync(url).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var disposition = response.Content.Headers.ContentDisposition;
                // Name order: the caller's name, then the Content-Disposition filename* and then
                // filename with quotes stripped, then the URL's last path segment. For example, a
                // path ending /files/report.pdf gives report.pdf.
                fileName = fileName ?? (disposition?.FileNameStar ?? disposition?.FileName)?.Trim('"') ?? Path.GetFileName(new Uri(url).LocalPath);

                // A fresh FileService each time; the folder is created if it is missing.
                var path = Path.Combine(new FileService().GetDownloadsFolderPath(), fileName);
                // File.Create overwrites an existing file that has the same name.
                using (var file = File.Create(path))
                {
                    await response.Content.CopyToAsync(file).ConfigureAwait(false);
                }

                return path;
            }
        }
    }
}
