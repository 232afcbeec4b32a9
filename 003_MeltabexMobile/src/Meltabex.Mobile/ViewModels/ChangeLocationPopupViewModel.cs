/*
 * Drives a three-level picker for division, location and sub-location, and keeps the chosen items
 * in the shared Session. InitializeAsync loads the levels top-down; each level uses the Session's
 * current selection to fetch and preselect the next, while the isLoading flag stops the change
 * handlers from reacting. After that, picking a division or location writes it to the Session and
 * reloads the lower levels with their first option selected. Each sub-location assignment outside
 * loading sends a "ChangeLocation" message. On leaving, the selected ids and whether anything
 * changed are passed back in the navigation parameters.
 */
using Prism.Navigation;
using Meltabex.Mobile.Common;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels
{
    public class ChangeLocationPopupViewModel : PrismBaseViewModel
    {
        #region Fields

        private readonly IApiLocationService apiLocationService;
        private readonly IApiDivisionService apiDivisionService;

        private string user;

        private SelectOption<Guid> division;
        private SelectOptionsCollection<Guid> divisionsList;

        private SelectOption<Guid> location;
        private SelectOptionsCollection<Guid> locationsList;

        private SelectOption<Guid> subLocation;
        private SelectOptionsCollection<Guid> subLocationsList;

        /// <summary>
        /// These hold the unfiltered DTOs from the last load of each level. The change handlers
        /// look up the Session objects in them by id.
        /// </summary>
        private IEnumerable<DivisionDto> divisions;
        private IEnumerable<LocationDto> locations;
        private IEnumerable<LocationDto> subLocations;

        private bool isUpdated;
        /// <summary>
        /// True only during InitializeAsync. The handlers and the SubLocation setter check it, so
        /// the initial preselection neither rewrites the Session nor sends a message.
        /// </summary>
        private bool isLoading;

        #endregion

        public ChangeLocationPopupViewModel(
            INavigationService navigationService,
            IApiLocationService apiLocationService,
            IApiDivisionService apiDivisionService,
            ILogService log) : base(navigationService, log)
        {
            this.apiLocationService = apiLocationService;
            this.apiDivisionService = apiDivisionService;
        }

        #region Overrides

        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            await base.InitializeAsync(parameters).ConfigureAwait(false);

            IsBusy = true;
            isLoading = true;

            User = Session.CurrentAccount.FirstName + " " + Session.CurrentAccount.LastName;

            await LoadDivisionsAsync().ConfigureAwait(false);
            await LoadLocationsAsync().ConfigureAwait(false);
            await LoadSubLocationsAsync().ConfigureAwait(false);

            isLoading = false;
            IsBusy = false;
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // These are read by the page navigated back to. Each id is null when its level has no
            // selection, and IsUpdateLocation is true once any update message was sent.
            parameters.Add("IsBack", true);
            parameters.Add("IsUpdateLocation", isUpdated);
            parameters.Add("DivisionId", Division?.Value);
            parameters.Add("LocationId", Location?.Value);
            parameters.Add("SubLocationId", SubLocation?.Value);

            base.OnNavigatedFrom(parameters);
        }

        #endregion

        #region Properties

        public string User
        {
            get => user;
            set => SetProperty(ref user, value);
        }

        public SelectOption<Guid> Division
        {
            get => division;
            // The callback is an async lambda passed as an Action, so it runs fire-and-forget: the
            // setter returns at the handler's first await, before the lower levels finish loading.
            set => SetProperty(ref division, value, async () => await OnDivisionChanged().ConfigureAwait(false));
        }

        public SelectOptionsCollection<Guid> DivisionsList
        {
            get => divisionsList;
            set => SetProperty(ref divisionsList, value);
        }

        public SelectOption<Guid> Location
        {
            get => location;
            set => SetProperty(ref location, value, async () => await OnLocationChanged().ConfigureAwait(false));
        }

        public SelectOptionsCollection<Guid> LocationsList
        {
            get => locationsList;
            set => SetProperty(ref locationsList, value);
        }

        public SelectOption<Guid> SubLocation
        {
            get => subLocation;
            set
            {
                SetProperty(ref subLocation, value, OnSubLocationChanged);

                // This runs after SetProperty even when the value was unchanged, so every
                // sub-location reload after initialization sends a message, including a reset to
                // null.
                if (!IsClosed && !isLoading)
                {
                    SendUpdateMessage();
                }
            }
        }

        public SelectOptionsCollection<Guid> SubLocationsList
        {
            get => subLocationsList;
            set => SetProperty(ref subLocationsList, value);
        }

        #endregion

        #region Private Methods

        private async Task OnDivisionChanged()
        {
            if (IsClosed || isLoading) return;

            IsBusy = true;
            // The Session is updated before reloading because LoadLocationsAsync reads
            // Session.CurrentDivision to decide what to fetch.
            Session.CurrentDivision = divisions.FirstOrDefault(x => x.Id == Division.Value);
            // isFirst selects the first location. Setting Location starts OnLocationChanged, which
            // updates Session.CurrentLocation before its own await, so the sub-location load below
            // already uses the new location.
            await LoadLocationsAsync(true).ConfigureAwait(false);
            await LoadSubLocationsAsync(true).ConfigureAwait(false);
            IsBusy = false;
        }

        private async Task OnLocationChanged()
        {
            if (IsClosed || isLoading) return;

            IsBusy = true;
            Session.CurrentLocation = locations?.FirstOrDefault(x => x.Id == Location?.Value);
            await LoadSubLocationsAsync(true).ConfigureAwait(false);
            IsBusy = false;
        }

        private void OnSubLocationChanged()
        {
            if (IsClosed || isLoading) return;

            Session.CurrentSubLocation = subLocations?.FirstOrDefault(x => x.Id == SubLocation?.Value);
        }

        private void SendUpdateMessage()
        {
            // Nothing here resets the flag, so once set it stays true and is reported on each
            // later navigation away.
            isUpdated = true;
            MessagingCenter.Send(this, "ChangeLocation");
        }

        #endregion

        #region Private Methods

        private async Task LoadDivisionsAsync(bool isFirst = false)
        {
            var response = await apiDivisionService.GetAllAsync().ConfigureAwait(false);

            divisions = response.Data?.ToList() ?? new List<DivisionDto>();

            // Missing ids become Guid.Empty. No blank entry is added, so the picker offers only
            // the returned divisions.
            DivisionsList = new SelectOptionsCollection<Guid>(divisions.Select(x => new SelectOption<Guid>(x.Id ?? Guid.Empty, x.Name)), blankOption: false);
            // Preselects the division that matches Session.CurrentDivision, or null if none
            // matches. With isFirst true the predicate is always true and the first option wins:
            // given options A and B with B in the session, the result is B, but with isFirst it is
            // A.
            Division = DivisionsList.FirstOrDefault(x => x.Value == Session.CurrentDivision?.Id || isFirst);
        }

        private async Task LoadLocationsAsync(bool isFirst = false)
        {
            // With no division there is nothing to query, so the list is cleared and Location is
            // set to null without an API call.
            if (Session.CurrentDivision == null)
            {
                locations = new List<LocationDto>();
                LocationsList = new SelectOptionsCollection<Guid>();
                Location = null;

                return;
            }

            var response = await apiLocationService.GetLocationsAsync(Session.CurrentDivision.Id).ConfigureAwait(false);

            locations = response.Data?.ToList() ?? new List<LocationDto>();

            LocationsList = new SelectOptionsCollection<Guid>(locations.Select(x => new SelectOption<Guid>(x.Id ?? Guid.Empty, x.Name)), blankOption: false);
            Location = LocationsList.FirstOrDefault(x => x.Value == Session.CurrentLocation?.Id || isFirst);
        }

        private async Task LoadSubLocationsAsync(bool isFirst = false)
        {
            if (Session.CurrentLocation == null)
            {
                subLocations = new List<LocationDto>();
                SubLocationsList = new SelectOptionsCollection<Guid>();
                SubLocation = null;

                return;
            }

            // Fetches by the location's division and id. The filter below keeps only items whose
            // ParentId is the current location, so other entries are left out of the picker but
            // still stay in subLocations.
            var response = await apiLocationService.GetLocationsAsync(Session.CurrentLocation.DivisionId, Session.CurrentLocation.Id).ConfigureAwait(false);

            subLocations = response.Data?.ToList() ?? new List<LocationDto>();

            SubLocationsList = new SelectOptionsCollection<Guid>(subLocations.Where(x => x.ParentId == Session.CurrentLocation?.Id).Select(x => new SelectOption<Guid>(x.Id ?? Guid.Empty, x.Name)), blankOption: false);
            SubLocation = SubLocationsList.FirstOrDefault(x => x.Value == Session.CurrentSubLocation?.Id || isFirst);
        }

        #endregion
    }
}
