/*
 * Exercises finding assets through the started app: each search type, hardware and camera scans,
 * the other-depots fallback, the state and info popups, making assets inactive and active,
 * documents, and the queue, including failing calls. Setup and checks go through the back end's
 * replacement, where Backend.Call adds assets or queue entries and reads the queue and assets
 * back. Helpers submit searches by typing a trailing newline, log in on an app already started for
 * back-end setup, and count result rows by their rendered prefix.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using Meltabex.Mobile.ViewModels;
using Xamarin.Forms.Internals;
using Xunit;
using ZXing.Net.Mobile.Forms;

namespace Meltabex.Mobile.Tests
{
    // Finding assets (search, scans, other depots), their state popup, details, documents, active state and the queue (J4-J10, J14).
    [Collection("App")]
    public class AssetLookupJobsTests
    {
        /// <summary>
        /// The depot and location that AddAsset gives new assets, so they turn up in this depot's
        /// searches.
        /// </summary>
        const string North = "d0000000-0000-0000-0000-000000000001", BayA = "10000000-0000-0000-0000-000000000011";

        /// <summary>
        /// Builds seeded asset n's id by padding n to twelve digits; Asset(11) ends in
        /// 000000000011.
        /// </summary>
        static string Asset(int n) => $"a0000000-0000-0000-0000-{n:D12}";

        /// <summary>
        /// The back end's queue as barcodes, in queue order.
        /// </summary>
        static string[] Queued() => Backend.Call(HttpMethod.Get, "/api/queue").EnumerateArray().Select(a => a.GetProperty("tagNumber").GetString()).ToArray();

        /// <summary>
        /// Creates an asset directly in the back end, without the app, so a later search finds rows
        /// the app has not yet seen.
        /// </summary>
        static void AddAsset(string barcode) => Backend.Call(HttpMethod.Post, "/api/assets",
            new { TagNumber = barcode, DivisionId = North, LocationId = BayA, CategoryId = "ca000000-0000-0000-0000-000000000031" });

        /// <summary>
        /// Counts rendered result rows, each starting with two spaces, a dash and a BCM number.
        /// </summary>
        static int Rows(string screen) => screen.Split('\n').Count(l => l.StartsWith("  - BCM"));

        /// <summary>
        /// For tests that call Started.App and set up back-end data first; the newline after the
        /// password submits the login, and the search page's header confirms it.
        /// </summary>
        static void LogInAs(string user, string password)
        {
            Screen.Type("Username", user);
            Screen.Type("Password", password + "\n");
            Started.Showing("Search result:");
        }

        static void Search(string text) => Screen.Type("SearchEntry", text + "\n");

        // J4
        [Fact]
        public void Searching_a_barcode_pattern_with_inactive_assets_lists_the_depots_matches()
        {
            Started.LogIn("engineer", "engineer1");
            Screen.Tap("Include inactive assets");

            // % is a wildcard here: with inactive assets included, MX-10% finds 14 assets in this
            // depot, and EX-3001 from another depot is not listed.
            Search("MX-10%");

            var screen = Started.Showing("Search result: 14 item(s)");
            // A row shows BCM number, barcode, legacy id, the Q button, category path and
            // location.
            Assert.Contains("  - BCM000101 | MX-1001 | L-5501 | [Q] | Lifting Equipment/Slings/Chain Slings/2-Leg | Main Yard / Bay A", screen);
            Assert.Contains("  - BCM000116 | MX-1016 | L-5516 |", screen);
            Assert.DoesNotContain("EX-3001", screen);
            // With many hits, no popup or dialog opens.
            Assert.DoesNotContain("--- ", screen);
        }

        // J5 (the NFC radio: AndroidHeadTests)
        [Fact]
        public void The_hardware_scanner_and_the_camera_look_up_the_scanned_barcode()
        {
            Started.LogIn("engineer", "engineer1");
            Screen.Tap("Settings");
            // Choosing BARCODE in settings switches the scan provider, and a scan while the
            // settings page is open opens no popup.
            Screen.Tap("BARCODE");
            Started.Scan("MX-1003");
            Assert.DoesNotContain("--- popup", Started.Showing("Scan provider: Barcode"));
            Screen.Tap("Close");

            // With the barcode provider chosen, an NFC read opens nothing, while a barcode scan
            // opens the state popup.
            Started.Nfc("E2001702");
            Assert.DoesNotContain("--- ", Screen.Render());
            Started.Scan("MX-1003");
            Assert.Contains("Barcode | MX-1003", Started.Showing("--- popup AssetStatePopup"));
            Screen.Tap("Cancel");

            Screen.Tap("Scan");
            Started.Showing("== ZXingBarcodePage");
            // The camera page is given MX-1004 as its read, and the lookup then shows MX-1004's
            // state popup over the assets page.
            Assert.True(ZXingScannerPage.ShowText("MX-1004"));

            var screen = Started.Showing("--- popup AssetStatePopup");
            Assert.StartsWith("== AssetsPage", screen);
            Assert.Contains("Barcode | MX-1004", screen);
        }

        // J6 (the transfer: NavigationTests)
        [Fact]
        public void An_asset_only_in_another_depot_can_be_viewed_and_only_an_engineer_may_transfer_it()
        {
            // Logged in as user, not engineer, so the transfer must not be offered.
            Started.LogIn("user", "user1");
            Search("EX-3001");
            Started.Showing("[Asset not found: Would you like to check other depots?] <YES> <NO>");
            // A miss in this depot offers to look in the others, and YES finds EX-3001 in East
            // Depot.
            Screen.Answer("YES");

            var found = Started.Showing("Asset Found:");
            Assert.Contains("[View Asset Details]", found);
            Assert.DoesNotContain("Transfer to this Depot", found);
            Screen.Tap("View Asset Details");

            var screen = Started.Showing("--- popup AssetInfoPopup");
            // Viewing the details replaces the found popup with the info popup rather than
            // stacking on it.
            Assert.DoesNotContain("AssetFoundPopupPage", screen);
            Assert.Contains("BCM | BCM000301", screen);
            Assert.Contains("Depot  East Depot", screen);
        }

        // J7
        [Fact]
        public void One_hit_opens_its_state_popup_whose_Q_queues_the_asset()
        {
            Started.LogIn("engineer", "engineer1");
            Search("MX-1004");

            var popup = Started.Showing("--- popup AssetStatePopup");
            Assert.Contains("Description | Chain hoist 1 t", popup);
            // MX-1004's risk level is rendered as the cancel image.
            Assert.Contains("Risk level | (image cancel.png)", popup);
            Assert.Contains("Location  Main Yard / Bay B", popup);
            // The regimes are listed with the latest due first; here Service is due after the
            // LOLER examination.
            Assert.True(popup.IndexOf("  - Service |") < popup.IndexOf("  - Thorough Examination (LOLER) |"), "latest due first");
            // Q queues the asset and closes the popup, and the home page's queue count becomes 1.
            Screen.Tap("Q");

            var screen = Started.Showing("Queue: 1 item(s)");
            Assert.DoesNotContain("--- popup", screen);
            Assert.Equal(new[] { "MX-1004" }, Queued());
        }

        // J8 (the page from the queue: J14)
        [Fact]
        public void Tapping_a_search_row_shows_the_assets_details_and_history()
        {
            Started.LogIn("engineer", "engineer1");
            Search("MX-100%");
            // Nine hits open no popup, so a row is tapped to see the details.
            Started.Showing("Search result: 9 item(s)");

            Screen.Tap("BCM000101");

            var screen = Started.Showing("--- popup AssetInfoPopup");
            Assert.Contains("Group | Rigging Team", screen);
            Assert.Contains("Manufacturer Serial 1 | CS-88231", screen);
            Assert.Contains("Cost centre | CC-100 Operations", screen);
            Assert.Contains("This asset is active  [Make inactive]", screen);
            Assert.Contains("Tags | Tags: [lifting] [yard]", screen);
            Assert.Contains("Minor wear on master link | Pass", screen);
        }

        // J9
        [Fact]
        public void Making_assets_inactive_and_active_asks_first_and_the_back_end_keeps_it()
        {
            Started.LogIn("engineer", "engineer1");
            Screen.Tap("Include inactive assets");
            Screen.Pick("SearchType", "BCM No");
            // With BCM No, _ matches a single character: BCM00011_ finds six assets here with
            // inactive ones included.
            Search("BCM00011_");
            Started.Showing("Search result: 6 item(s)");

            Screen.Tap("BCM000111");
            Screen.Tap("Make inactive");
            Started.Showing("[Confirmation: Do you really want to make this asset inactive?] <Yes> <No>");
            Screen.Answer("Yes");
            // Confirming closes the popup and shows a toast, and the back end then holds the asset
            // as inactive.
            Assert.DoesNotContain("--- popup", Started.Showing("notice: Toast: Asset successfully made inactive."));
            Assert.False(Backend.Call(HttpMethod.Get, "/api/assets/" + Asset(11)).GetProperty("isActive").GetBoolean());

            // BCM000117 is already inactive, so its popup offers Make active.
            Screen.Tap("BCM000117");
            Started.Showing("This asset is inactive  [Make active]");
            Screen.Tap("Make active");
            Started.Showing("Do you really want to make this asset active?");
            Screen.Answer("Yes");
            Started.Showing("notice: Toast: Asset successfully made active.");
            var asset = Backend.Call(HttpMethod.Get, "/api/assets/" + Asset(17));
            Assert.True(asset.GetProperty("isActive").GetBoolean());
            // Reactivating keeps the asset's location, Main Yard / Bay A.
            Assert.Equal("Main Yard / Bay A", asset.GetProperty("locationName").GetString());
        }

        // J10
        [Fact]
        public void The_documents_of_an_asset_and_its_category_download_and_open()
        {
            Started.App();
            // Queueing asset 1 in the back end before login makes the home page show one queued
            // item right after logging in.
            Backend.Call(HttpMethod.Post, "/api/queue/add", new[] { Asset(1) });
            LogInAs("engineer", "engineer1");
            Started.Showing("Queue: 1 item(s)");
            Screen.Tap("ViewQueueButton");
            Screen.Tap("view.png");
            Started.Showing("== AssetShowPage");

            Screen.Tap("Docs");

            // The documents page lists entries as Download or Link, and the category's LOLER
            // guidance appears with the asset's own documents.
            var screen = Started.Showing("HSE LOLER page");
            Assert.Contains("  - Certificate of conformity  [Download]", screen);
            Assert.Contains("  - Manufacturer datasheet  [Link]", screen);
            Assert.Contains("  - LOLER guidance  [Download]", screen);
            Screen.Tap("Certificate of conformity > Download");
            // Takes the path after the notice prefix on the line that reports the opened file.
            var opened = Started.Showing("notice: Opened file: ").Split('\n').Single(l => l.StartsWith("notice: Opened file: "))["notice: Opened file: ".Length..].Trim();
            Assert.Equal("MX-1001-certificate.txt", Path.GetFileName(opened));
            // The downloaded file must match the copy under files beside the test binaries.
            Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "files", "MX-1001-certificate.txt")), File.ReadAllText(opened));
            Screen.Tap("HSE LOLER page > Link");
            Started.Showing("notice: Opened in browser: https://www.hse.gov.uk/work-equipment-machinery/loler.htm");
        }

        // J14
        [Fact]
        public void Queued_rows_are_viewed_refreshed_opened_removed_and_cleared()
        {
            Started.LogIn("engineer", "engineer1");
            Search("MX-100%");
            Started.Showing("Search result: 9 item(s)");
            var assets = Started.PageViewModel<AssetsViewModel>();
            var offMain = Started.OffMainThread(assets, assets.SearchItemsList);
            Screen.Tap("BCM000101 > Q");
            Screen.Tap("BCM000103 > Q");
            var home = Started.Showing("Queue: 2 item(s)");
            Assert.Empty(offMain);
            // Queued rows leave the search result: 9 hits less 2 queued leaves 7, and MX-1003's
            // row is gone.
            Assert.Contains("Search result: 7 item(s)", home);
            Assert.DoesNotContain("  - BCM000103 | MX-1003 | L-5503 | [Q]", home);
            Assert.Equal(new[] { "MX-1001", "MX-1003" }, Queued());

            Screen.Tap("ViewQueueButton");
            Started.Showing("Assets: 2");
            // Asset 9 is queued in the back end without the app; tapping the list refreshes it to
            // three rows.
            Backend.Call(HttpMethod.Post, "/api/queue/add", new[] { Asset(9) });
            Screen.Tap("itemsList");
            Assert.Contains("  - BCM000109 | MX-1009 |", Started.Showing("Assets: 3"));

            Screen.Tap("BCM000103 > view.png");
            Assert.Contains("Barcode | MX-1003", Started.Showing("== AssetShowPage"));
            // Back from the details returns to the queue page, whose view model is then watched
            // for removals.
            Screen.Back();
            Started.Showing("== QueuePage");

            var queue = Started.PageViewModel<QueueViewModel>();
            offMain = Started.OffMainThread(queue, queue.ItemsList);
            Screen.Tap("BCM000101");
            Screen.Tap("Remove");
            Assert.DoesNotContain("MX-1001", Started.Showing("Assets: 2"));
            Assert.Empty(offMain);
            // Removing an asset also clears the queue's selection.
            Assert.Null(queue.SelectedItem);
            Assert.Equal(new[] { "MX-1003", "MX-1009" }, Queued());

            Screen.Tap("Clear");
            Assert.Contains("(no items)", Started.Showing("Assets: 0"));
            Assert.Empty(Queued());
        }

        [Fact]
        public void A_queue_call_that_fails_is_reported_and_leaves_the_pages_usable()
        {
            Started.LogIn("engineer", "engineer1");
            Search("MX-1001");
            Started.Showing("--- popup AssetStatePopup");
            Screen.Tap("Q");
            Started.Showing("Queue: 1 item(s)");
            Search("MX-1002");
            Started.Showing("--- popup AssetStatePopup");
            var home = Started.PageViewModel<AssetsViewModel>();
            // Points the app where calls are expected to fail; the finally restores the back end's
            // URL even if an assertion throws, since later tests share Settings.
            Settings.ServiceUrl = "http://127.0.0.1:9";
            try
            {
                Screen.Tap("Q");
                // Queueing from the popup raises two alerts, the queueing failure and then a
                // general error, answered in turn.
                Started.Showing("Queueing item failed!");
                Started.Showing("Sorry something has gone wrong!");
                Screen.Answer("OK");
                Screen.Answer("OK");
                Screen.Tap("BCM000102 > Q");
                Started.Showing("Queueing item failed!");
                Screen.Answer("OK");
                // The failed queue call must not leave the home page busy.
                Assert.False(home.IsBusy);

                Screen.Tap("ViewQueueButton");
                Started.Showing("Sorry something has gone wrong!");
                Screen.Answer("OK");
                var queue = Started.PageViewModel<QueueViewModel>();
                Screen.Tap("itemsList");
                Started.Showing("Sorry something has gone wrong!");
                Screen.Answer("OK");
                Assert.False(queue.IsBusy);
                Assert.False(queue.IsRefreshing);
                // Going back reloads the home page, which fails again and reports once more.
                Screen.Back();
                Started.Showing("Sorry something has gone wrong!");
                Screen.Answer("OK");
            }
            finally
            {
                Settings.ServiceUrl = Backend.Url;
            }
        }

        // Search rules: each type searches its own field here and in the other depots; 0 / 1 / many hits.
        [Fact]
        public void Each_search_type_looks_in_its_own_field_here_and_in_other_depots()
        {
            Started.LogIn("engineer", "engineer1");

            Screen.Pick("SearchType", "BCM No");
            Search("BCM00010_");
            // BCM00010_ finds nine assets, among them BCM000109.
            Assert.Contains("  - BCM000109 | MX-1009", Started.Showing("Search result: 9 item(s)"));

            Screen.Pick("SearchType", "Legacy ID");
            Search("L-5503");
            // A legacy id with a single hit opens the state popup directly.
            Assert.Contains("Barcode | MX-1003", Started.Showing("--- popup AssetStatePopup"));
            Screen.Tap("Cancel");

            Screen.Pick("SearchType", "RFID");
            // This RFID belongs only to an asset in another depot, so the fallback is what finds
            // it.
            Search("E2001731");
            Started.Showing("Would you like to check other depots?");
            Screen.Answer("YES");
            Started.Showing("Asset Found:");
            Screen.Tap("View Asset Details");
            Assert.Contains("RFID | E2001731", Started.Showing("--- popup AssetInfoPopup"));
        }

        [Fact]
        public void An_inactive_asset_is_found_only_when_included_and_a_miss_everywhere_is_said()
        {
            Started.LogIn("engineer", "engineer1");
            // OLD-0001 is inactive (BCM000117, as the end shows), so without the checkbox it is
            // missed here and in the other depots.
            Search("OLD-0001");
            Started.Showing("Would you like to check other depots?");
            Screen.Answer("YES");
            Started.Showing("[Asset Search: No asset found] <OK>");
            Screen.Answer("OK");
            // After the No asset found alert, the result count reads 0.
            Assert.Contains("Search result: 0 item(s)", Screen.Render());

            Screen.Tap("Include inactive assets");
            Search("OLD-0001");

            Assert.Contains("BCM | BCM000117", Started.Showing("--- popup AssetStatePopup"));
        }

        [Fact]
        public void Scrolling_to_the_last_row_appends_the_next_page_and_pulling_searches_again()
        {
            Started.App();
            // Three extra matches raise MX-10%'s hits to 16; they are numbered in creation order,
            // so MX-1093 gets BCM000304.
            foreach (var barcode in new[] { "MX-1091", "MX-1092", "MX-1093" }) AddAsset(barcode);
            LogInAs("engineer", "engineer1");

            Search("MX-10%");

            var screen = Started.Showing("Search result: 16 item(s)");
            Assert.Contains("  - BCM000101 | MX-1001", screen);
            // The last added asset must be rendered too, which needs the page after the first to
            // have been appended.
            Assert.Contains("  - BCM000304 | MX-1093", screen);
            AddAsset("MX-1094");
            // Tapping the list refreshes the search, picking up MX-1094, which was added after the
            // first search.
            Screen.Tap("searchItemsList");
            screen = Started.Showing("Search result: 17 item(s)");
            // Rows counts rendered rows, so all 17 must be on screen, not only in the count.
            Assert.Equal(17, Rows(screen));
            Assert.Contains("  - BCM000305 | MX-1094", screen);
        }
    }
}
