namespace Meltabex.Mobile.Android
{
    /// <summary>
    /// The keys of the app's Intercom workspace.
    /// </summary>
    public static class IntercomSettings
    {
        public const string ApiKey = "android_sdk-meltabex";
        public const string AppId = "meltabex";
    }
}
