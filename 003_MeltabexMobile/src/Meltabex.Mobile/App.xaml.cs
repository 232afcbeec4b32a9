/*
 * Prism application root. It fills the DI container with shared services and with every page
 * paired to its view model, then opens the login page. A platform initializer passed by a head
 * adds device services, such as NFC and a hardware scanner. Session is a static slot that
 * JwtAuthService replaces on sign-in and on logout. CheckPermission asks the user only when the
 * permission is not already granted.
 */
using System.Threading.Tasks;
using Meltabex.Mobile.Common;
using Meltabex.Mobile.Services;
using Meltabex.Mobile.Services.Api;
using Meltabex.Mobile.Services.Barcode;
using Meltabex.Mobile.Services.Loggers;
using Meltabex.Mobile.ViewModels;
using Meltabex.Mobile.ViewModels.Popups;
using Meltabex.Mobile.Views;
using Meltabex.Mobile.Views.Popups;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Prism;
using Prism.Ioc;
using Prism.Unity;

namespace Meltabex.Mobile
{
    public partial class App : PrismApplication
    {
        /// <summary>
        /// For heads that have no platform services to add.
        /// </summary>
        public App() : this(null)
        {
        }

        public App(IPlatformInitializer initializer) : base(initializer)
        {
        }

        /// <summary>
        /// Static, so services and view models share one session without DI. It stays null until
        /// the first sign-in or logout sets it, which is why readers such as IsEngineer use null
        /// checks.
        /// </summary>
        public static Session Session { get; set; }

        /// <summary>
        /// Checks the status first and shows the system prompt only when the permission is not
        /// granted. It returns true only if the final status is Granted. Because of
        /// ConfigureAwait(false), the caller's continuation may run off the UI thread.
        /// </summary>
        public static async Task<bool> CheckPermission(Permission permission)
        {
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission).ConfigureAwait(false);
            if (status != PermissionStatus.Granted)
            {
                var results = await CrossPermissions.Current.RequestPermissionsAsync(permission).ConfigureAwait(false);
                // After a request, the result for this permission replaces the earlier status.
                status = results[permission];
            }

            return status == PermissionStatus.Granted;
        }

        /// <summary>
        /// InitializeComponent loads App.xaml resources before the first page resolves them. This
        /// is async void, so an exception from navigation is not returned to Prism.
        /// </summary>
        protected override async void OnInitialized()
        {
            InitializeComponent();

            // The leading "/" makes an absolute navigation, which resets the stack so the login
            // page becomes its root.
            await NavigationService.NavigateAsync("/LoginPage");
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Registered as its own concrete type, so consumers ask for JwtAuthService itself; one
            // instance holds for the app's life.
            containerRegistry.RegisterSingleton<JwtAuthService, JwtAuthService>();
            containerRegistry.RegisterSingleton<ILogService, FileLogService>();
            // Named registration. The Android head adds "ChainwayBarcodeService" under its own
            // name, and consumers choose between the two by that name.
            containerRegistry.RegisterSingleton<IBarcodeService, SoftBarcodeService>("SoftBarcodeService");

            // The API services are transient: each resolve builds a fresh instance.
            containerRegistry.Register<IApiAccountService, ApiAccountService>();
            containerRegistry.Register<IApiAssetService, ApiAssetService>();
            containerRegistry.Register<IApiAssigneeService, ApiAssigneeService>();
            containerRegistry.Register<IApiAttachmentService, ApiAttachmentService>();
            containerRegistry.Register<IApiAttributeService, ApiAttributeService>();
            containerRegistry.Register<IApiAuthService, ApiAuthService>();
            containerRegistry.Register<IApiCategoryService, ApiCategoryService>();
            containerRegistry.Register<IApiCostCentreService, ApiCostCentreService>();
            containerRegistry.Register<IApiDivisionService, ApiDivisionService>();
            containerRegistry.Register<IApiEventService, ApiEventService>();
            containerRegistry.Register<IApiEventStatusService, ApiEventStatusService>();
            containerRegistry.Register<IApiEventTypeService, ApiEventTypeService>();
            containerRegistry.Register<IApiLocationService, ApiLocationService>();
            containerRegistry.Register<IApiQueueService, ApiQueueService>();

            // Lets navigation URIs wrap pages in a navigation page.
            containerRegistry.RegisterForNavigation<PrismNavigationPage>();
            containerRegistry.RegisterForNavigation<LoginPage, LoginViewModel>();
            containerRegistry.RegisterForNavigation<ResetPasswordPage, ResetPasswordViewModel>();
            containerRegistry.RegisterForNavigation<ServiceSettingsPage, ServiceSettingsViewModel>();
            containerRegistry.RegisterForNavigation<AssetsPage, AssetsViewModel>();
            containerRegistry.RegisterForNavigation<QueuePage, QueueViewModel>();
            containerRegistry.RegisterForNavigation<EventPage, EventViewModel>();
            containerRegistry.RegisterForNavigation<AssetShowPage, AssetShowViewModel>();
            containerRegistry.RegisterForNavigation<AssetAddPage, AssetAddViewModel>();
            containerRegistry.RegisterForNavigation<AssetEditPage, AssetEditViewModel>();
            containerRegistry.RegisterForNavigation<AttachmentsPage, AttachmentsViewModel>();
            containerRegistry.RegisterForNavigation<SettingsPage, SettingsViewModel>();
            containerRegistry.RegisterForNavigation<AboutPage, AboutViewModel>();
            containerRegistry.RegisterForNavigation<SelectCategoryPopupPage, SelectCategoryPopupViewModel>();
            // This popup uses the same view-model type as AssetShowPage, so both show an asset
            // through one view-model class.
            containerRegistry.RegisterForNavigation<AssetInfoPopup, AssetShowViewModel>();
            containerRegistry.RegisterForNavigation<AssetStatePopup, AssetStatePopupViewModel>();
            containerRegistry.RegisterForNavigation<AssetFoundPopupPage, AssetFoundPopupViewModel>();
            containerRegistry.RegisterForNavigation<ChangeLocationPopupPage, ChangeLocationPopupViewModel>();
            containerRegistry.RegisterForNavigation<AssetsMovePopupPage, AssetsMovePopupViewModel>();
            containerRegistry.RegisterForNavigation<AssetsRecheckPopupPage, AssetsRecheckPopupViewModel>();
        }
    }
}
