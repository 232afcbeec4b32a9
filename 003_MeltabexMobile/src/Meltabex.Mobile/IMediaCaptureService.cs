using Plugin.FilePicker.Abstractions;
using Plugin.Media.Abstractions;
using System.Threading.Tasks;

namespace Meltabex.Mobile
{
    /// <summary>
    /// Contract for getting media: taking or picking pictures and videos through Plugin.Media, with
    /// optional store options, and picking any file through Plugin.FilePicker, optionally limited
    /// to the allowed types given.
    /// </summary>
    public interface IMediaCaptureService
    {
        Task<MediaFile> TakePictureAsync(StoreCameraMediaOptions options = null);

        Task<MediaFile> PickPictureAsync();

        Task<MediaFile> TakeVideoAsync(StoreVideoOptions options = null);

        Task<MediaFile> PickVideoAsync();

        Task<MediaFile> CapturePictureAsync(StoreCameraMediaOptions options = null);

        Task<MediaFile> CaptureVideoAsync(StoreVideoOptions options = null);

        Task<FileData> PickFileAsync(string[] allowedTypes = null);
    }
}
