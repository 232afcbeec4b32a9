// Stand-in for Xamarin.Essentials: Launcher and Browser, whose openings show on the screen as notices.
using System;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Essentials
{
    public class FileBase
    {
        public FileBase(string fullPath) { FullPath = fullPath; }
        public string FullPath { get; }
    }

    public class ReadOnlyFile : FileBase
    {
        public ReadOnlyFile(string fullPath) : base(fullPath) { }
    }

    public class OpenFileRequest
    {
        public string Title { get; set; }
        public ReadOnlyFile File { get; set; }
    }

    public static class Launcher
    {
        /// <summary>
        /// Only posts a notice with the path; Xamarin.Essentials asks another app to open the file.
        /// </summary>
        public static Task OpenAsync(OpenFileRequest request)
        {
            Prompts.Notice("Opened file: " + request.File?.FullPath);
            return Task.CompletedTask;
        }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            Prompts.Notice("Opened in browser: " + uri);
            return Task.CompletedTask;
        }
    }
}
