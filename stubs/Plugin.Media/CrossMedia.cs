// Stand-in for Xam.Plugin.Media: the camera and the gallery return a MediaFile over an image file the user gives.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using Xamarin.Forms.Internals;

namespace Plugin.Media.Abstractions
{
    public class StoreCameraMediaOptions { }

    public class StoreVideoOptions : StoreCameraMediaOptions { }

    public class PickMediaOptions { }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        /// <summary>
        /// The stream is returned unrotated, unlike Plugin.Media, which rotates the image by its
        /// EXIF orientation.
        /// </summary>
        public Stream GetStreamWithImageRotatedForExternalStorage() => GetStream();

        public void Dispose() { }
    }

    public interface IMedia
    {
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default);
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new DeviceMedia();
    }

    class DeviceMedia : IMedia
    {
        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default) => Ask("Gallery");

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default) => Ask("Camera");

        static async Task<MediaFile> Ask(string source)
        {
            var answer = await Prompts.Show(new Prompt(source, "Give the path of an image file", true, "Cancel")).Answer.ConfigureAwait(false);
            return answer == "Cancel" || !File.Exists(answer) ? null : new MediaFile(Path.GetFullPath(answer));
        }
    }
}
