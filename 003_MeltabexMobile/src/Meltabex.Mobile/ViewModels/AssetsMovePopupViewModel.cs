/*
 * Lets the user pick a division, a location and a sub-location, then moves or transfers assets
 * there. The asset is either one asset passed in as AssetId, or the queued assets when AssetId is
 * null. Picking a division loads its locations, and picking a location loads that location's child
 * locations; each load is chained through the property setters. On submit, the recheck-release
 * call returns the source locations and any queued events that need rechecking. If events come
 * back, the popup closes and AssetsRecheckPopupPage receives the prepared motions. Otherwise the
 * move or transfer is posted here, the queue is updated and the app returns to the assets page.
 */
using Newtonsoft.Json;
using Prism.Navigation;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Services;
using Meltabex.Mobile.Services.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels
{
    public class AssetsMovePopupViewModel : PrismBaseViewModel
    {
        private readonly IApiLocationService apiLocationService;
        private readonly IApiDivisionService apiDivisionService;

        public AssetsMovePopupViewModel(
            INavigationService navigationService, 
            IApiQueueService apiQueueService, 
            IApiEventService apiEventService, 
            IApiLocationService apiLocationService, 
            IApiDivisionService apiDivisionService,
            ILogService log) : base(navigationService, log)
        {
            this.apiQueueService = apiQueueService;
            this.apiEventService = apiEventService;
            this.apiLocationService = apiLocationService;
            this.apiDivisionService = apiDivisionService;
        }

        readonly IApiQueueService apiQueueService;
        readonly IApiEventService apiEventService;

        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            try
            {
                await base.InitializeAsync(parameters);

                IsBusy = true;

                await LoadDivisionsAsync().ConfigureAwait(false);

                IsBusy = false;


                RaisePropertyChanged(nameof(HeaderText));
                RaisePropertyChanged(nameof(SubmitButtonText));
                RaisePropertyChanged(nameof(IsTransfer));
            }
            catch (Exception e)
            {
                IsBusy = false;
                Log.Error(null, e);
                ShowErrorMessage();
            }
        }

        /// <summary>
        /// Computed from IsTransfer, so InitializeAsync raises change notifications for both texts
        /// after setup.
        /// </summary>
        public string HeaderText => IsTransfer ? "Transfer to" : "Move to";

        public string SubmitButtonText => IsTransfer ? "Transfer" : "Move";

        public bool IsTransfer { get; set; }

        public Guid? AssetId { get; set; }

        SelectOption<Guid> division;
        public SelectOption<Guid> Division
        {
            get { return division; }
            set
            {
                // The onChanged callback runs only when the value actually changes. Selecting the
                // same division again does not reload its locations.
                SetProperty(ref division, value, onChanged: OnDivisionChanged);
            }
        }

        SelectOptionsCollection<Guid> divisionsList;
        public SelectOptionsCollection<Guid> DivisionsList
        {
            get { return divisionsList; }
            set { SetProperty(ref divisionsList, value); }
        }

        SelectOption<Guid> location;
        public SelectOption<Guid> Location
        {
            get { return location; }
            set
            {
                SetProperty(ref location, value, onChanged: OnLocationChanged);
            }
        }

        SelectOptionsCollection<Guid> locationsList;
        public SelectOptionsCollection<Guid> LocationsList
        {
            get { return locationsList; }
            set { SetProperty(ref locationsList, value); }
        }

        SelectOption<Guid> subLocation;
        public SelectOption<Guid> SubLocation
        {
            get { return subLocation; }
            set { SetProperty(ref subLocation, value); }
        }

        SelectOptionsCollection<Guid> subLocationsList;
        public SelectOptionsCollection<Guid> SubLocationsList
        {
            get { return subLocationsList; }
            set { SetProperty(ref subLocationsList, value); }
        }

        /// <summary>
        /// Re-populates LocationsList for the selected division; a null division empties the list
        /// and clears Location.
        /// </summary>
        private void OnDivisionChanged()
        {
            // Once the popup is closed, a selection change fired during teardown does not start a
            // new load.
            if (IsClosed)
                return;

            IsBusy = true;

            // Starts the location load on a pool thread without awaiting it, so this method
            // returns before LocationsList is replaced.
            Task.Run(LoadLocationsAsync);

            IsBusy = false;
        }

        private void OnLocationChanged()
        {
            if (IsClosed)
                return;

            IsBusy = true;

            // Same pattern as OnDivisionChanged, for the sub-location list of the selected
            // location.
            Task.Run(LoadSubLocationsAsync);

            IsBusy = false;
        }
        Command moveCommand;
        /// <summary>
        /// Created on first access and then reused, so the bound button always sees the same
        /// Command instance.
        /// </summary>
        public Command MoveCommand => moveCommand ?? (moveCommand = new Command(async () => await ExecuteMoveCommandAsync().ConfigureAwait(false)));

        private async Task ExecuteMoveCommandAsync()
        {
            var msgMotion = IsTransfer ? "transfer" : "move";

            // The destination sent to the server is SubLocation, not Location. A location with no
            // sub-location chosen is rejected here.
            if (Division == null || SubLocation == null)
            {
                await ShowMessageAsync($"Please select the location to {msgMotion} to.", "More info").ConfigureAwait(false);
                return;
            }
            
            // A null AssetId means the operation covers the queued assets rather than a single
            // asset.
            var confirmMessage = AssetId != null 
                ? $"Do you really want to {msgMotion} this asset?" 
                : $"Do you really want to {msgMotion} queued assets?";

            var confirm = await Dialog.ConfirmAsync(confirmMessage, "Confirmation", "Yes", "No").ConfigureAwait(false);
            if (!confirm)
                return;

            try
            {
                ShowLoading();

                var assetIds = new List<Guid>();
                if (AssetId != null)
                {
                    assetIds.Add(AssetId.Value);
                }

                ServiceResult moveResult;

                // A null id array, rather than an empty one, is passed when no single asset is
                // targeted; this matches the queued-assets wording of the confirmation.
                var recheckReleaseResult = IsTransfer 
                    ? await apiEventService.TransferRecheckReleaseAsync(assetIds.Count > 0 ? assetIds.ToArray() : null).ConfigureAwait(false)
                    : await apiEventService.MoveRecheckReleaseAsync(assetIds.Count > 0 ? assetIds.ToArray() : null).ConfigureAwait(false);

                if (!recheckReleaseResult.IsSuccess)
                {
                    HideLoading();
                    ShowErrorMessage(recheckReleaseResult.Error);
                    return;
                }

                // Each returned source location becomes one motion to the chosen destination.
                var locations = recheckReleaseResult.Data.Locations.ToList();

                var queueRechecks = recheckReleaseResult.Data.Events;

                if (IsTransfer)
                {
                    var items = assetIds.Count > 0 ? assetIds.ToArray() : null;

                    // The source division is kept separately from the target division. Example: a
                    // location in division A transferred to a sub-location of division B gives
                    // FromDivisionId A and ToDivisionId B.
                    var motions = locations
                    .Select(l => new TransferAssetDto
                    {
                        FromDivisionId = l.DivisionId.Value,
                        FromLocationId = l.Id.Value,
                        ToDivisionId = Division.Value,
                        ToLocationId = SubLocation.Value,
                    })
                    .ToArray();

                    // If there are queued events to recheck, the popup closes and the recheck
                    // popup takes over. Its keys must match the names that
                    // AssetsRecheckPopupViewModel.OnNavigatedTo reads, and no event is posted from
                    // here.
                    if (queueRechecks.Any())
                    {
                        HideLoading();

                        await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);

                        await NavigationService.SafeNavigateAsync("AssetsRecheckPopupPage", new NavigationParameters
                        {
                            { "IsTransfer", true },
                            { "AssetIds", items },
                            { "Motions", motions },
                            { "Rechecks", queueRechecks },
                        }).ConfigureAwait(false);

                        return;
                    }

                    var transferEvent = new TransferEventDto
                    {
                        AssetIds = items,
                        Motions = motions,
                    };

                    moveResult = await apiEventService.TransferAssetsAsync(transferEvent).ConfigureAwait(false);
                }
                else
                {
                    // A plain move must stay inside the chosen division. Sources in divisions A
                    // and A moving into A pass; a single source in B stops the whole move.
                    if (locations.Any(l => l.DivisionId.Value != Division.Value))
                    {
                        await ShowMessageAsync($"Cannot move assets between depots.", "Validation").ConfigureAwait(false);
                        HideLoading();
                        return;
                    }
                    
                    var items = assetIds.Count > 0 ? assetIds.ToArray() : null;

                    // A move carries one DivisionId per motion, since source and target share it
                    // after the check above.
                    var motions = locations
                    .Select(l => new MoveAssetDto
                    {
                        DivisionId = l.DivisionId.Value,
                        FromLocationId = l.Id.Value,
                        ToLocationId = SubLocation.Value
                    })
                    .ToArray();
                    
                    if (queueRechecks.Any())
                    {
                        HideLoading();
                        await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);

                        await NavigationService.SafeNavigateAsync("AssetsRecheckPopupPage", new NavigationParameters
                        {
                            { "IsTransfer", false },
                            { "AssetIds", items },
                            { "Motions", motions },
                            { "Rechecks", queueRechecks },
                        }).ConfigureAwait(false);

                        return;
                    }
                    
                    var moveEvent = new MoveEventDto
                    {
                        AssetIds = items,
                        Motions = motions,
                    };

                    moveResult = await apiEventService.MoveAssetsAsync(moveEvent).ConfigureAwait(false);
                }

                HideLoading();

                // On failure the queue is left untouched so the user can retry.
                if (!moveResult.IsSuccess)
                {
                    ShowErrorMessage(moveResult.Error);
                    return;
                }

                // A single asset is only removed from the queue. A queue-wide operation clears the
                // whole queue.
                if (assetIds.Count > 0)
                {
                    await apiQueueService.RemoveAssetsAsync(assetIds).ConfigureAwait(false);
                }
                else
                {
                    await apiQueueService.ClearAssetsAsync().ConfigureAwait(false);
                }

                // The absolute URI resets the navigation stack to the assets page instead of just
                // closing the popup.
                await NavigationService.SafeNavigateAsync("/PrismNavigationPage/AssetsPage").ConfigureAwait(false);
                ShowSuccessToast("Item(s) Successfully Moved!");
            }
            catch (Exception e)
            {
                HideLoading();
                Log.Error(null, e);
                ShowErrorMessage();
            }
        }

        /// <summary>
        /// Preselects the session's current division when it is in the list. Setting Division this
        /// way triggers the location load through OnDivisionChanged. If no division matches,
        /// Division stays null and no locations are loaded.
        /// </summary>
        private async Task LoadDivisionsAsync()
        {
            var result = await apiDivisionService.GetAllAsync();
            var options = result.Data.Select(x => new SelectOption<Guid>(x.Id.Value, x.Name)).ToList();

            DivisionsList = new SelectOptionsCollection<Guid>(options, false);
            Division = DivisionsList.FirstOrDefault(x => x.Value == Session.CurrentDivision?.Id);
        }

        private async Task LoadLocationsAsync()
        {
            if (Division == null)
            {
                LocationsList = new SelectOptionsCollection<Guid>();
                Location = null;
                return;
            }

            var result = await apiLocationService.GetLocationsAsync(divisionId: Division.Value);
            var options = result.Data.Select(x => new SelectOption<Guid>(x.Id.Value, x.Name)).ToList();

            LocationsList = new SelectOptionsCollection<Guid>(options, false);
        }

        private async Task LoadSubLocationsAsync()
        {
            if (Location == null)
            {
                SubLocationsList = new SelectOptionsCollection<Guid>();
                SubLocation = null;
                return;
            }

            // Sub-locations are fetched as children of the chosen location, scoped to the chosen
            // division.
            var result = await apiLocationService.GetLocationsAsync(
                divisionId: Division.Value,
                parentId: Location.Value);

            SubLocationsList = new SelectOptionsCollection<Guid>(
                result.Data.Select(x => new SelectOption<Guid>(x.Id.Value, x.Name)), false);
        }
    }
}
