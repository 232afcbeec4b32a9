// Stand-in for PCLStorage: files and folders over System.IO, local storage in the app's data folder.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace PCLStorage
{
    public enum CreationCollisionOption { GenerateUniqueName, ReplaceExisting, FailIfExists, OpenIfExists }

    public enum ExistenceCheckResult { NotFound, FileExists, FolderExists }

    public enum FileAccess { Read, ReadAndWrite }

    public interface IFile
    {
        string Name { get; }
        string Path { get; }
        Task<Stream> OpenAsync(FileAccess fileAccess, CancellationToken cancellationToken = default);
    }

    public interface IFolder
    {
        string Name { get; }
        string Path { get; }
        Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default);
        Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default);
        Task<ExistenceCheckResult> CheckExistsAsync(string name, CancellationToken cancellationToken = default);
    }

    public interface IFileSystem
    {
        IFolder LocalStorage { get; }
        Task<IFolder> GetFolderFromPathAsync(string path, CancellationToken cancellationToken = default);
    }

    public static class FileSystem
    {
        public static IFileSystem Current { get; } = new IOFileSystem();
    }

    class IOFileSystem : IFileSystem
    {
        public IFolder LocalStorage => new IOFolder(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create));

        public Task<IFolder> GetFolderFromPathAsync(string path, CancellationToken cancellationToken = default)
            => Task.FromResult<IFolder>(Directory.Exists(path) ? new IOFolder(path) : null);
    }

    class IOFolder : IFolder
    {
        public IOFolder(string path) { Path = path; }

        public string Name => System.IO.Path.GetFileName(Path);
        public string Path { get; }

        /// <summary>
        /// The cancellation token is ignored in every method here, and the work runs before the
        /// task is returned, so an IOException from Target is thrown by the call itself rather than
        /// stored in the task.
        /// </summary>
        public Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default)
        {
            var path = Target(desiredName, option, Directory.Exists);
            Directory.CreateDirectory(path);
            return Task.FromResult<IFolder>(new IOFolder(path));
        }

        public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default)
        {
            var path = Target(desiredName, option, File.Exists);
            if (option != CreationCollisionOption.OpenIfExists || !File.Exists(path)) File.Create(path).Dispose();
            return Task.FromResult<IFile>(new IOFile(path));
        }

        public Task<ExistenceCheckResult> CheckExistsAsync(string name, CancellationToken cancellationToken = default)
        {
            var path = System.IO.Path.Combine(Path, name);
            return Task.FromResult(File.Exists(path) ? ExistenceCheckResult.FileExists
                : Directory.Exists(path) ? ExistenceCheckResult.FolderExists : ExistenceCheckResult.NotFound);
        }

        string Target(string name, CreationCollisionOption option, Func<string, bool> exists)
        {
            var path = System.IO.Path.Combine(Path, name);
            if (!exists(path)) return path;
            switch (option)
            {
                case CreationCollisionOption.FailIfExists: throw new IOException("File already exists.");
                case CreationCollisionOption.GenerateUniqueName:
                    for (var i = 2; ; i++)
                    {
                        var unique = System.IO.Path.Combine(Path, System.IO.Path.GetFileNameWithoutExtension(name) + " (" + i + ")" + System.IO.Path.GetExtension(name));
                        if (!exists(unique)) return unique;
                    }
                default: return path;
            }
        }
    }

    class IOFile : IFile
    {
        public IOFile(string path) { Path = path; }

        public string Name => System.IO.Path.GetFileName(Path);
        public string Path { get; }

        public Task<Stream> OpenAsync(FileAccess fileAccess, CancellationToken cancellationToken = default)
            => Task.FromResult<Stream>(fileAccess == FileAccess.Read ? File.OpenRead(Path) : File.Open(Path, FileMode.Open, System.IO.FileAccess.ReadWrite));
    }
}
