/*
 * Gives shared code file operations by forwarding each call unchanged to the platform IFileService
 * that the Xamarin.Forms DependencyService resolves. No method adds any logic, so behavior on
 * missing files, paths and errors comes entirely from that platform implementation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Meltabex.Mobile
{
    public class FileService
    {
        /// <summary>
        /// Resolved once for each instance when it is created. If no platform registered
        /// IFileService, Get returns null, and every method then throws NullReferenceException.
        /// </summary>
        private readonly IFileService fileService = DependencyService.Get<IFileService>();

        public Task<bool> ExistsAsync(string filename)
        {
            return fileService.ExistsAsync(filename);
        }

        public Task WriteTextAsync(string filename, string text)
        {
            return fileService.WriteTextAsync(filename, text);
        }

        public Task AppendTextAsync(string filename, string text)
        {
            return fileService.AppendTextAsync(filename, text);
        }

        public Task<string> ReadTextAsync(string filename)
        {
            return fileService.ReadTextAsync(filename);
        }

        public Task<IEnumerable<string>> GetFilesAsync()
        {
            return fileService.GetFilesAsync();
        }

        public Task DeleteAsync(string filename)
        {
            return fileService.DeleteAsync(filename);
        }

        public string GetDownloadsFolderPath()
        {
            return fileService.GetDownloadsFolderPath();
        }
    }
}
