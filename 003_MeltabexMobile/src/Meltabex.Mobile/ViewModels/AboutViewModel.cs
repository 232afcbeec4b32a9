/*
 * Holds a set of string keys shared across the app and a view model whose one command asks the
 * device service to open a fixed web address. The keys carry no behaviour; code that sends or
 * listens by string must use the same constant on both sides. The view model hands navigation and
 * logging to its base class.
 */
using Prism.Navigation;
using Prism.Services;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels
{
    /// <summary>
    /// Each constant's value is spelled exactly like its name, so a raw key string still shows
    /// which constant it came from. New keys should follow this pattern and stay unique, since two
    /// equal values could not be told apart.
    /// </summary>
    public class Messages
    {
        public const string AddDocument = "AddDocument";
        public const string AssigneeAdded = "AssigneeAdded";
        public const string BackButtonPressed = "BackButtonPressed";
        public const string DescriptionAdded = "DescriptionAdded";
        public const string ExamsTabPageSelected = "ExamsTabPageSelected";
        public const string GroupAdded = "GroupAdded";
        public const string InitialSyncDone = "InitialSyncDone";
        public const string AssetAdded = "AssetAdded";
        public const string QueueAsset = "QueueAsset";
        public const string AssetDequeued = "AssetDequeued";
        public const string AssetsLookupPageSelected = "AssetsLookupPageSelected";
        public const string AssetsPageAppearing = "AssetsPageAppearing";
        public const string AssetsTabPageSelected = "AssetsTabPageSelected";
        public const string AssetUpdated = "AssetUpdated";
        public const string LocationAdded = "LocationAdded";
        public const string ManufacturerAdded = "ManufacturerAdded";
        public const string OverdueTabPageSelected = "OverdueTabPageSelected";
        public const string RemoveDocument = "RemoveDocument";
        public const string SoondueTabPageSelected = "SoondueTabPageSelected";
        public const string StartSync = "StartSync";
        public const string SubGroupAdded = "SubGroupAdded";
        public const string SubLocationAdded = "SubLocationAdded";
        public const string SyncCompleted = "SyncCompleted";
        public const string SyncEnded = "SyncEnded";
        public const string SyncError = "SyncError";
        public const string SyncProgress = "SyncProgress";
        public const string SyncStarted = "SyncStarted";
        public const string TodaydueTabPageSelected = "TodaydueTabPageSelected";
        public const string UpdateDocument = "UpdateDocument";
        public const string ChangeLocation = "ChangeLocation";
        public const string SessionExpired = "SessionExpired";
    }

    public class AboutViewModel : PrismBaseViewModel
    {
        public AboutViewModel(INavigationService navigationService, IDeviceService device, ILogService log)
            : base(navigationService, log)
        {
            // The lambda captures the device service instead of storing it in a field, so only
            // this command can reach it. A new Uri is built each time the command runs.
            OpenWebCommand = new Command(() => device.OpenUri(new Uri("https://xamarin.com/platform")));
        }

        /// <summary>
        /// The property is read-only and set once in the constructor, so bindings always see the
        /// same command instance.
        /// </summary>
        public ICommand OpenWebCommand { get; }
    }
}
