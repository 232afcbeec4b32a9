/*
 * Popup that loads one asset's state when opened and lets the user either queue that asset or
 * close. InitializeAsync reads the asset id from the navigation parameters, fetches the state,
 * filters and sorts it, and only then publishes it through Asset. Queueing broadcasts the asset id
 * on MessagingCenter and navigates back, leaving the listener to act on it.
 */
using Prism.Navigation;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Services;
using Meltabex.Mobile.Services.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels.Popups
{
    public class AssetStatePopupViewModel : PrismBaseViewModel
    {
        private AssetStateDto asset;
        private readonly IApiAssetService apiAssetService;
        private readonly IApiEventService apiEventService;
        private IEnumerable<EventDto> events;
        private Command cancelCommand;
        private Command queueItemCommand;

        public AssetStatePopupViewModel(INavigationService navigationService,
            IApiAssetService apiAssetService,
            IApiEventService apiEventService,
            ILogService log) : base(navigationService, log)
        {
            this.apiAssetService = apiAssetService;
            this.apiEventService = apiEventService;
        }


        /// <summary>
        /// Nothing is loaded if the AssetId parameter is missing, and Asset stays null in that
        /// case.
        /// </summary>
        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            await base.InitializeAsync(parameters).ConfigureAwait(false);

            if (parameters.TryGetValue(PopupNavigationParameterTypes.AssetId, out Guid assetId))
            {
                IsBusy = true;
                ServiceResult<AssetStateDto> result = await apiAssetService.GetAssetStateAsync(assetId).ConfigureAwait(false);
                if (result.IsSuccess && result.Data != null)
                {
                    // Drops states without a due date and puts the latest due date first. This is
                    // done before Asset is set, so the bound view only ever sees the sorted list.
                    result.Data.States = result.Data.States.Where(s => s.DueOn.HasValue).OrderByDescending(s => s.DueOn).ToList();

                    Asset = result.Data;
                }
                else
                {
                    // On failure or empty data the error is shown and Asset keeps its previous
                    // value.
                    ShowErrorMessage(result.Error);
                }
                IsBusy = false;
            }
        }

        public AssetStateDto Asset
        {
            get => asset;
            set => SetProperty(ref asset, value);
        }

        public IEnumerable<EventDto> Events
        {
            get => events;
            set => SetProperty(ref events, value);
        }

        public Command CancelCommand
        {
            get
            {
                // The command is created on first access and cached, so bindings always get the
                // same instance.
                return cancelCommand ?? (cancelCommand =
                           new Command(async () => await ExecuteCancelCommandAsync().ConfigureAwait(false)));
            }
        }

        public Command QueueItemCommand
        {
            get
            {
                return queueItemCommand ?? (queueItemCommand =
                           new Command(async () => await ExecuteQueueItemCommandAsync().ConfigureAwait(false)));
            }
        }

        private Task ExecuteQueueItemCommandAsync()
        {
            // Subscribers must register with the same <BaseViewModel, Guid> types and the
            // "QueueAsset" message name to receive the id.
            MessagingCenter.Send<BaseViewModel, Guid>(this, "QueueAsset", asset.Id.Value);

            return NavigationService.SafeNavigateBackAsync();
        }

        private Task ExecuteCancelCommandAsync()
        {
            return NavigationService.SafeNavigateBackAsync();
        }
    }
}
