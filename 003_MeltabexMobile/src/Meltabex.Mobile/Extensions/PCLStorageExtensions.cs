using System.IO;
using System.Threading;
using System.Threading.Tasks;
using PCLStorage;
using FileAccess = PCLStorage.FileAccess;

namespace Meltabex.Mobile.Extensions
{
    public static class PCLStorageExtensions
    {
        /// <summary>
        /// Copies a file to a destination that must not exist yet.
        /// </summary>
        /// <param name="source">The source file to copy from.</param>
        /// <param name="destinationPath">The absolute destination path to copy to.</param>
        /// <param name="cancellationToken">Cancellation token to stop the copy process. This
        /// parameter can be null or the default value.</param>
        /// <exception cref="IOException">The destination file already exists.</exception>
        public static async Task CopyToAsync(this IFile source, string destinationPath,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // Splits the path into folder and file name, e.g. "/a/b/c.txt" into "/a/b" and
            // "c.txt".
            string destinationDir = Path.GetDirectoryName(destinationPath);
            string destinationFile = Path.GetFileName(destinationPath);

            await CopyToAsync(source, destinationDir, destinationFile, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// A null destinationFilename means the copy keeps the source file's name.
        /// </summary>
        public static async Task CopyToAsync(this IFile source, string destinationPath, string destinationFilename,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // If the folder cannot be found by path, a folder named after the path's last segment
            // is opened or created under LocalStorage instead. For "/x/docs" that is
            // LocalStorage/docs, which may be a different location.
            var destFolder = await FileSystem.Current.GetFolderFromPathAsync(destinationPath, cancellationToken).ConfigureAwait(false) ?? await FileSystem.Current.LocalStorage.CreateFolderAsync(Path.GetFileName(destinationPath), CreationCollisionOption.OpenIfExists, cancellationToken).ConfigureAwait(false);
            destinationFilename = destinationFilename ?? source.Name;

            // Any result other than NotFound, including a folder of that name, counts as taken.
            // Existing content is never overwritten.
            if (await destFolder.CheckExistsAsync(destinationFilename, cancellationToken).ConfigureAwait(false) != ExistenceCheckResult.NotFound)
            {
                throw new IOException("File already exists.");
            }

            // FailIfExists still throws if the name is taken between the check and this call.
            var destFile = await destFolder.CreateFileAsync(destinationFilename, CreationCollisionOption.FailIfExists, cancellationToken).ConfigureAwait(false);

            using (var src = await source.OpenAsync(FileAccess.Read, cancellationToken).ConfigureAwait(false))
            {
                using (var dest = await destFile.OpenAsync(FileAccess.ReadAndWrite, cancellationToken).ConfigureAwait(false))
                {
                    // Copies through a 100-byte buffer.
                    await src.CopyToAsync(dest, 100, cancellationToken).ConfigureAwait(false);
                }
            }
        }
    }
}
