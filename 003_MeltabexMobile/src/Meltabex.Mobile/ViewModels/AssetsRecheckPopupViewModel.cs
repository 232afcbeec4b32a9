/*
 * Shows the queued events that the move popup found needing a recheck and lets the user tick which
 * ones to recheck. It then posts the prepared move or transfer with those event ids. All inputs
 * arrive as navigation parameters from AssetsMovePopupViewModel. Only one of TransferMotions or
 * MoveMotions is filled, chosen by IsTransfer. On success it updates the asset queue and resets
 * navigation to the assets page, like the move popup does.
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

namespace Meltabex.Mobile.ViewModels
{
    public class AssetsRecheckPopupViewModel : PrismBaseViewModel
    {
        public AssetsRecheckPopupViewModel(
            INavigationService navigationService, 
            IApiQueueService apiQueueService, 
            IApiEventService apiEventService, 
            ILogService log) : base(navigationService, log)
        {

            this.apiQueueService = apiQueueService;
            this.apiEventService = apiEventService;
        }

        Command cancelCommand;
        Command moveCommand;

        IApiQueueService apiQueueService;
        IApiEventService apiEventService;

        public bool IsTransfer { get; private set; }

        public ICollection<Guid> AssetIds { get; private set; }

        public ICollection<TransferAssetDto> TransferMotions { get; private set; }

        public ICollection<MoveAssetDto> MoveMotions { get; private set; }

        public ICollection<EventDto> Rechecks { get; private set; }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Missing parameters fall back to defaults. IsTransfer becomes false, and the
            // collections become empty, so later code can enumerate them.
            IsTransfer = parameters.TryGetValue<bool>(nameof(IsTransfer), out var isTransfer)
                ? isTransfer : false;

            AssetIds = parameters.TryGetValue<ICollection<Guid>>(nameof(AssetIds), out var assetIds)
                ? assetIds : Array.Empty<Guid>();

            if (IsTransfer)
            {
                // The sender uses the literal key "Motions" for both kinds, so the type is chosen
                // by IsTransfer rather than by the key name. The motions of the other kind stay
                // null.
                TransferMotions = parameters.TryGetValue<ICollection<TransferAssetDto>>("Motions", out var transferMotions)
                ? transferMotions : new List<TransferAssetDto>();
            }
            else
            {
                MoveMotions = parameters.TryGetValue<ICollection<MoveAssetDto>>("Motions", out var moveMotions)
                ? moveMotions : new List<MoveAssetDto>();
            }

            Rechecks = parameters.TryGetValue<ICollection<EventDto>>(nameof(Rechecks), out var rechecks)
                ? rechecks : new List<EventDto>();

            // Each recheck event is wrapped in a row view model whose Rechecked flag the user
            // toggles. ItemsList is built once here from Rechecks.
            ItemsList = Rechecks.Select(r => new EventRecheckViewModel(r, true)).ToList();
            // Both texts depend on IsTransfer, which was set above, so the bindings are told to
            // re-read them.
            RaisePropertyChanged(nameof(HeaderText));
            RaisePropertyChanged(nameof(SubmitButtonText));
        }

        public string HeaderText => IsTransfer ? "Transfer to" : "Move to";

        public string SubmitButtonText => IsTransfer ? "Transfer" : "Move";

        IEnumerable<EventRecheckViewModel> itemsList;
        public IEnumerable<EventRecheckViewModel> ItemsList
        {
            get { return itemsList; }
            set { SetProperty(ref itemsList, value); }
        }

        public Command CancelCommand => cancelCommand ?? (cancelCommand = new Command(async () => await ExecuteCancelCommandAsync().ConfigureAwait(false)));

        private async Task ExecuteCancelCommandAsync()
        {
            await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);
        }

        public Command MoveCommand => moveCommand ?? (moveCommand = new Command(async () => await ExecuteMoveCommandAsync().ConfigureAwait(false)));

        private async Task ExecuteMoveCommandAsync()
        {
            try
            {
                ShowLoading();

                ServiceResult result;
                // Builds the same event as the move popup, but adds the ids of only the rows the
                // user ticked. With nothing ticked, Rechecks is an empty list.
                if (IsTransfer)
                {
                    var transferEvent = new TransferEventDto
                    {
                        AssetIds = AssetIds,
                        Motions = TransferMotions,
                        Rechecks = ItemsList.Where(vm => vm.Rechecked).Select(vm => vm.Event.Id.Value).ToList()
                    };

                    result = await apiEventService.TransferAssetsAsync(transferEvent).ConfigureAwait(false);
                }
                else
                {
                    var moveEvent = new MoveEventDto
                    {
                        AssetIds = AssetIds,
                        Motions = MoveMotions,
                        Rechecks = ItemsList.Where(vm => vm.Rechecked).Select(vm => vm.Event.Id.Value).ToList()
                    };

                    result = await apiEventService.MoveAssetsAsync(moveEvent).ConfigureAwait(false);
                }

                HideLoading();

                // The queue is only touched after the server accepts the event.
                if (!result.IsSuccess)
                {
                    await ShowErrorMessageAsync(result.Error).ConfigureAwait(false);
                    return;
                }

                // A null or empty AssetIds means the whole queue was processed, so the queue is
                // cleared rather than items being removed one by one.
                if (AssetIds?.Count > 0)
                {
                    await apiQueueService.RemoveAssetsAsync(AssetIds).ConfigureAwait(false);
                }
                else
                {
                    await apiQueueService.ClearAssetsAsync().ConfigureAwait(false);
                }

                // The absolute URI replaces the navigation stack, which drops both popups and
                // lands on the assets page.
                await NavigationService.SafeNavigateAsync("/PrismNavigationPage/AssetsPage").ConfigureAwait(false);
                ShowSuccessToast("Item(s) Successfully processed!");

            }
            catch (Exception e)
            {
                HideLoading();
                Log.Error(null, e);
                await ShowErrorMessageAsync();
            }
        }

    }
}
