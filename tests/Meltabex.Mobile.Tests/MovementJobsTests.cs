/*
 * Drives the movement jobs through the app's own screens: it queues assets, moves or transfers
 * them through the move popup and its events-to-release step, lists the events due in the lookup
 * tab, and switches depot from the header. After the screens, it reads the resulting asset state
 * and queue straight from the back end through the API services. Every test logs in first. The
 * screens and the API helpers work on the same in-process back end, so a change made through the
 * API behind the app's back shows up when the app next loads its lists. The rules section checks
 * that the app and the back end each refuse a move between depots.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Api;
using Meltabex.Mobile.ViewModels;
using Xamarin.Forms.Internals;
using Xunit;

namespace Meltabex.Mobile.Tests
{
    // J15 move, J16 transfer (both with the recheck-release step), J19 events due, J20 current location; then their rules.
    [Collection("App")]
    public class MovementJobsTests
    {
        /// <summary>
        /// Seeded depot ids; North is the depot the engineer lands in after login.
        /// </summary>
        static readonly Guid North = G("d0000000-0000-0000-0000-000000000001"), South = G("d0000000-0000-0000-0000-000000000002");
        /// <summary>
        /// Seeded location ids, used below as move targets and transfer sources for calls that
        /// bypass the app.
        /// </summary>
        static readonly Guid BayA = G("10000000-0000-0000-0000-000000000011"), Dock1 = G("10000000-0000-0000-0000-000000000041");

        static Guid G(string id) => Guid.Parse(id);

        /// <summary>
        /// Builds a seeded asset id from its number, padded to twelve digits: Asset(31) gives
        /// "a0000000-0000-0000-0000-000000000031".
        /// </summary>
        static Guid Asset(int n) => G($"a0000000-0000-0000-0000-{n:D12}");

        // The rows of the events-due list, each as "serial type".
        static string[] Due(string screen) => screen.Split('\n').SkipWhile(l => !l.StartsWith("List lookupItemsList")).Skip(1)
            .TakeWhile(l => l.StartsWith("  - ")).Select(l => string.Join(" ", l.Substring(4).Split("  ").Take(2))).ToArray();

        /// <summary>
        /// Reads one asset's state straight from the back end, so the asserts don't depend on what
        /// the app displays.
        /// </summary>
        static async Task<AssetStateDto> State(int asset) => (await new ApiAssetService().GetAssetStateAsync(Asset(asset))).Data;

        [Fact]
        public async Task Moving_the_queue_moves_its_assets_and_releases_only_the_ticked_events()
        {
            Started.LogIn("engineer", "engineer1");
            Started.Queue("MX-1001", 1);
            Started.Queue("MX-1003", 2);
            Screen.Tap("ViewQueueButton");
            Screen.Tap("transfer.jpg");
            Screen.Pick("LocationPicker", "Workshop");
            // Bench 1 and Bench 2 belong to Workshop, so the sub-location list is only filled once
            // Workshop is picked; the pick below needs it.
            Started.Showing("Bench 1 | Bench 2");
            Screen.Pick("SubLocationPicker", "Bench 1");
            Screen.Tap("Move");
            Screen.Answer("Yes");

            // Both queued assets have a LOLER event that starts ticked for release; marking
            // BCM000103 as rechecked keeps its due date.
            var recheck = Started.Showing("Events to release");
            Assert.Contains("[x]  BCM000101  Thorough Examination (LOLER)", recheck);
            Assert.Contains("[x]  BCM000103  Thorough Examination (LOLER)", recheck);
            Screen.Tap("BCM000103 > Rechecked");
            Screen.Tap("Move");

            Assert.Contains("== AssetsPage", Started.Showing("Item(s) Successfully processed!"));
            var released = await State(1);
            var kept = await State(3);
            Assert.Equal("Workshop / Bench 1", released.LocationName);
            Assert.Equal("Workshop / Bench 1", kept.LocationName);
            // The released event is due today, while the kept one stays 122 days out, as in the
            // seed data.
            Assert.Equal(DateTime.Today, released.States.Single().DueOn);
            Assert.Equal(DateTime.Today.AddDays(122), kept.States.Single().DueOn);
            // After a successful move the queue is empty.
            Assert.Empty(await new ApiQueueService().GetAllAsync());
        }

        [Fact]
        public async Task Transferring_the_queue_takes_its_assets_to_the_other_depot()
        {
            Started.LogIn("engineer", "engineer1");
            Started.Queue("MX-1002", 1);
            Screen.Tap("ViewQueueButton");
            Screen.Tap("PastedTruck.png");
            // Picking a depot fills the location list, and picking a location fills the
            // sub-location list, so each pick waits for the list before it.
            Screen.Pick("DivisionPicker", "South Depot");
            Started.Showing("South Yard | Cold Store");
            Screen.Pick("LocationPicker", "South Yard");
            Started.Showing("Dock 1 | Dock 2");
            Screen.Pick("SubLocationPicker", "Dock 2");
            Screen.Tap("Transfer");
            Screen.Answer("Yes");

            // A transfer goes through the same release step; accepting the default releases the
            // event, so it becomes due today.
            Assert.Contains("[x]  BCM000102  Thorough Examination (LOLER)", Started.Showing("Events to release"));
            Screen.Tap("Transfer");

            Assert.Contains("== AssetsPage", Started.Showing("Item(s) Successfully processed!"));
            var moved = await State(2);
            Assert.Equal("South Depot", moved.DivisionName);
            Assert.Equal("South Yard / Dock 2", moved.LocationName);
            Assert.Equal(DateTime.Today, moved.States.Single().DueOn);
            Assert.Empty(await new ApiQueueService().GetAllAsync());
        }

        [Fact]
        public async Task Transferring_one_asset_found_in_another_depot_brings_it_here_and_leaves_the_queue()
        {
            Started.LogIn("engineer", "engineer1");
            Started.Queue("MX-1001", 1);
            // EX-3001 is held in another depot; answering YES to the prompt leads to the
            // found-asset view, which offers a transfer to this depot.
            Screen.Type("SearchEntry", "EX-3001\n");
            Screen.Answer("YES");
            Started.Showing("Asset Found:");
            Screen.Tap("Transfer to this Depot");
            Screen.Pick("LocationPicker", "Workshop");
            Started.Showing("Bench 1 | Bench 2");
            Screen.Pick("SubLocationPicker", "Bench 2");
            Screen.Tap("Transfer");
            Screen.Answer("Yes");

            var recheck = Started.Showing("Events to release").Split('\n').Where(l => l.Contains("[x]"));
            // Exactly one row is ticked, the one for the found asset, and only the text before its
            // due date is compared; MX-1001 in the queue is not part of this transfer.
            Assert.Equal("  - [x]  BCM000301  Thorough Examination (LOLER)", Assert.Single(recheck).Split("  Due")[0]);
            Screen.Tap("Transfer");

            // The single-asset transfer leaves the queue alone, so the screen still shows one
            // item, asset 1.
            Assert.Contains("Queue: 1 item(s)", Started.Showing("Item(s) Successfully processed!"));
            var moved = await State(31);
            Assert.Equal("North Depot", moved.DivisionName);
            Assert.Equal("Workshop / Bench 2", moved.LocationName);
            Assert.Equal(Asset(1), (await new ApiQueueService().GetAllAsync()).Single().Id);
        }

        [Fact]
        public async Task The_lookup_tab_lists_the_events_due_here_and_refresh_and_load_more_bring_in_new_ones()
        {
            Started.LogIn("engineer", "engineer1");
            var events = new ApiEventService();
            // Every active asset of the depot in Bay A: fifteen regimes due here, one full page.
            await events.MoveAssetsAsync(new MoveEventDto
            {
                AssetIds = new[] { 3, 4, 5, 6, 7, 8, 10, 12, 14 }.Select(Asset).ToList(),
                Motions = new[] { "12", "21", "22" }.Select(l => new MoveAssetDto { DivisionId = North, FromLocationId = G("10000000-0000-0000-0000-0000000000" + l), ToLocationId = BayA }).ToList(),
            });

            // The home view model is taken before the tab opens, so that its lookup list can be
            // watched while it loads.
            var home = Started.PageViewModel<AssetsViewModel>();
            // Set up before the tap so that it covers the whole first load of the lookup list.
            var offMain = Started.OffMainThread(home, home.LookupItemsList);
            Screen.Tap("Lookup");
            // The move above brings fifteen due regimes here, one full page, ending with BCM000108
            // PAT Test.
            Assert.Equal(15, Due(Started.Showing("BCM000108  PAT Test")).Length);
            Assert.Empty(offMain);

            // A transfer into Bay A made through the API, behind the app's back; tapping the list
            // then loads the event it brings.
            await events.TransferAssetsAsync(new TransferEventDto
            {
                AssetIds = new[] { Asset(21) },
                Motions = new[] { new TransferAssetDto { FromDivisionId = South, FromLocationId = Dock1, ToDivisionId = North, ToLocationId = BayA } },
            });
            Screen.Tap("lookupItemsList");

            var rows = Due(Started.Showing("BCM000201"));
            // The list grows to 16 rows; the new BCM000201 row sorts ahead of BCM000108, which
            // stays last.
            Assert.Equal(16, rows.Length);
            Assert.Equal("BCM000108 PAT Test", rows.Last());
        }

        [Fact]
        public void Changing_the_depot_from_the_header_changes_the_header_and_later_searches()
        {
            Started.LogIn("engineer", "engineer1");
            Screen.Tap("Depot: North Depot");
            Screen.Pick("depotPicker", "South Depot");
            // Picking a depot in the header popup sets the sub-location picker to that depot's
            // Dock 1.
            Started.Showing("Picker Sub-location: <Dock 1>");
            Screen.Pick("locationPicker", "Cold Store");
            Started.Showing("Picker Sub-location: <Rack 1>");
            // Tapping the background closes the popup and applies the choice to the header.
            Screen.Tap("background");

            var home = Started.Showing("Sub-location: Rack 1");
            Assert.DoesNotContain("--- popup", home);
            Assert.Contains("Depot: South Depot", home);
            Assert.Contains("Location: Cold Store", home);

            Screen.Type("SearchEntry", "SX-2001\n");
            // The found asset shows its own location, South Yard / Dock 1, not the Cold Store
            // chosen in the header.
            Assert.Contains("Location  South Yard / Dock 1", Started.Showing("== AssetStatePopup"));
            Screen.Tap("Cancel");

            // A depot with no locations yet: none is current any more.
            Screen.Tap("Depot: South Depot");
            Screen.Pick("depotPicker", "West Depot");
            Screen.Tap("background");
            Started.Showing("Depot: West Depot");
            Assert.Null(App.Session.CurrentLocation);
            Assert.Null(App.Session.CurrentSubLocation);
        }

        // Rules

        [Fact]
        public async Task A_move_of_assets_held_in_another_depot_is_refused_by_the_app_and_by_the_back_end()
        {
            Started.LogIn("engineer", "engineer1");
            // The queued asset sits in North Depot's Bay A, while the header is then switched to
            // South Depot, so the move below targets a different depot.
            Started.Queue("MX-1001", 1);
            Screen.Tap("Depot: North Depot");
            Screen.Pick("depotPicker", "South Depot");
            Started.Showing("Picker Sub-location: <Dock 1>");
            Screen.Tap("background");
            Screen.Tap("ViewQueueButton");
            Screen.Tap("transfer.jpg");
            Screen.Pick("LocationPicker", "South Yard");
            Started.Showing("Dock 1 | Dock 2");
            Screen.Pick("SubLocationPicker", "Dock 1");
            Screen.Tap("Move");
            Screen.Answer("Yes");

            // The app shows the refusal as a validation alert, and after OK the move popup is
            // still open.
            Assert.Contains("[Validation: Cannot move assets between depots.]", Started.Showing("Validation"));
            Screen.Answer("OK");
            Assert.Contains("--- popup AssetsMovePopupPage", Screen.Render());

            // The same move sent straight to the back end is refused with the same text; asset 1
            // stays in Main Yard / Bay A and the queue keeps its item.
            var refused = await new ApiEventService().MoveAssetsAsync(new MoveEventDto
            {
                AssetIds = new[] { Asset(1) },
                Motions = new[] { new MoveAssetDto { DivisionId = South, FromLocationId = BayA, ToLocationId = Dock1 } },
            });
            Assert.Equal("Cannot move assets between depots.", refused.Error);
            Assert.Equal("Main Yard / Bay A", (await State(1)).LocationName);
            Assert.Single(await new ApiQueueService().GetAllAsync());
        }

        [Fact]
        public async Task A_move_needs_a_location_and_with_nothing_to_recheck_goes_straight_through()
        {
            Started.LogIn("engineer", "engineer1");
            Started.Queue("MX-1005", 1);
            Screen.Tap("ViewQueueButton");
            Screen.Tap("transfer.jpg");
            Screen.Tap("Move");
            // Tapping Move with no location picked only shows this prompt.
            Assert.Contains("[More info: Please select the location to move to.]", Screen.Render());
            Screen.Answer("OK");

            Screen.Pick("LocationPicker", "Main Yard");
            Started.Showing("Bay A | Bay B");
            Screen.Pick("SubLocationPicker", "Bay B");
            Screen.Tap("Move");
            // MX-1005 has nothing to recheck, so after Yes there is no release step, and the
            // success text differs from the one shown after releasing ("Moved" versus
            // "processed").
            Screen.Answer("Yes");

            var home = Started.Showing("Item(s) Successfully Moved!");
            Assert.DoesNotContain("--- popup", home);
            Assert.Equal("Main Yard / Bay B", (await State(5)).LocationName);
            Assert.Empty(await new ApiQueueService().GetAllAsync());
        }

        [Fact]
        public void The_lookup_filters_keep_the_overdue_the_next_30_days_or_one_category()
        {
            // Signed in as "user", the lookup lists these five rows in this order from the seed
            // data; each filter below narrows the list.
            Started.LogIn("user", "user1");
            Screen.Tap("Lookup");
            const string loler = " Thorough Examination (LOLER)";
            Assert.Equal(new[] { "BCM000102" + loler, "BCM000101" + loler, "BCM000109 Service", "BCM000109" + loler, "BCM000111" + loler },
                Due(Started.Showing("BCM000111")));

            // Overdue keeps only BCM000102, and Next 30 days keeps only BCM000101; neither filter
            // includes any of the other rows.
            Screen.Pick("FilterType", "Overdue");
            Assert.Equal(new[] { "BCM000102" + loler }, Due(Screen.Render()));
            Screen.Pick("FilterType", "Next 30 days");
            Assert.Equal(new[] { "BCM000101" + loler }, Due(Screen.Render()));

            Screen.Pick("FilterType", "All");
            // Going back to All and choosing the Vehicles category keeps both events of BCM000109,
            // its Service and its LOLER examination.
            Screen.Tap("Select category");
            Screen.Pick("Select product group", "Vehicles");
            Screen.Tap("Select");
            Assert.Equal(new[] { "BCM000109 Service", "BCM000109" + loler }, Due(Started.Showing("Vehicles")));
        }
    }
}
