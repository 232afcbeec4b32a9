// Stand-in for Plugin.FilePicker: the picked file's type (only named by the app's IMediaCaptureService).
namespace Plugin.FilePicker.Abstractions
{
    public class FileData
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }
}
