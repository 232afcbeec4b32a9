namespace Meltabex.Mobile
{
    /// <summary>
    /// Read-only strings for the device model, OS version and app version.
    /// </summary>
    public interface IPlatformInfo
    {
        string DeviceModel { get; }

        string OSVersion { get; }

        string AppVersion { get; }
    }
}
