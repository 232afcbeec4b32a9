/*
 * Drives an assets screen with two tabs. The Lookup tab lists periodic events filtered by the
 * session's division and location, a chosen category and a due-date filter. The search tab finds
 * assets by BCM number, barcode, legacy id or RFID, from typed text or from scans. Both lists load
 * pages of PageSize items, and a further page is requested when the last shown item appears. Scans
 * from the NFC service and both barcode services go through OnTagScanned, which acts only while
 * scanEnabled is set, between OnNavigatedTo and OnNavigatedFrom. The constructor subscribes to
 * messages and scanner events, and Destroy removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Navigation;
using Meltabex.Mobile.Converters;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Dtos.Api.Enums;
using Meltabex.Mobile.Dtos.Api.RequestsFilters;
using Meltabex.Mobile.Enums;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Services;
using Meltabex.Mobile.Services.Api;
using Unity;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels {
    public class AssetsViewModel : PrismBaseViewModel {
        /// <summary>
        /// Shared by the lookup and search lists. A page that comes back with exactly this many
        /// items is taken to mean more may follow.
        /// </summary>
        const int PageSize = 15;
        bool canLoadMoreLookup = false;
        bool isRefreshingLookup;
        Command lookupRefreshCommand;
        Command lookupItemAppearingCommand;

        Command selectCategoryCommand;

        /// <summary>
        /// Last lookup page that loaded successfully. It only moves forward after a successful
        /// response, so a failed "more" request asks for the same page next time.
        /// </summary>
        int lookupPage;

        string categoryName;
        EventFilterType selectedFilterType;

        /// <summary>
        /// Raised through TabChanged whenever SelectedTabIndex changes. Only the Lookup tab
        /// triggers a reload, and it always starts again from page 1.
        /// </summary>
        async void OnTabChanged(AssetsPageTab selectedTab) {
            if (selectedTab != AssetsPageTab.Lookup)
                return;
            await LoadEventItems();
        }

        /// <summary>
        /// Runs only on back navigation, for example returning from the category popup. Any of
        /// CategoryId, CategoryName or a true IsUpdateLocation triggers one reload. A present but
        /// null CategoryId clears the category filter.
        /// </summary>
        async Task OnUpdateCategory(INavigationParameters parameters) {
            if (parameters.IsBack()) {
                bool updated = false;
                if (parameters.TryGetValue<Guid?>("CategoryId", out var categoryId)) {
                    CategoryId = categoryId;
                    updated = true;
                }

                if (parameters.TryGetValue<string>("CategoryName", out string categoryName)) {
                    CategoryName = categoryName;
                    updated = true;
                }
                if (parameters.TryGetValue<bool>("IsUpdateLocation", out var isUpdateLocation) && isUpdateLocation) {
                    updated = true;
                }

                if (updated) {
                    await LoadEventItems();
                }
            }
        }

        public EventFilterType SelectedFilterType {
            get => selectedFilterType;
            // The change callback reloads the lookup list from page 1. The lambda is not awaited,
            // so the setter returns before loading finishes.
            set => SetProperty(ref selectedFilterType, value, async () => await LoadEventItems());
        }

        /// <summary>
        /// Plain property without change notification, so assigning it alone does not reload
        /// anything. OnUpdateCategory reloads after setting it.
        /// </summary>
        public Guid? CategoryId { get; set; }

        public string CategoryName {
            // The placeholder is produced only by the getter. The backing field stays empty, so
            // the label shows the prompt until a real name arrives.
            get => string.IsNullOrWhiteSpace(categoryName) ? "Select category" : categoryName;
            set => SetProperty(ref categoryName, value);
        }

        public bool CanLoadMoreLookup {
            get => canLoadMoreLookup;
            set => SetProperty(ref canLoadMoreLookup, value);
        }
        public bool IsRefreshingLookup {
            get => isRefreshingLookup;
            set => SetProperty(ref isRefreshingLookup, value);
        }

        /// <summary>
        /// Pull-to-refresh for the lookup list. Its CanExecute is false while a refresh or any
        /// other busy operation is running.
        /// </summary>
        public Command LookupRefreshCommand => lookupRefreshCommand ?? (lookupRefreshCommand = new Command(async () => await ExecuteLookupRefreshCommand(), () => !IsRefreshingLookup && !IsBusy));

        /// <summary>
        /// Receives the item that has just appeared as its parameter.
        /// ExecuteLookupItemsItemAppearingCommand uses it to detect the end of the list.
        /// </summary>
        public Command LookupItemsItemAppearingCommand => lookupItemAppearingCommand ?? (lookupItemAppearingCommand = new Command(async (item) => await ExecuteLookupItemsItemAppearingCommand(item), (item) => !IsRefreshingLookup && !IsBusy));

        public ObservableCollection<EventDto> LookupItemsList { get; private set; } = new ObservableCollection<EventDto>();

        public Command SelectCategoryCommand => selectCategoryCommand ?? (selectCategoryCommand = new Command(async () => await ExecuteSelectCategoryCommand(), () => !IsBusy));

        /// <summary>
        /// Passes the current category so the popup can preselect it. The popup's result returns
        /// through OnNavigatedTo and OnUpdateCategory.
        /// </summary>
        async Task ExecuteSelectCategoryCommand() {
            await NavigationService.SafeNavigateAsync("SelectCategoryPopupPage", new NavigationParameters {
                { "SelectedCategoryId", CategoryId }
            });
        }

        bool shouldApplyLocationFilters = true;

        public bool ShouldApplyLocationFilters {
            get => shouldApplyLocationFilters;
            set => SetProperty(ref shouldApplyLocationFilters, value, OnShouldApplyLocationFilters);
        }

        /// <summary>
        /// IsRefreshingLookup is cleared once the load has completed, which stops the refresh
        /// indicator whether or not the request succeeded.
        /// </summary>
        async Task ExecuteLookupRefreshCommand() {
            await LoadEventItems();
            IsRefreshingLookup = false;
        }

        /// <summary>
        /// Pages in only when the appearing item is the last one in the list, compared by
        /// reference. For example, with 15 items loaded, item 15 appearing requests page 2, while
        /// item 14 appearing does nothing.
        /// </summary>
        async Task ExecuteLookupItemsItemAppearingCommand(object item) {
            if (!canLoadMoreLookup || LookupItemsList.Count == 0)
                return;

            if (item == LookupItemsList[LookupItemsList.Count - 1])
                await LoadEventItems(true);
        }

        /// <summary>
        /// IsShowLocationName is computed from this flag, so the view must be told it changed.
        /// </summary>
        void OnShouldApplyLocationFilters() {
            RaisePropertyChanged(nameof(IsShowLocationName));
        }

        async Task LoadEventItems(bool more = false) {
            // The sub-location takes precedence over the location. Recurrence is always Periodic
            // here.
            var filters = new EventFilters {
                AssetDivisionId = Session.CurrentDivision?.Id,
                AssetLocationId = Session.CurrentSubLocation?.Id ?? Session.CurrentLocation?.Id,
                CategoryId = CategoryId,
                Recurrence = RecurrenceType.Periodic
            };
            switch (SelectedFilterType) {
                // Any filter type other than these two adds no due-date condition.
                case EventFilterType.Overdue:
                    filters.IsOverdue = true;
                    break;
                case EventFilterType.Next30Days:
                    // The window runs from today's date to the date 30 days later, for example the
                    // 1st to the 31st of a 31-day month.
                    filters.DueOn = DateTime.Today.Date;
                    filters.DueTo = DateTime.Today.Date.AddDays(30);
                    break;
                default:
                    break;
            }

            IsBusy = true;

            // Page 1 for a fresh load, or the page after the last loaded one. For example, with
            // lookupPage = 2 and more = true, page 3 is requested.
            var tempPage = more ? lookupPage + 1 : 1;

            var result = await apiEventService
                .SearchEventsAsync(filters, tempPage, PageSize);

            // On failure the list and lookupPage are left as they were.
            if (result.IsSuccess) {
                // A fresh load replaces the list, while "more" appends to it.
                if (!more)
                    LookupItemsList.Clear();

                foreach (var item in result.Data) {
                    LookupItemsList.Add(item);
                }

                // Only a full page enables further paging. For example, 15 results leave it on,
                // and 7 results turn it off.
                CanLoadMoreLookup = result.Data.Count() >= PageSize;
                lookupPage = tempPage;
            }

            IsBusy = false;
        }

        SelectOptionsCollection<SearchType> searchTypeList;
        public SelectOptionsCollection<SearchType> SearchTypeList {
            get => searchTypeList;
            set => SetProperty(ref searchTypeList, value);
        }

        SelectOption<SearchType> currentSearchType;
        public SelectOption<SearchType> CurrentSearchType {
            get => currentSearchType;
            set => SetProperty(ref currentSearchType, value);
        }

        bool includeInactive;
        public bool IncludeInactive {
            get => includeInactive;
            set => SetProperty(ref includeInactive, value);
        }
        bool canLoadMoreSearch = false;
        public bool CanLoadMoreSearch {
            get => canLoadMoreSearch;
            set => SetProperty(ref canLoadMoreSearch, value);
        }
        bool isSearchEntryFocused;

        public bool IsSearchEntryFocused {
            get => isSearchEntryFocused;
            set => SetProperty(ref isSearchEntryFocused, value);
        }

        public ObservableCollection<AssetDto> SearchItemsList { get; set; } = new ObservableCollection<AssetDto>();

        bool isRefreshingSearch;

        public bool IsRefreshingSearch {
            get => isRefreshingSearch;
            set => SetProperty(ref isRefreshingSearch, value);
        }
        Command queueItemCommand;

        public Command QueueItemCommand {
            // Not awaited. A null id is ignored by ExecuteQueueItemCommandAsync.
            get => queueItemCommand ?? (queueItemCommand = new Command<Guid?>((id) => ExecuteQueueItemCommandAsync(id).ConfigureAwait(false)));
        }

        /// <summary>
        /// Key is the number of queued items, and Value is their serial numbers, both filled by
        /// UpdateQueue.
        /// </summary>
        KeyValuePair<int, IEnumerable<string>> queueSummary;
        public KeyValuePair<int, IEnumerable<string>> QueueSummary {
            get => queueSummary;
            set => SetProperty(ref queueSummary, value);
        }

        /// <summary>
        /// Holds at most the first queued item, because UpdateQueue takes one.
        /// </summary>
        ObservableCollection<AssetQueueDto> queueList;
        public ObservableCollection<AssetQueueDto> QueueList {
            get => queueList;
            set => SetProperty(ref queueList, value);
        }

        Command searchRefreshCommand;
        private readonly IBarcodeService softBarcodeService;
        private readonly IBarcodeService chainwayBarcodeService;
        private readonly INfcService nfcService;

        public Command SearchRefreshCommand {
            // Reruns the last search from page 1. This does nothing before a first search, because
            // currentFilters is still null.
            get => searchRefreshCommand ?? (searchRefreshCommand = new Command(() => ExecuteSearchRefreshCommandAsync().ConfigureAwait(false), () => !IsRefreshingSearch));
        }
        Command searchItemAppearingCommand;
        int searchPage;

        public Command SearchItemsItemAppearingCommand {
            get => searchItemAppearingCommand ?? (searchItemAppearingCommand = new Command(async (item) => await ExecuteSearchItemsItemAppearingCommand(item), (item) => !IsRefreshingSearch && !IsBusy));
        }

        /// <summary>
        /// Same end-of-list rule as the lookup list. Paging reuses the filters of the last search.
        /// </summary>
        async Task ExecuteSearchItemsItemAppearingCommand(object item) {
            if (!canLoadMoreSearch || SearchItemsList.Count == 0)
                return;

            if (item == SearchItemsList[SearchItemsList.Count - 1])
                await LoadAssets(currentFilters, true);
        }
        Command softBarcodeCommand;

        public Command SoftBarcodeCommand => softBarcodeCommand ?? (softBarcodeCommand = new Command(() => ExecuteSoftBarcodeCommandAsync().ConfigureAwait(false)));
        Command searchCommand;

        /// <summary>
        /// Searches for the typed IdTerm. CanExecute depends on IsClosed.
        /// </summary>
        public Command SearchCommand => searchCommand ?? (searchCommand = new Command(async () => {
            IsBusy = true;
            await ExecuteSearchCommandAsync(IdTerm).ConfigureAwait(false);
            IsBusy = false;
        }, () => !IsClosed));
        string idTerm;

        public string IdTerm {
            get => idTerm;
            set => SetProperty(ref idTerm, value, OnIdTermChanged);
        }

        /// <summary>
        /// Only writes the new term to the console; it does not start a search.
        /// </summary>
        void OnIdTermChanged() {
            Console.WriteLine(IdTerm);
        }

        Command viewQueueCommand;

        public Command ViewQueueCommand => viewQueueCommand ??
            (viewQueueCommand = new Command(() => ExecuteViewQueueCommandAsync().ConfigureAwait(false)));

        Command showAssetInfoCommand;
        /// <summary>
        /// Gate for OnTagScanned. It starts false, becomes true at the end of OnNavigatedTo and
        /// false again in OnNavigatedFrom.
        /// </summary>
        bool scanEnabled;

        public Command ShowAssetInfoCommand => showAssetInfoCommand ?? (showAssetInfoCommand = new Command<Guid>(assetId => ExecuteShowAssetInfoCommandAsync(assetId).ConfigureAwait(false)));

        /// <summary>
        /// Turns a user pattern into an (operator, value) pair for a SQL LIKE or equality match. !
        /// becomes %, ? becomes _, and either switches the operator to LIKE. Literal % and _ are
        /// backslash-escaped. For example, "AB!" gives ("LIKE", "AB%"), and "A_1" gives ("=",
        /// "A\_1").
        /// </summary>
        static KeyValuePair<string, string> ParseSearchPattern(string pattern) {
            if (string.IsNullOrEmpty(pattern))
                pattern = string.Empty;

            string p = string.Empty, oper = "=";
            int count = pattern.Length;
            for (int i = 0; i < count; i++) {
                char c = pattern[i];
                switch (c) {
                    // Literal SQL wildcards are escaped so they match themselves.
                    case '%':
                        p += "\\%";
                        continue;
                    case '_':
                        p += "\\_";
                        continue;
                    // User wildcards; seeing any of them switches the operator from = to LIKE.
                    case '!':
                        p += '%';
                        oper = "LIKE";
                        continue;
                    case '?':
                        p += '_';
                        oper = "LIKE";
                        continue;
                    // A trailing backslash has no following character to escape, so it is doubled.
                    case '\\':
                        if (i + 1 >= count) {
                            p += "\\\\";
                            continue;
                        }
                        char c2 = pattern[i + 1];
                        // A backslash before anything other than ! or ? is doubled. A backslash
                        // before ! or ? is copied together with that character, and i++ skips it,
                        // so it is not treated as a wildcard. For example, "5?\!" gives ("LIKE",
                        // "5_\!").
                        if (c2 != '!' && c2 != '?') {
                            p += "\\\\";
                            continue;
                        }
                        p += $"{c}{c2}";
                        i++;
                        continue;
                    default:
                        p += c;
                        continue;
                }
            }

            // Single quotes are doubled as the last step so the value can sit inside a quoted SQL
            // literal.
            p = p.Replace("'", "''");

            return new KeyValuePair<string, string>(oper, p);
        }

        /// <summary>
        /// An empty id opens nothing.
        /// </summary>
        async Task ExecuteShowAssetInfoCommandAsync(Guid id) {
            if (id == Guid.Empty)
                return;

            await NavigationService.SafeNavigateAsync("AssetInfoPopup", new NavigationParameters {
                { "AssetId", id }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Failures are logged and shown as an alert, and IsBusy is cleared on both paths.
        /// </summary>
        async Task ExecuteQueueItemCommandAsync(Guid? id) {
            try {
                if (id == null)
                    return;

                IsBusy = true;

                await OnQueueItemAsync(id.Value);

                IsBusy = false;
            } catch (Exception ex) {
                IsBusy = false;
                Log.Error(exception: ex);
                await Dialog.AlertAsync("Queueing item failed!").ConfigureAwait(false);
                return;
            }
        }

        /// <summary>
        /// Raised by OnChangeTabIndex; the constructor subscribes OnTabChanged to it.
        /// </summary>
        event Action<AssetsPageTab> TabChanged;
        readonly IIntercomService intercomService;
        readonly IApiQueueService apiQueueService;
        readonly IApiAssetService apiAssetService;
        readonly IApiEventService apiEventService;
        readonly JwtAuthService authService;

        /// <summary>
        /// Filters of the last typed or scanned search, reused by refresh and paging. It stays null
        /// until the first search.
        /// </summary>
        AssetFilters currentFilters;

        /// <summary>
        /// Searches within the current division for page 1. The outcome depends on the number of
        /// hits: none, exactly one, or several.
        /// </summary>
        async Task ExecuteSearchCommandAsync(string pattern) {
            if (string.IsNullOrEmpty(pattern))
                return;

            IsBusy = true;

            currentFilters = new AssetFilters {
                DivisionId = Session.CurrentDivision?.Id,
                IncludeInactive = IncludeInactive
            };

            // Which filter field receives the pattern depends on CurrentSearchType.
            SetSearchParam(currentFilters, pattern);
            var result = await apiAssetService
                .SearchAssetsAsync(currentFilters, 1, PageSize);

            if (!result.IsSuccess)
                return;

            List<AssetDto> items = result.Data.ToList();
            SearchItemsList.Clear();
            foreach (var item in items) {
                SearchItemsList.Add(item);
            }

            CanLoadMoreSearch = items.Count >= PageSize;
            searchPage = 1;

            // No match in this division prompts for a search across all divisions.
            if (items.Count == 0) {
                IsBusy = false;
                if (await Dialog.ConfirmAsync("Would you like to check other depots?", "Asset not found", "YES", "NO").ConfigureAwait(false))
                    await ExecuteSearchInOtherDepotsCommandAsync(pattern).ConfigureAwait(false);
                return;
            }
            // A single match goes straight to its state popup. Two or more matches stay listed in
            // SearchItemsList.
            if (items.Count == 1) {
                IsBusy = false;
                var item = items[0];
                await NavigationService.SafeNavigateAsync("AssetStatePopup", new NavigationParameters {
                    { "AssetId", item.Id }
                }).ConfigureAwait(false);
                return;
            }
            IsBusy = false;
        }

        /// <summary>
        /// Same lookup as a typed search, but it opens the first match directly, without prompts
        /// and without touching currentFilters or the list.
        /// </summary>
        async Task ExecuteViewScanCommandAsync(string scan) {
            if (string.IsNullOrEmpty(scan))
                return;

            IsBusy = true;
            AssetFilters filters = new AssetFilters {
                DivisionId = Session.CurrentDivision?.Id,
                IncludeInactive = IncludeInactive
            };
            SetSearchParam(filters, scan);
            var result = await apiAssetService
                .SearchAssetsAsync(filters, 1, PageSize);
            // A failed request is treated the same as finding nothing.
            List<AssetDto> items = result.IsSuccess ? result.Data.ToList() : new List<AssetDto>();
            if (items.Count > 0) {
                await NavigationService.SafeNavigateAsync("AssetStatePopup", new NavigationParameters {
                    { "AssetId", items[0].Id }
                }).ConfigureAwait(false);
            }
            IsBusy = false;
        }

        /// <summary>
        /// Needs camera permission. Scan results arrive through the BarcodeTagScanned event, which
        /// the constructor routes to OnTagScanned.
        /// </summary>
        async Task ExecuteSoftBarcodeCommandAsync() {
            if (!await App.CheckPermission(Plugin.Permissions.Abstractions.Permission.Camera))
                return;

            try {
                await softBarcodeService.StartScan()
                    .ConfigureAwait(false);
            } catch (Exception e) {
                Log.Error(exception: e);
                ShowErrorMessage();
            }
        }

        /// <summary>
        /// A scanned tag runs the same search as typed text, so it is matched against whichever
        /// field CurrentSearchType selects. An empty read only shows an alert.
        /// </summary>
        async Task ExecuteTagScannedCommand(string tag) {
            try {
                if (!string.IsNullOrEmpty(tag)) {
                    IsBusy = true;
                    await ExecuteSearchCommandAsync(tag);
                    IsBusy = false;
                } else {
                    await Dialog.AlertAsync("No tag read.", "Tag scan", "OK");
                }
            } catch (Exception e) {
                IsBusy = false;
                Log.Error(exception: e);
                ShowErrorMessage();
            } finally {
                IsBusy = false;
            }
        }

        /// <summary>
        /// async void event handler shared by all three scanners. Scans are dropped while the page
        /// is not the navigated-to page.
        /// </summary>
        async void OnTagScanned(object sender, TextScannedEventArgs e) {
            if (!scanEnabled)
                return;
            await ExecuteTagScannedCommand(e.Text);
        }

        /// <summary>
        /// IsRefreshingSearch is cleared even when there are no previous filters to rerun.
        /// </summary>
        async Task ExecuteSearchRefreshCommandAsync() {
            if (currentFilters != null)
                await LoadAssets(currentFilters, false);
            IsRefreshingSearch = false;
        }

        async Task ExecuteViewQueueCommandAsync() {
            try {
                await NavigationService.SafeNavigateAsync("QueuePage");
            } catch (Exception e) {
                Log.Error(exception: e);
                await ShowErrorMessageAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Adds the asset to the server queue, then refreshes QueueList and QueueSummary. Then it
        /// removes the first search result with that id, so the queued asset is no longer shown in
        /// the results.
        /// </summary>
        async Task OnQueueItemAsync(Guid itemId) {
            await apiQueueService.AddAssets(new[] { itemId });
            await UpdateQueue();

            var asset = SearchItemsList.FirstOrDefault(i => i.Id == itemId);
            if (asset != null) {
                SearchItemsList.Remove(asset);
            }
        }

        /// <summary>
        /// Leaves DivisionId unset, so the search is not restricted to the current division. All
        /// hits, up to one page, are passed to a popup.
        /// </summary>
        async Task ExecuteSearchInOtherDepotsCommandAsync(string pattern) {
            if (string.IsNullOrEmpty(pattern))
                return;

            AssetFilters search = new AssetFilters {
                IncludeInactive = IncludeInactive
            };
            SetSearchParam(search, pattern);

            var result = await apiAssetService
                .SearchAssetsAsync(search, 1, PageSize);

            var items = result.IsSuccess ? result.Data.ToList() : new List<AssetDto>();

            if (items.Count == 0) {
                await ShowMessageAsync("No asset found", "Asset Search").ConfigureAwait(false);
                return;
            }

            await NavigationService.SafeNavigateAsync("AssetFoundPopupPage", new NavigationParameters {
                { "Items", items }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Maps the selected search type to one filter field. Values outside these cases leave the
        /// filters unchanged. CurrentSearchType must not be null; the constructor sets it to
        /// Barcode.
        /// </summary>
        void SetSearchParam(AssetFilters filters, string value) {
            switch (CurrentSearchType.Value) {
                case SearchType.BCM:
                    filters.SerialNumber = value;
                    break;
                case SearchType.LegacyNo:
                    filters.LegacyId = value;
                    break;
                case SearchType.Barcode:
                    filters.TagNumber = value;
                    break;
                case SearchType.RFID:
                    filters.RfidNumber = value;
                    break;
            }
        }

        /// <summary>
        /// Search-list counterpart of LoadEventItems, following the same page, append and
        /// CanLoadMoreSearch rules.
        /// </summary>
        async Task LoadAssets(AssetFilters filters, bool more) {
            IsBusy = true;
            var tempPage = more ? searchPage + 1 : 1;
            var result = await apiAssetService
                .SearchAssetsAsync(filters, tempPage, PageSize);
            if (result.IsSuccess) {
                if (!more)
                    SearchItemsList.Clear();

                foreach (var item in result.Data) {
                    SearchItemsList.Add(item);
                }

                CanLoadMoreSearch = result.Data.Count() >= PageSize;
                searchPage = tempPage;
            }
            IsBusy = false;
        }

        /// <summary>
        /// The two IBarcodeService instances are told apart by their Unity named registrations.
        /// </summary>
        public AssetsViewModel(
            INavigationService navigationService,
            JwtAuthService authService,
            IApiQueueService apiQueueService,
            IApiAssetService apiAssetService,
            IApiEventService apiEventService,
            INfcService nfcService,
            [Dependency("SoftBarcodeService")] IBarcodeService softBarcodeService,
            [Dependency("ChainwayBarcodeService")] IBarcodeService chainwayBarcodeService,
            ILogService log
            ) : base(navigationService, log) {
            // Obtained from the Xamarin.Forms DependencyService rather than the constructor.
            intercomService = DependencyService.Get<IIntercomService>();
            this.authService = authService;
            this.apiQueueService = apiQueueService;
            this.apiAssetService = apiAssetService;
            this.apiEventService = apiEventService;
            this.softBarcodeService = softBarcodeService;
            this.chainwayBarcodeService = chainwayBarcodeService;
            this.nfcService = nfcService;

            CanLoadMoreSearch = false;

            CanLoadMoreLookup = false;

            // Messages carrying an asset id queue that asset. Unlike the QueueAsset handler below,
            // this one has no try/catch.
            MessagingCenter.Subscribe<BaseViewModel, Guid>(this, "AssetAdded", async (BaseViewModel sender, Guid itemId) => {
                await OnQueueItemAsync(itemId);
            });
            MessagingCenter.Subscribe<BaseViewModel, Guid>(this, "QueueAsset",
               async (BaseViewModel sender, Guid itemId) => {
                   try {
                       await OnQueueItemAsync(itemId);
                   } catch (Exception ex) {
                       Log.Error(exception: ex);
                       await Dialog.AlertAsync("Queueing item failed!").ConfigureAwait(false);
                   }
               });
            // A location change refreshes only the header fields. The lists reload only on back
            // navigation with IsUpdateLocation.
            MessagingCenter.Subscribe<ChangeLocationPopupViewModel>(this, "ChangeLocation", (ChangeLocationPopupViewModel sender) => OnUpdateUserInfo());
            MessagingCenter.Subscribe<BaseApiService>(this, "SessionExpired", async (BaseApiService sender) => await OnSessionExpiredAsync());
            IsEngineer = this.authService.IsEngineer();

            // All three scan sources feed one handler, so they behave the same apart from the
            // permission check for the camera scanner.
            nfcService.NfcTagScanned += OnTagScanned;
            softBarcodeService.BarcodeTagScanned += OnTagScanned;
            chainwayBarcodeService.BarcodeTagScanned += OnTagScanned;
            TabChanged += OnTabChanged;

            SearchTypeList = new SelectOptionsCollection<SearchType> {
                new SelectOption<SearchType> {
                    Text = "BCM No",
                    Value = SearchType.BCM
                },
                new SelectOption<SearchType> {
                    Text = "Barcode",
                    Value = SearchType.Barcode
                },
                new SelectOption<SearchType> {
                    Text = "Legacy ID",
                    Value = SearchType.LegacyNo
                },
                new SelectOption<SearchType> {
                    Text = "RFID",
                    Value = SearchType.RFID
                }
            };

            // Defaults searches to the Barcode field. First succeeds because Barcode is in the
            // list built just above.
            CurrentSearchType = SearchTypeList
                .First(x => x.Value == SearchType.Barcode);
        }

        public override async Task InitializeAsync(INavigationParameters parameters) {
            await base.InitializeAsync(parameters);

            // Fills user, division and location fields from the session.
            OnUpdateUserInfo();
        }

        /// <summary>
        /// An error while refreshing the queue is shown but does not stop the rest of the method.
        /// On back navigation, category changes are applied first and then the last asset search is
        /// rerun. Scanning is enabled last.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters) {
            base.OnNavigatedTo(parameters);
            try {
                await UpdateQueue();
            } catch (Exception e) {
                Log.Error(exception: e);
                ShowErrorMessage();
            }
            if (parameters.IsBack()) {
                await OnUpdateCategory(parameters).ConfigureAwait(false);
                IsRefreshingSearch = true;
                await ExecuteSearchRefreshCommandAsync().ConfigureAwait(false);
            }
            scanEnabled = true;
        }

        public override void OnNavigatedFrom(INavigationParameters parameters) {
            base.OnNavigatedFrom(parameters);
            // Disabling scanning here means scans made on other pages are not handled by this view
            // model.
            scanEnabled = false;
        }

        /// <summary>
        /// Removes every messaging and scanner subscription made in the constructor, so those
        /// publishers no longer call into this instance.
        /// </summary>
        public override void Destroy() {
            base.Destroy();
            MessagingCenter.Unsubscribe<BaseViewModel, Guid>(this, "AssetAdded");
            MessagingCenter.Unsubscribe<BaseViewModel, Guid>(this, "QueueAsset");
            MessagingCenter.Unsubscribe<ChangeLocationPopupViewModel>(this, "ChangeLocation");
            MessagingCenter.Unsubscribe<BaseApiService>(this, "SessionExpired");
            nfcService.NfcTagScanned -= OnTagScanned;
            softBarcodeService.BarcodeTagScanned -= OnTagScanned;
            chainwayBarcodeService.BarcodeTagScanned -= OnTagScanned;
        }

        bool isEngineer;
        public bool IsEngineer {
            get => isEngineer;
            set => SetProperty(ref isEngineer, value);
        }
        Command settingsCommand;
        public Command SettingsCommand => settingsCommand ?? (settingsCommand = new Command(() => ExecuteSettingsCommand().ConfigureAwait(false)));

        async Task ExecuteSettingsCommand() {
            try {
                await NavigationService.SafeNavigateAsync("SettingsPage").ConfigureAwait(false);
            } catch (Exception e) {
                Log.Error(exception: e);
                ShowErrorMessage();
            }
        }

        Command updateLocationCommand;
        public Command UpdateLocationCommand => updateLocationCommand ?? (updateLocationCommand = new Command(() => ExecuteUpdateLocationCommand().ConfigureAwait(false)));

        async Task ExecuteUpdateLocationCommand() {
            await NavigationService.SafeNavigateAsync("ChangeLocationPopupPage").ConfigureAwait(false);
        }

        Command addItemCommand;
        public Command AddItemCommand => addItemCommand ?? (addItemCommand = new Command(() => ExecuteAddItemCommandAsync().ConfigureAwait(false)));

        async Task ExecuteAddItemCommandAsync() {
            try {
                await NavigationService.SafeNavigateAsync("AssetAddPage").ConfigureAwait(false);
            } catch (Exception e) {
                Log.Error(exception: e);
                ShowErrorMessage();
            }
        }

        Command logoutCommand;
        public Command LogoutCommand => logoutCommand ?? (logoutCommand = new Command(() => ExecuteLogoutCommand().ConfigureAwait(false)));

        async Task ExecuteLogoutCommand() {
            await authService.Logout()
                .ConfigureAwait(false);
            await NavigationService.SafeNavigateAsync("/LoginPage").ConfigureAwait(false);
        }

        string user;

        public string User {
            get => user;
            set => SetProperty(ref user, value);
        }

        string division;

        public string Division {
            get => division;
            set => SetProperty(ref division, value);
        }
        SelectOption<Guid> location;

        public SelectOption<Guid> Location {
            get => location;
            set => SetProperty(ref location, value);
        }
        SelectOption<Guid> subLocation;

        public SelectOption<Guid> SubLocation {
            get => subLocation;
            set => SetProperty(ref subLocation, value);
        }
        int selectedTabIndex;
        public int SelectedTabIndex {
            get => selectedTabIndex;
            set => SetProperty(ref selectedTabIndex, value, OnChangeTabIndex);
        }

        /// <summary>
        /// True only when location filters apply and the Lookup tab is selected.
        /// </summary>
        public bool IsShowLocationName => ShouldApplyLocationFilters && SelectedTabIndex == (int)AssetsPageTab.Lookup;

        void OnChangeTabIndex() {
            RaisePropertyChanged(nameof(IsShowLocationName));
            // Treats the tab index as an AssetsPageTab value. Selecting Lookup reloads its list
            // through OnTabChanged.
            TabChanged?.Invoke((AssetsPageTab)SelectedTabIndex);
        }

        void OnUpdateUser() {
            User = Session.CurrentAccount.FirstName + " " + Session.CurrentAccount.LastName;
        }

        /// <summary>
        /// Location and SubLocation are assigned only when the session holds an id for them;
        /// otherwise their previous values remain.
        /// </summary>
        void OnUpdateUserInfo() {
            OnUpdateUser();
            Division = Session.CurrentDivision?.Name;
            if (Session.CurrentLocation?.Id.HasValue == true)
                Location = new SelectOption<Guid>(Session.CurrentLocation.Id.Value, Session.CurrentLocation.Name);
            if (Session.CurrentSubLocation?.Id.HasValue == true)
                SubLocation = new SelectOption<Guid>(Session.CurrentSubLocation.Id.Value, Session.CurrentSubLocation.Name);
        }

        async Task UpdateQueue() {
            // Fetches the whole queue once and builds both QueueList and QueueSummary from that
            // single result.
            var items = (await apiQueueService.GetAllAsync()).ToList();

            QueueList = new ObservableCollection<AssetQueueDto>(items.Take(1).ToList());

            QueueSummary = new KeyValuePair<int, IEnumerable<string>>(
                items.Count,
                items.Select(x => x.SerialNumber));
        }

        async Task OnSessionExpiredAsync() {
            // Unsubscribing first means further expiry messages during logout do not show the
            // prompt again.
            MessagingCenter.Unsubscribe<BaseApiService>(this, "SessionExpired");
            await ShowMessageAsync("Please sign in again", "Session expired");
            await ExecuteLogoutCommand().ConfigureAwait(false);
        }
    }
}
