/*
 * Drives the started app's Android-facing paths. An NFC read handed in while the search type is
 * RFID must open the state popup of the asset with that RFID. Logging in and out must show up as
 * calls recorded in JniPeerMembers.Journal.
 */
using System.Linq;
using Java.Interop;
using Xamarin.Forms.Internals;
using Xunit;

namespace Meltabex.Mobile.Tests
{
    // The Android head as the program joins it: the NFC radio's intents and Intercom's client.
    [Collection("App")]
    public class AndroidHeadTests
    {
        [Fact]
        public void An_NFC_tag_handed_to_the_activity_looks_up_the_asset_with_that_RFID()
        {
            Started.LogIn("engineer", "engineer1");
            Screen.Pick("SearchType", "RFID");

            Started.Nfc("E2001701");

            var screen = Started.Showing("--- popup AssetStatePopup");
            Assert.Contains("MX-1001", screen);
        }

        [Fact]
        public void Intercom_gets_the_signed_in_user_and_loses_them_on_logout()
        {
            Started.App();
            // Clearing the journal after start-up and before login keeps only the login's calls,
            // so each Single below must find exactly one matching call.
            JniPeerMembers.ClearJournal();

            Started.LogIn("engineer", "engineer1");
            Started.Showing("User: Erin Engineer");
            var calls = JniPeerMembers.Journal;
            Assert.Equal("engineer", calls.Single(c => c.Member.StartsWith("withUserId.")).Args[0]);
            Assert.Contains(calls, c => c.Member.StartsWith("registerIdentifiedUser."));
            Assert.Equal("Erin Engineer", calls.Single(c => c.Member.StartsWith("withName.")).Args[0]);
            Assert.DoesNotContain(calls, c => c.Member.StartsWith("logout."));

            Screen.Tap("Logout");

            // "logout.()V" is the JNI name and signature of a void method without arguments, so
            // this match is exact, unlike the StartsWith checks above.
            Assert.Contains(JniPeerMembers.Journal, c => c.Member == "logout.()V");
        }
    }
}
