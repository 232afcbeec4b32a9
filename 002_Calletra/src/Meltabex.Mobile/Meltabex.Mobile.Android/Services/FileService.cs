/*
 * Implements IFileService with synchronous System.IO calls on the app's local application-data
 * folder and wraps each result in a completed task. PathOf joins every file name to that folder.
 * GetDownloadsFolderPath gives a Download subfolder inside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Meltabex.Mobile.Android.Services
{
    /// <summary>
    /// Text files in the app's data folder, and its downloads folder.
    /// </summary>
    public class FileService : IFileService
    {
        /// <summary>
        /// Evaluated on each access; the Create option makes the folder if it is missing.
        /// </summary>
        private static string Folder => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);

        private static string PathOf(string filename) => Path.Combine(Folder, filename);

        public Task<bool> ExistsAsync(string filename) => Task.FromResult(File.Exists(PathOf(filename)));

        public Task AppendTextAsync(string filename, string text)
        {
            File.AppendAllText(PathOf(filename), text);
            return Task.CompletedTask;
        }

        public Task WriteTextAsync(string filename, string text)
        {
            File.WriteAllText(PathOf(filename), text);
            return Task.CompletedTask;
        }

        /// <summary>
        /// If the file is missing, ReadAllText throws before any task exists, so the exception
        /// reaches the caller directly.
        /// </summary>
        public Task<string> ReadTextAsync(string filename) => Task.FromResult(File.ReadAllText(PathOf(filename)));

        /// <summary>
        /// Returns bare names, for example ".../log.txt" becomes "log.txt", so they can be passed
        /// back to the other methods. Only files at the top level are listed, so the Download
        /// subfolder's contents are not.
        /// </summary>
        public Task<IEnumerable<string>> GetFilesAsync() => Task.FromResult(Directory.GetFiles(Folder).Select(Path.GetFileName));

        public Task DeleteAsync(string filename)
        {
            File.Delete(PathOf(filename));
            return Task.CompletedTask;
        }

        /// <summary>
        /// CreateDirectory leaves an existing folder alone and returns its info, so the returned
        /// path always exists.
        /// </summary>
        public string GetDownloadsFolderPath() => Directory.CreateDirectory(PathOf("Download")).FullName;
    }
}
