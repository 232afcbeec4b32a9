/*
 * Exercises adding and editing assets, the tiered category popup, recording events and stopping
 * regimes by tapping, typing and picking on the started app's rendered screen. Each test then
 * reads back what the back end's replacement holds through Backend.Call. Small helpers build the
 * shared paths: Queue searches barcodes and queues them in order, and EditQueued carries one
 * queued asset through the queue and its details to the edit page. Alert waits for a dialog and
 * dismisses it, and Due formats a date relative to today as regime captions show it. Every test
 * starts with a login and runs in the App collection, one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using Meltabex.Mobile.ViewModels;
using Xamarin.Forms.Internals;
using Xunit;

namespace Meltabex.Mobile.Tests
{
    // Adding and editing assets, the category tiers, recording events and stopping regimes (J11, J12, J13, J17, J18),
    // through the started app against the back end's replacement.
    [Collection("App")]
    public class AssetEditingJobsTests
    {
        /// <summary>
        /// Collects the serialNumber of every element of a JSON array, in array order, so a queue
        /// can be compared with an ordered list of BCM numbers.
        /// </summary>
        static string[] Serials(JsonElement assets) => assets.EnumerateArray().Select(a => a.GetProperty("serialNumber").GetString()).ToArray();

        // Searches each barcode and queues the asset from its state popup.
        static void Queue(params string[] barcodes)
        {
            // The barcodes are queued in the order given, each passed to Started.Queue with its
            // 1-based position in the list.
            for (var i = 0; i < barcodes.Length; i++)
                Started.Queue(barcodes[i], i + 1);
        }

        /// <summary>
        /// Queues the single barcode, opens the queue, taps the row's view icon to reach the
        /// details page and then taps Edit; each Showing call confirms a page is reached before the
        /// next tap.
        /// </summary>
        static void EditQueued(string barcode)
        {
            Queue(barcode);
            Screen.Tap("ViewQueueButton");
            Screen.Tap("view.png");
            Started.Showing("Asset details");
            Screen.Tap("Edit");
            Started.Showing("Edit asset");
        }

        /// <summary>
        /// Returns the screen as rendered while the dialog is open, before OK closes it, so callers
        /// can assert on the dialog's title and message.
        /// </summary>
        static string Alert(string text)
        {
            var screen = Started.Showing(text);
            Screen.Answer("OK");
            return screen;
        }

        /// <summary>
        /// Formats today plus the given days with the current culture's short date pattern "d", as
        /// regime buttons write their due dates; Due(13) is the date thirteen days from today.
        /// </summary>
        static string Due(int days) => DateTime.Today.AddDays(days).ToString("d");

        [Fact]
        public void An_engineer_adds_assets_with_Save_and_New_then_Save_and_the_back_end_holds_and_queues_them()
        {
            Started.LogIn("engineer", "engineer1");
            Screen.Tap("Add");
            Screen.Tap("Select category");
            Screen.Pick("Select product group", "Lifting Equipment");
            Screen.Tap("Select");
            Started.Showing("Safe working load (kg)");
            Screen.Type("Barcode", "NEW-2001");
            // An NFC read while the add page is open fills the RFID field rather than starting a
            // search: the back end later holds E2009999 as this asset's rfidNumber.
            Started.Nfc("E2009999");
            Screen.Type("Safe working load (kg)", "1500");
            Screen.Type("Description", "New chain sling");
            Screen.Pick("Select group", "Rigging Team");
            Screen.Pick("Select cost centre", "CC-200 Maintenance");
            // The trailing newline submits the tag entry, so "spare" becomes the asset's first
            // tag.
            Screen.Type("Add tag", "spare\n");
            var offMain = Started.OffMainThread(Started.PageViewModel<AssetAddViewModel>());

            // Save & New saves and keeps the page for the next asset. Afterwards Barcode and RFID
            // are empty while Description still reads "New chain sling", so the second asset
            // reuses the typed fields but not the identifiers.
            Screen.Tap("Save & New");
            // The back end gives the saved asset the next BCM number, BCM000302, which the success
            // alert shows.
            Assert.Contains("[Item successfully saved.: BCM Number: BCM000302]", Alert("BCM Number"));
            var screen = Started.Showing("RFID | Editor: \"\"");
            Assert.Contains("Barcode | Editor: \"\"", screen);
            Assert.Contains("Description | Editor: \"New chain sling\"", screen);
            Screen.Type("Barcode", "NEW-2002");
            // The second asset only gets a new barcode with no NFC read, so its rfidNumber is
            // checked null at the end.
            Screen.Tap("Save");
            Alert("BCM Number: BCM000303");

            // After Save the app returns to the assets page, which shows both new assets queued.
            Assert.Contains("== AssetsPage", Started.Showing("Queue: 2 item(s)"));
            Assert.Empty(offMain);
            var added = Backend.Call(HttpMethod.Get, "/api/assets?SerialNumber=BCM000302")[0];
            Assert.Equal("NEW-2001", added.GetProperty("tagNumber").GetString());
            Assert.Equal("E2009999", added.GetProperty("rfidNumber").GetString());
            Assert.Equal("New chain sling", added.GetProperty("description").GetString());
            Assert.Equal("Lifting Equipment", added.GetProperty("categoryName").GetString());
            Assert.Equal("Rigging Team", added.GetProperty("assigneeName").GetString());
            Assert.Equal("CC-200 Maintenance", added.GetProperty("costCentreName").GetString());
            // No location was picked on this page; the asset takes the session's current location,
            // which the validation test below clears to get "Location required".
            Assert.Equal("Main Yard / Bay A", added.GetProperty("locationName").GetString());
            Assert.Equal("spare", added.GetProperty("tags")[0].GetString());
            // A newly added asset holds swl's value as a plain number under value, whereas the
            // edited asset in the next test nests it one level deeper as value.value.
            Assert.Equal(1500, added.GetProperty("attributeValues").GetProperty("swl").GetProperty("value").GetInt32());
            Assert.Null(Backend.Call(HttpMethod.Get, "/api/assets?SerialNumber=BCM000303")[0].GetProperty("rfidNumber").GetString());
            // The queue holds both new assets in save order.
            Assert.Equal(new[] { "BCM000302", "BCM000303" }, Serials(Backend.Call(HttpMethod.Get, "/api/queue")));
        }

        [Fact]
        public void An_engineer_edits_an_asset_from_its_details_and_the_back_end_holds_the_change()
        {
            Started.LogIn("engineer", "engineer1");
            EditQueued("MX-1002");
            // The edit page opens filled with the stored values, here MX-1002's RFID and
            // description.
            var screen = Started.Showing("RFID | Editor: \"E2001702\"");
            Assert.Contains("Description | Editor: \"4-leg chain sling 2 m\"", screen);

            Screen.Type("Barcode", "MX-1002B");
            // A tag read on the edit page replaces the RFID field's value.
            Started.Nfc("E2000002");
            Screen.Type("Description", "Relabelled sling");
            // On this page the cost centre picker is found by its "Please select" text, not by
            // "Select cost centre" as on the add page.
            Screen.Pick("Please select", "CC-300 Hire Fleet");
            Screen.Type("Safe working load (kg)", "5400");
            Screen.Tap("Save");

            // Saving returns to the details page with a toast, and the details then show the new
            // barcode, RFID and description.
            screen = Started.Showing("Toast: Item successfully saved.");
            Assert.Contains("== AssetShowPage", screen);
            screen = Started.Showing("Description | Relabelled sling");
            Assert.Contains("Barcode | MX-1002B", screen);
            Assert.Contains("RFID | E2000002", screen);
            // Asset id ending 2 is the MX-1002 just edited.
            var held = Backend.Call(HttpMethod.Get, "/api/assets/a0000000-0000-0000-0000-000000000002");
            Assert.Equal("MX-1002B", held.GetProperty("tagNumber").GetString());
            Assert.Equal("E2000002", held.GetProperty("rfidNumber").GetString());
            Assert.Equal("Relabelled sling", held.GetProperty("description").GetString());
            Assert.Equal("CC-300 Hire Fleet", held.GetProperty("costCentreName").GetString());
            var values = held.GetProperty("attributeValues");
            Assert.Equal(5400, values.GetProperty("swl").GetProperty("value").GetProperty("value").GetInt32());
            // legacyId was not touched on the page but still holds L-5502, so the save keeps
            // attributes it did not change.
            Assert.Equal("L-5502", values.GetProperty("legacyId").GetProperty("value").GetProperty("value").GetString());
        }

        [Fact]
        public void The_category_popup_walks_down_four_tiers_and_Close_leaves_the_category_as_it_was()
        {
            Started.LogIn("engineer", "engineer1");
            Screen.Tap("Add");
            Screen.Tap("Select category");
            Screen.Pick("Select product group", "Lifting Equipment");
            // Each tier's picker opens with nothing picked (<>) and lists only the children of the
            // tier above; Lifting Equipment offers Slings and Hoists.
            Assert.Contains("Picker Select sub-group1: <> (Slings | Hoists)", Started.Showing("sub-group1"));
            Screen.Pick("Select sub-group1", "Slings");
            Assert.Contains("Picker Select sub-group2: <> (Chain Slings | Web Slings)", Started.Showing("sub-group2"));
            Screen.Pick("Select sub-group2", "Chain Slings");
            Assert.Contains("Picker Select sub-group3: <> (2-Leg | 4-Leg)", Started.Showing("sub-group3"));
            Screen.Pick("Select sub-group3", "4-Leg");

            // Close dismisses the popup without Select, so the four picks are discarded.
            Screen.Tap("Close");

            var screen = Started.Showing("== AssetAddPage");
            Assert.DoesNotContain("--- popup", screen);
            Assert.Contains("Category | Select category", screen);
            // The view model's CategoryId stays null as well as the label, so a later Save would
            // still lack a category.
            Assert.Null(Started.PageViewModel<AssetAddViewModel>().Asset.CategoryId);
        }

        [Fact]
        public void An_engineer_records_an_inspection_for_each_queued_asset_in_turn()
        {
            Started.LogIn("engineer", "engineer1");
            // MX-1001 is queued before MX-1005, and events are recorded for them in that order.
            Queue("MX-1001", "MX-1005");
            Screen.Tap("ViewQueueButton");
            // The ad hoc icon starts event recording on the queue, beginning with the first queued
            // asset, BCM000101.
            Screen.Tap("AdHocIcon.png");
            Started.Showing("BCM000101");
            // A regime button's caption is its name, "Due" and its due date; this asset's LOLER
            // examination is due 13 days from today.
            Screen.Tap("Thorough Examination (LOLER) Due " + Due(13));
            Started.Showing("Inspector name");
            Screen.Type("Inspector name", "Ivy Inspector");
            // A three-byte file stands in as the photo, and its path is given as the answer to the
            // photo prompt.
            var photo = Path.GetTempFileName();
            File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
            Screen.Tap("Take a photo");
            Screen.Answer(photo);
            Started.Showing("(image photo)");
            // The photo question holds the file's bytes as base64: bytes 1, 2, 3 encode to "AQID".
            Assert.Equal("AQID", Started.PageViewModel<EventViewModel>().Headers.SelectMany(h => h.Questions).Single(q => q.Name == "tagPhoto").GetValue());
            Screen.Pick("Status", "Pass");
            Screen.Type("Notes", "All good");
            Screen.Tap("Save");

            // Saving moves on to the next queued asset, BCM000105, and the recorded asset leaves
            // the back end's queue.
            Started.Showing("Toast: Event successfully saved.");
            var screen = Started.Showing("BCM000105");
            Assert.Contains("( ) PAT Test Due " + Due(65), screen);
            Assert.Equal(new[] { "BCM000105" }, Serials(Backend.Call(HttpMethod.Get, "/api/queue")));
            var recorded = Backend.Call(HttpMethod.Get, "/api/events?AssetId=a0000000-0000-0000-0000-000000000001")[0];
            Assert.Equal("Thorough Examination (LOLER)", recorded.GetProperty("eventTypeName").GetString());
            Assert.Equal("Pass", recorded.GetProperty("statusName").GetString());
            Assert.Equal("All good", recorded.GetProperty("notes").GetString());
            // The recorded event is due six months after today, not the 13 days the button showed
            // before the save.
            Assert.Equal(DateTime.Today.AddMonths(6), recorded.GetProperty("dueOn").GetDateTime().Date);

            Screen.Tap("Service");
            Started.Showing("Hour meter reading");
            Screen.Type("Hour meter reading", "1200");
            Screen.Pick("Status", "Caution");
            Screen.Tap("Save");

            // Recording the second and last queued asset ends on the queue page with no assets,
            // and the back end's queue is empty.
            Assert.Contains("Assets: 0", Started.Showing("== QueuePage"));
            Assert.Empty(Backend.Call(HttpMethod.Get, "/api/queue").EnumerateArray());
            Assert.Equal("Service", Backend.Call(HttpMethod.Get, "/api/events?AssetId=a0000000-0000-0000-0000-000000000005")[0].GetProperty("eventTypeName").GetString());
        }

        [Fact]
        public void An_engineer_stops_a_regime_and_the_back_end_no_longer_lists_it_for_the_asset()
        {
            Started.LogIn("engineer", "engineer1");
            Queue("MX-1005");
            Screen.Tap("ViewQueueButton");
            Screen.Tap("AdHocIcon.png");
            // Picking the regime by its button offers Stop selected regime.
            Screen.Tap("PAT Test Due " + Due(65));
            Started.Showing("Stop selected regime");

            Screen.Tap("Stop selected regime");

            var screen = Started.Showing("Toast: Regime successfully stopped.");
            // After stopping, both the regime button and the stop button are gone, and the asset's
            // state in the back end lists no regimes.
            Assert.DoesNotContain("PAT Test Due", screen);
            Assert.DoesNotContain("Stop selected regime", screen);
            Assert.Empty(Backend.Call(HttpMethod.Get, "/api/assets/a0000000-0000-0000-0000-000000000005/state").GetProperty("states").EnumerateArray());
        }

        // Rules the jobs rest on.

        [Fact]
        public void Adding_names_each_missing_depot_category_and_location_then_each_required_attribute_left_empty()
        {
            Started.LogIn("engineer", "engineer1");
            // Clearing the session's division and locations leaves the add page without a depot
            // and a location, since nothing on this page sets them.
            App.Session.CurrentDivision = null;
            App.Session.CurrentLocation = App.Session.CurrentSubLocation = null;
            Screen.Tap("Add");
            Screen.Tap("Save");
            // With nothing filled, the message lists depot, category and location, one per line in
            // that order.
            Assert.Contains("[Validation: Depot required.\nCategory required.\nLocation required.]", Alert("Validation"));

            Screen.Tap("Select category");
            Screen.Pick("Select product group", "Lifting Equipment");
            Screen.Tap("Select");
            Started.Showing("Safe working load (kg)");
            Screen.Tap("Save");
            // Once a category is picked, its required attribute joins the list after the fixed
            // fields.
            Assert.Contains("[Validation: Depot required.\nLocation required.\nSafe working load (kg) required.]", Alert("Validation"));
            Screen.Type("Safe working load (kg)", "800");
            Screen.Tap("Save & New");
            // Save & New runs the same checks as Save; with the weight filled, only depot and
            // location remain.
            Assert.Contains("[Validation: Depot required.\nLocation required.]", Alert("Validation"));
        }

        [Fact]
        public void Editing_keeps_a_stored_choice_and_saves_a_newly_picked_one()
        {
            // Reads asset 5's stored voltage, nested under value.value like every attribute of an
            // edited asset.
            static string Voltage() => Backend.Call(HttpMethod.Get, "/api/assets/a0000000-0000-0000-0000-000000000005")
                .GetProperty("attributeValues").GetProperty("voltage").GetProperty("value").GetProperty("value").GetString();
            Started.LogIn("engineer", "engineer1");
            EditQueued("MX-1005");
            // The picker opens on the stored 110V among the three choices.
            Started.Showing("Voltage | Picker: <110V> (110V | 230V | 400V)");
            // Saving without touching the picker must keep 110V stored.
            Screen.Tap("Save");
            Started.Showing("== AssetShowPage");
            Assert.Equal("110V", Voltage());

            Screen.Tap("Edit");
            Screen.Pick("Voltage", "400V");
            Screen.Tap("Save");
            Started.Showing("== AssetShowPage");
            Assert.Equal("400V", Voltage());
        }

        [Fact]
        public void Editing_names_a_required_attribute_left_empty_and_a_missing_category()
        {
            Started.LogIn("engineer", "engineer1");
            EditQueued("MX-1001");
            // Typing an empty string clears the required weight.
            Screen.Type("Safe working load (kg)", "");
            Screen.Tap("Save");
            Assert.Contains("[Validation: Safe working load (kg) required.]", Alert("Validation"));

            // Tapping the category path opens the category popup, where Unselect clears the
            // category.
            Screen.Tap("Lifting Equipment/Slings/Chain Slings/2-Leg");
            Screen.Tap("Unselect");
            Started.Showing("Category | Select category");
            Screen.Tap("Save");
            Assert.Contains("[Validation: Category required.]", Alert("Validation"));
            // The back end still holds the original category id, so the rejected saves left it
            // unchanged.
            Assert.Equal("ca000000-0000-0000-0000-000000001111", Backend.Call(HttpMethod.Get, "/api/assets/a0000000-0000-0000-0000-000000000001").GetProperty("categoryId").GetString());
        }

        [Fact]
        public void Picking_a_tier_drops_the_deeper_tiers_and_lists_its_children_unpicked()
        {
            Started.LogIn("engineer", "engineer1");
            EditQueued("MX-1001");
            Screen.Tap("Lifting Equipment/Slings/Chain Slings/2-Leg");
            // The popup opens on the stored category, with each tier picked and its siblings
            // listed.
            var screen = Started.Showing("Picker Select sub-group3: <2-Leg> (2-Leg | 4-Leg)");
            Assert.Contains("Picker Select product group: <Lifting Equipment>", screen);
            Assert.Contains("Picker Select sub-group2: <Chain Slings> (Chain Slings | Web Slings)", screen);

            // Changing sub-group1 to Hoists leaves sub-group2 unpicked with Chain Hoists as its
            // only choice and removes sub-group3.
            Screen.Pick("Select sub-group1", "Hoists");
            screen = Started.Showing("Picker Select sub-group2: <> (Chain Hoists)");
            Assert.DoesNotContain("sub-group3", screen);

            // Changing the top tier likewise leaves only an unpicked sub-group1 listing
            // Electrical's children.
            Screen.Pick("Select product group", "Electrical");
            screen = Started.Showing("Picker Select sub-group1: <> (Power Tools | Test Equipment)");
            Assert.DoesNotContain("sub-group2", screen);

            Screen.Tap("Close");
            // Close discards the changed tiers, and the edit page keeps the original category
            // path.
            Assert.Contains("Category | Lifting Equipment/Slings/Chain Slings/2-Leg", Started.Showing("== AssetEditPage"));
        }

        [Fact]
        public void An_event_needs_a_type_its_required_questions_and_a_status_which_a_new_type_clears()
        {
            Started.LogIn("engineer", "engineer1");
            Queue("MX-1005");
            Screen.Tap("ViewQueueButton");
            Screen.Tap("AdHocIcon.png");
            var events = Started.PageViewModel<EventViewModel>();
            // Before any type is chosen, Save is disabled and Error asks for an event type.
            Assert.Contains("Toolbar: [Save] (disabled)", Started.Showing("PAT Test Due"));
            Assert.Equal("Select event type", events.Error);

            Screen.Tap("PAT Test Due " + Due(65));
            Started.Showing("Insulation resistance (MOhm)");
            // A status alone is not enough while the required insulation resistance question is
            // empty.
            Screen.Pick("Status", "Pass");
            Assert.Contains("Toolbar: [Save] (disabled)", Screen.Render());
            Assert.Equal("Please fill all required questions", events.Error);

            Screen.Type("Insulation resistance (MOhm)", "200");
            // With the answer filled, Fail is as acceptable as Pass, and Save becomes enabled.
            Screen.Pick("Status", "Fail");
            Assert.Contains("Toolbar: [Save]\n", Screen.Render());
            Assert.True(events.IsValid);

            // Switching to Service clears the chosen status and brings new required questions, so
            // both messages are given, status first, joined by a newline.
            Screen.Tap("Service");
            var screen = Started.Showing("Hour meter reading");
            Assert.Contains("Toolbar: [Save] (disabled)", screen);
            Assert.Contains("Picker: <> (Pass | Caution | Fail | Out of service)", screen);
            Assert.Equal("Status required.\nPlease fill all required questions", events.Error);

            // A daily regime with no interval set: due when done.
            Screen.Tap("Pre-use check");
            Screen.Pick("Status", "Pass");
            Started.Showing("Toolbar: [Save]\n");
            Assert.Equal(events.NewEvent.DoneOn, events.NewEvent.DueOn);

            // A type that can't be loaded leaves no event of the type picked before.
            Settings.ServiceUrl = "http://127.0.0.1:9";
            Screen.Tap("Repair");
            // Restoring the URL straight after the tap lets later steps and tests reach the back
            // end's replacement again.
            Settings.ServiceUrl = Backend.Url;
            Assert.Null(events.NewEvent);
        }
    }
}
