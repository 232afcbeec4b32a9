/*
 * Drives sign-in, password reset, service settings, app settings, the about page and session
 * expiry through the app's screens. Beyond what the screen shows, it checks the back end's own
 * login answer and the files the log export writes. SignIn bypasses the app to ask the back end
 * for its login result code. Log and Exported locate the error log and its exported copy under
 * XDG_DATA_HOME, and Until polls the screen. Several tests restart Backend in the middle, so the
 * token or reset token the app holds no longer matches the freshly seeded back end.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using Meltabex.Mobile.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace Meltabex.Mobile.Tests
{
    // J1 log in, J2 reset an expired password, J3 service settings, J21 app settings, J22 about, J24 session expired
    // (J23 log out: NavigationTests.Logging_out_leaves_only_the_login_page and AndroidHeadTests' Intercom test),
    // then the rules they rest on.
    [Collection("App")]
    public class SignInAndSettingsJobsTests
    {
        // What the back end answers to a sign-in: 1 success, 2 unknown user, 3 wrong password, 11 must change password.
        static int SignIn(string user, string password)
        {
            // A plain client with no authorization; the credentials go out as camelCase JSON
            // properties.
            using var http = new HttpClient();
            var response = http.PostAsJsonAsync(Backend.Url + "/auth/login", new { username = user, password }).Result;
            return response.Content.ReadFromJsonAsync<JsonElement>().Result.GetProperty("result").GetInt32();
        }

        /// <summary>
        /// Both paths are built once from XDG_DATA_HOME; if that variable is unset, Path.Combine
        /// throws and the class can't be initialized.
        /// </summary>
        static readonly string Log = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "log.txt");
        static readonly string Exported = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "Download", "log.txt");

        static void Until(Func<bool> condition)
        {
            // Checks up to 100 times, 100 ms apart, letting the UI thread go idle in between,
            // about ten seconds in all; a last assert then fails with the rendered screen as its
            // message.
            for (var i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(100);
                UiThread.WaitIdle();
            }

            Assert.True(condition(), Screen.Render());
        }

        [Fact]
        public void J1_Logging_in_with_the_button_shows_home_with_the_account_and_its_default_depot_location_and_sub_location()
        {
            Started.App();
            Screen.Type("Username", "engineer");
            Screen.Type("Password", "engineer1");
            Screen.Tap("Log in");

            // Depot, location and sub-location come from the account's defaults, with no picking.
            var home = Started.Showing("User: Erin Engineer");
            Assert.Contains("== AssetsPage", home);
            Assert.Contains("Depot: North Depot", home);
            Assert.Contains("Location: Main Yard", home);
            Assert.Contains("Sub-location: Bay A", home);
        }

        [Fact]
        public void J2_An_account_that_must_change_its_password_resets_it_and_logs_in_with_the_new_one()
        {
            Started.LogIn("newbie", "changeme");
            Started.Showing("== ResetPasswordPage");
            Screen.Type("New password", "fresh2");
            // A mismatched confirmation comes first to trigger the validation; the matching one
            // then goes through.
            Screen.Type("Confirm new password", "fresh3");
            Screen.Tap("Reset");
            Started.Showing("Validation: Password and its confirmation do not match.");
            Screen.Answer("OK");
            Screen.Type("Confirm new password", "fresh2");
            Screen.Tap("Reset");
            Started.Showing("Password reset: You may log in now with your new password.");
            Screen.Answer("ok");

            var login = Started.Showing("== LoginPage");
            Assert.Contains("Entry usernameEntry: \"newbie\"", login);
            // After the reset the login page keeps the user name and clears the password.
            Assert.Contains("Entry passwordEntry: \"\"", login);
            // The old password now counts as a wrong password, code 3.
            Assert.Equal(3, SignIn("newbie", "changeme"));
            // The trailing newline submits the form, as the Log in button would.
            Screen.Type("Password", "fresh2\n");
            Started.Showing("User: Nick Newbie");
        }

        [Fact]
        public void J3_Service_settings_reset_the_URL_export_the_log_and_set_the_URL_that_the_next_login_uses()
        {
            Started.App();
            Screen.Tap("Settings");
            Assert.Contains($"Entry: \"{Backend.Url}\"", Started.Showing("== ServiceSettingsPage"));
            // Reset stores the default address at once: the reopened page still shows it, and
            // login only works again after Set with Backend.Url.
            Screen.Tap("Reset");
            Assert.Contains("Entry: \"https://app.example\"", Screen.Render());

            // A line is appended so that the log has content; the export must copy the whole file.
            File.AppendAllText(Log, "an error the app logged\n");
            Screen.Tap("Export");
            Started.Showing("Error log exported to " + Exported);
            Assert.Equal(File.ReadAllText(Log), File.ReadAllText(Exported));

            Screen.Tap("Close");
            Screen.Tap("Settings");
            Assert.Contains("Entry: \"https://app.example\"", Started.Showing("== ServiceSettingsPage"));
            Screen.Type("URL", Backend.Url);
            Screen.Tap("Set");
            Started.Showing("== LoginPage");
            Screen.Type("Username", "user");
            Screen.Type("Password", "user1\n");
            Started.Showing("User: Uma User");
        }

        [Fact]
        public void J21_The_chosen_scan_provider_lasts_and_the_handheld_scanner_then_looks_assets_up()
        {
            Started.LogIn("engineer", "engineer1");
            Started.Showing("User: Erin Engineer");
            Screen.Tap("Settings");
            var settings = Started.Showing("Scan provider: NFC");
            Assert.Contains("Version: 1.0.0", settings);
            // The settings page shows the app version and the server currently in use.
            Assert.Contains("Server: " + Backend.Url, settings);

            // The Barcode choice is still selected when the page is reopened, and a scan then
            // opens the asset state popup.
            Screen.Tap("BARCODE");
            Started.Showing("Scan provider: Barcode");
            Screen.Tap("Close");
            Screen.Tap("Settings");
            Started.Showing("Scan provider: Barcode");
            Screen.Tap("Close");

            Started.Scan("MX-1001");
            Assert.Contains("MX-1001", Started.Showing("--- popup AssetStatePopup"));
        }

        [Fact]
        public void J22_About_from_the_menu_opens_each_social_link_in_the_website_view()
        {
            Started.LogIn("user", "user1");
            Started.Showing("User: Uma User");
            Screen.Tap("About");
            Started.Showing("== AboutPage: About Meltabex");

            foreach (var (image, url) in new[] { ("twitter", "https://m.twitter.com/meltabex"), ("facebook", "https://facebook.com/meltabex"), ("instagram", "https://instagram.com/meltabex") })
            {
                // Each social image opens its link in the website view, and Back returns to About
                // before the next image.
                Screen.Tap(image);
                Assert.Contains($"(web {url})", Started.Showing("== WebsiteView"));
                Screen.Back();
                Started.Showing("== AboutPage");
            }
        }

        [Fact]
        public void J24_A_search_with_a_token_the_server_no_longer_knows_says_Session_expired_and_returns_to_login()
        {
            Started.LogIn("user", "user1");
            Started.Showing("User: Uma User");
            // The restarted back end doesn't know the token the app holds, so the next search is
            // refused.
            Backend.Start();

            Screen.Type("SearchEntry", "MX-1001\n");
            Started.Showing("Session expired: Please sign in again");
            Screen.Answer("OK");

            Assert.Contains("[Log in]", Started.Showing("== LoginPage"));
        }

        // Login results as the screen shows them.

        [Fact]
        public void Wrong_password_and_unknown_user_both_say_Login_or_password_incorrect_and_stay_on_login()
        {
            Started.App();
            // An unknown user and a wrong password get the same alert; afterwards the login page
            // stays, with nothing disabled.
            foreach (var (user, password) in new[] { ("engineer", "wrong"), ("nobody", "engineer1") })
            {
                Screen.Type("Username", user);
                Screen.Type("Password", password + "\n");
                Started.Showing("Authentication: Login or password incorrect.");
                Screen.Answer("ok");

                Assert.IsType<LoginPage>(Screen.CurrentPage);
                Assert.DoesNotContain("(disabled)", Screen.Render());
            }
        }

        // Password reset.

        [Fact]
        public void Reset_with_both_passwords_empty_says_Empty_password_not_acceptable()
        {
            Started.LogIn("newbie", "changeme");
            Started.Showing("== ResetPasswordPage");

            // Both password fields are still empty.
            Screen.Tap("Reset");

            Started.Showing("Validation: Empty password not acceptable.");
            Screen.Answer("OK");
            Assert.IsType<ResetPasswordPage>(Screen.CurrentPage);
        }

        [Fact]
        public void Reset_with_a_token_the_server_refuses_says_Reset_password_failed_and_changes_nothing()
        {
            Started.LogIn("newbie", "changeme");
            Started.Showing("== ResetPasswordPage");
            // The restarted back end refuses the reset token, so the reset fails and the old
            // password still asks for a change, code 11.
            Backend.Start();

            Screen.Type("New password", "fresh2");
            Screen.Type("Confirm new password", "fresh2");
            Screen.Tap("Reset");

            Started.Showing("Authentication: Reset password failed.");
            Screen.Answer("ok");
            Assert.IsType<ResetPasswordPage>(Screen.CurrentPage);
            Assert.Equal(11, SignIn("newbie", "changeme"));
        }

        // Service settings.

        [Fact]
        public void An_invalid_URL_is_refused_and_not_stored()
        {
            Started.App();
            Screen.Tap("Settings");
            // An address with no scheme is refused, and the reopened page still shows Backend.Url.
            Screen.Type("URL", "meltabex.example");

            Screen.Tap("Set");

            Started.Showing("Invalid URL. Please verify and try again.");
            Screen.Answer("OK");
            Assert.IsType<ServiceSettingsPage>(Screen.CurrentPage);
            Screen.Tap("Close");
            Screen.Tap("Settings");
            Assert.Contains($"Entry: \"{Backend.Url}\"", Started.Showing("== ServiceSettingsPage"));
        }

        [Fact]
        public void Exporting_before_anything_was_logged_gives_an_empty_log()
        {
            Started.App();
            // With the log deleted, the export writes an empty file rather than failing.
            File.Delete(Log);
            Screen.Tap("Settings");

            Screen.Tap("Export");

            Started.Showing("Error log exported to " + Exported);
            Assert.Equal(string.Empty, File.ReadAllText(Exported));
        }

        // Session expiry.

        [Fact]
        public void Several_refused_calls_of_one_page_show_one_Session_expired_alert_and_leave_only_the_login_page()
        {
            Started.LogIn("engineer", "engineer1");
            Started.Showing("User: Erin Engineer");
            // After the restart, every call the Add page makes is refused.
            Backend.Start();

            Screen.Tap("Add");
            Started.Showing("Session expired: Please sign in again");
            // Waits for loading to end, so that every refused call has come back before the
            // prompts are counted.
            Until(() => !Prompts.Loading);

            // However many calls were refused, only one alert is open.
            Assert.Single(Prompts.Open);
            Screen.Answer("OK");
            Started.Showing("== LoginPage");
            Assert.Empty(Prompts.Open);
            Assert.Empty(Application.Current.MainPage.Navigation.ModalStack);
        }
    }
}
