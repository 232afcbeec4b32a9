/*
 * Popup view model that receives a list of assets under the "Items" navigation parameter and
 * offers two actions on the first asset in that list: showing its info or starting a transfer.
 * Each command first navigates back to close this popup and then opens the next popup, passing
 * only the asset's Id. IsEngineer is read once from the auth service at construction and is not
 * refreshed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Services;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels
{
    public class AssetFoundPopupViewModel : PrismBaseViewModel
    {
        private Command viewInfoCommand;
        private Command assetTransferCommand;

        private List<AssetDto> _assets;

        public AssetFoundPopupViewModel(
            INavigationService navigationService,
            JwtAuthService authService,
            ILogService log)
            : base(navigationService, log)
        {
            IsEngineer = authService.IsEngineer();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // A missing "Items" parameter yields an empty list rather than null, so the commands
            // can still call FirstOrDefault safely; in that case they only close the popup.
            _assets = parameters.TryGetValue("Items", out List<AssetDto> items) ? items : new List<AssetDto>();
        }

        public bool IsEngineer { get; set; }

        public Command ViewInfoCommand => viewInfoCommand 
                                          ?? (viewInfoCommand = new Command(async () => await ExecuteViewInfoCommandAsync().ConfigureAwait(false)));

        private async Task ExecuteViewInfoCommandAsync()
        {
            // The asset is captured before navigating back, and only the first item is used; any
            // further items in the list are ignored.
            AssetDto asset = _assets.FirstOrDefault();
            await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);
            if (asset != null)
            {
                await NavigationService.SafeNavigateAsync("AssetInfoPopup", new NavigationParameters { { "AssetId", asset.Id } }).ConfigureAwait(false);
            }
        }

        public Command AssetTransferCommand => assetTransferCommand
                                               ?? (assetTransferCommand = new Command(async () => await ExecuteAssetTransferCommandAsync().ConfigureAwait(false)));

        private async Task ExecuteAssetTransferCommandAsync()
        {
            // With no asset, the popup is still closed and the method returns without opening the
            // move popup.
            AssetDto asset = _assets.FirstOrDefault();
            await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);
            if (asset == null)
            {
                return;
            }

            try
            {
                // The "IsTransfer" flag tells the move popup to treat this as a transfer of the
                // single asset; navigation errors are logged and a generic error message is shown.
                await NavigationService.SafeNavigateAsync("AssetsMovePopupPage",
                    new NavigationParameters
                    {
                        {"IsTransfer", true},
                        {"AssetId", asset.Id}
                    })
                    .ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Log.Error(null, e);
                ShowErrorMessage();
            }
        }
    }
}
