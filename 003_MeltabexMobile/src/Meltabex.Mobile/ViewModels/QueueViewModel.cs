/*
 * Backs the asset queue page. Each navigation to the page and each refresh replaces ItemsList with
 * a fresh ObservableCollection from apiQueueService, so later local removals update the bound
 * list. Commands remove the selected item on the server and then locally, clear the whole queue
 * and reload, open the move or transfer popup, open an asset's details or the event page. A
 * "AssetDequeued" message from another view model drops the matching item without a reload.
 * IsBusy, IsRefreshing and IsNavigated hold the page state during loads and navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using Meltabex.Mobile.Common;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Services;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels
{
    public class QueueViewModel : PrismBaseViewModel
    {
        private readonly IApiQueueService                           apiQueueService;
        private readonly IApiAssetService                           apiAssetService;

        private const int PageSize = 0;

        /// <summary>
        /// Recomputed by each LoadItems call from the loaded count and PageOffset.
        /// </summary>
        private bool                                                canLoadMore;
        /// <summary>
        /// Set once in the constructor from the auth service's role check and not updated
        /// afterwards.
        /// </summary>
        private bool                                                isEngineer;
        private Command                                             clearCommand;
        private bool                                                isRefreshing;
        private IList<AssetQueueDto>                                   itemsList;
        private Command                                             nextCommand;
        private Command                                             refreshCommand;
        private Command                                             removeCommand;
        private Command                                             moveCommand;
        private Command                                             transferCommand;
        private Command                                             openScheduledCommand;
        private Command                                             openAdHocCommand;
        private Command                                             viewAssetCommand;
        private AssetQueueDto                                          selectedItem;

        /// <summary>
        /// This is only used by ListView.
        /// ViewCell doesn't support TapGestureRecognizer.
        /// </summary>
        public ICommand GoToEventCommand
        {
            // Unlike the other commands, a new Command is created on every read instead of being
            // cached.
            get => new Command(
                async () => await GoToEvent().ConfigureAwait(false));
        }

        public QueueViewModel(
            INavigationService    navigationService,
            JwtAuthService        authService,
            IApiAssetService      apiAssetService,
            IApiQueueService      apiQueueService,
            ILogService           log) : base(navigationService, log)
        {
            IsEngineer = authService.IsEngineer();
            this.apiAssetService = apiAssetService;
            this.apiQueueService = apiQueueService;

            // Removing any earlier subscription first means repeated construction paths for the
            // same instance do not attach the handler twice; only messages sent by a BaseViewModel
            // with a Guid payload reach it.
            MessagingCenter.Unsubscribe<BaseViewModel, Guid>(this, "AssetDequeued");
            MessagingCenter.Subscribe<BaseViewModel, Guid>(this, "AssetDequeued", (sender, itemId) => { OnDeQueueItem(itemId); });
        }

        /// <summary>
        /// Runs on every arrival at the page, so the queue is reloaded from the server each time.
        /// As an async void override, exceptions from the load must be caught here; they are logged
        /// and shown rather than propagated.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            PageOffset = 0;
            IsRefreshing = false;
            IsBusy = true;

            try
            {
                await LoadItems().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Log.Error(null, ex);
                ShowErrorMessage();
            }

            // Cleared after the load whether it succeeded or failed.
            IsBusy = false;
        }

        #region Properties

        public bool CanLoadMore
        {
            get => canLoadMore;
            set => SetProperty(ref canLoadMore, value);
        }

        public bool IsEngineer
        {
            get => isEngineer;
            set => SetProperty(ref isEngineer, value);
        }

        public Command ClearCommand =>
            clearCommand ?? (clearCommand = new Command(
                async () => await ExecuteClearCommand().ConfigureAwait(false)));

        public bool IsRefreshing
        {
            get => isRefreshing;
            set => SetProperty(ref isRefreshing, value);
        }

        public IList<AssetQueueDto> ItemsList
        {
            get => itemsList;
            set => SetProperty(ref itemsList, value);
        }

        public Command NextCommand =>
            nextCommand ?? (nextCommand = new Command(
                async () => await ExecuteNextCommand().ConfigureAwait(false)));

        /// <summary>
        /// The refresh command cannot run while IsRefreshing is true at the time can-execute is
        /// checked.
        /// </summary>
        public Command RefreshCommand =>
            refreshCommand ?? (refreshCommand = new Command(
                async () => await ExecuteRefreshCommand().ConfigureAwait(false),
                () => !IsRefreshing));

        public Command RemoveCommand =>
            removeCommand ?? (removeCommand = new Command(
                async () => await ExecuteRemoveCommand().ConfigureAwait(false)));

        public AssetQueueDto SelectedItem
        {
            get => selectedItem;
            set => SetProperty(ref selectedItem, value);
        }

        public Command MoveCommand =>
            moveCommand ?? (moveCommand = new Command(
                async () => await ExecuteMoveCommand().ConfigureAwait(false)));

        public Command TransferCommand =>
            transferCommand ?? (transferCommand = new Command(
                async () => await ExecuteTransferCommand().ConfigureAwait(false)));

        public Command OpenScheduledCommand =>
            openScheduledCommand ?? (openScheduledCommand = new Command(
                async () => await ExecuteOpenScheduledCommand().ConfigureAwait(false)));

        public Command OpenAdHocCommand =>
            openAdHocCommand ?? (openAdHocCommand = new Command(
                async () => await ExecuteOpenAdHocCommand().ConfigureAwait(false)));

        /// <summary>
        /// The tapped item arrives as the command parameter; anything that is not an AssetQueueDto
        /// is ignored. IsNavigated is set before navigating so the can-execute check blocks double
        /// taps, and it is cleared here only when navigation fails or throws.
        /// </summary>
        public Command ViewAssetCommand =>
            viewAssetCommand ?? (viewAssetCommand = new Command(
                async e =>
                {
                    try
                    {
                        var item = e as AssetQueueDto;
                        if (item == null)
                            return;

                        IsNavigated = true;

                        // The details page receives the asset id under the "AssetId" key.
                        var result = await NavigationService.SafeNavigateAsync("AssetShowPage", new NavigationParameters { { "AssetId", item.Id } }).ConfigureAwait(false);
                        if (!result.Success)
                        {
                            IsNavigated = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        IsNavigated = false;
                        Log.Error(null, ex);
                        ShowErrorMessage();
                    }
                },
                e => !IsNavigated));

        #endregion

        #region Pagination

        /// <summary>
        /// Reset to 0 on navigation and after clearing; LoadItems compares the loaded count against
        /// it.
        /// </summary>
        private int PageOffset { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The server clear call is skipped for an empty list, but the list is reloaded either way.
        /// If ItemsList is still null, Count throws and the catch logs it and shows the error
        /// message.
        /// </summary>
        private async Task ExecuteClearCommand()
        {
            try
            {
                if (ItemsList.Count > 0)
                {
                    await apiQueueService.ClearAssetsAsync().ConfigureAwait(false);
                }
                
                await LoadItems().ConfigureAwait(false); 

                SelectedItem = null;
                PageOffset = 0;
            }
            catch (Exception ex)
            {
                Log.Error(null, ex);
                ShowErrorMessage();
            }
        }

        /// <summary>
        /// Only an empty queue produces an alert; with items present the command returns without
        /// further action.
        /// </summary>
        private async Task ExecuteNextCommand()
        {
            try
            {
                if (ItemsList.Count == 0)
                {
                    await Dialog.AlertAsync("Please add some items in the queue.", "Empty queue").ConfigureAwait(false);
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.Error(null, ex);
                ShowErrorMessage();
            }
        }

        /// <summary>
        /// Does nothing when the list is null or empty; exceptions from navigation are not caught
        /// here.
        /// </summary>
        private async Task GoToEvent()
        {
            if (ItemsList == null
                || ItemsList.Count == 0)
            {
                return;
            }

            await NavigationService.SafeNavigateAsync("EventPage").ConfigureAwait(false);
        }

        /// <summary>
        /// IsRefreshing is reset after the load on both the success and failure paths, so the
        /// pull-to-refresh indicator stops.
        /// </summary>
        private async Task ExecuteRefreshCommand()
        {
            IsBusy = true;

            try
            {
                await LoadItems().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Log.Error(null, ex);
                ShowErrorMessage();
            }

            IsRefreshing = false;
            IsBusy = false;
        }

        /// <summary>
        /// Removal requires a selection that is still in the list and has an Id. The server call
        /// comes first, so if it throws, the local list is left unchanged.
        /// </summary>
        private async Task ExecuteRemoveCommand()
        {
            try
            {
                if (selectedItem != null)
                {
                    var index = ItemsList.IndexOf(selectedItem);
                    if (index > -1)
                    {
                        if (selectedItem.Id != null)
                        {
                            // Awaited without ConfigureAwait(false), so the list removal that
                            // follows resumes on the captured context.
                            await apiQueueService.RemoveAssetsAsync(new[] { selectedItem.Id.Value });

                            // Remove it from the list
                            ItemsList.RemoveAt(index);

                            SelectedItem = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(null, ex);
                ShowErrorMessage();
            }
        }

        /// <summary>
        /// Replaces the whole collection instead of editing it, which raises a change for
        /// ItemsList. CanLoadMore is true only when the list is non-empty and its count equals
        /// PageOffset: 5 items with PageOffset 5 give true, and 5 items with PageOffset 0 give
        /// false.
        /// </summary>
        private async Task LoadItems()
        {
            var items = await apiQueueService.GetAllAsync().ConfigureAwait(false);

            ItemsList = new System.Collections.ObjectModel.ObservableCollection<AssetQueueDto>(items);
            CanLoadMore = itemsList.Count > 0 && ItemsList.Count == PageOffset;
        }

        /// <summary>
        /// Matches by Id and removes only the first match; ids not in the list are ignored.
        /// </summary>
        private void OnDeQueueItem(Guid itemId)
        {
            // Deleted from another page (detailpage).        
            var item = ItemsList.FirstOrDefault(i => i.Id == itemId);
            if (item != null)
                ItemsList.Remove(item);
        }

        private async Task ExecuteMoveCommand()
        {
            try
            {
                await NavigationService.SafeNavigateAsync("AssetsMovePopupPage").ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Log.Error(null, ex);
                ShowErrorMessage();
            }
        }

        /// <summary>
        /// Opens the same popup as the move command, and the IsTransfer=true parameter is what
        /// tells the two apart.
        /// </summary>
        private async Task ExecuteTransferCommand()
        {
            try
            {
                await NavigationService.SafeNavigateAsync("AssetsMovePopupPage", new NavigationParameters { { "IsTransfer", true } }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Log.Error(null, ex);
                ShowErrorMessage();
            }
        }

        private async Task ExecuteOpenScheduledCommand()
        {
            await Task.CompletedTask;
        }

        private async Task ExecuteOpenAdHocCommand()
        {
            await Task.CompletedTask;
        }

        #endregion

    }
}
