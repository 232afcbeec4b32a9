/*
 * Exercises the app's API service classes against the in-process back end and checks the result
 * objects they return. Each test signs in through JwtAuthService, which writes the token into the
 * shared App.Session, and then calls one or more Api*Service classes that send that token. Because
 * App.Session, MessagingCenter and the service setting are static, the "App" collection keeps
 * these tests from running in parallel with the other classes that use them.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Meltabex.Mobile.Common;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Dtos.Api.RequestsFilters;
using Meltabex.Mobile.Services;
using Meltabex.Mobile.Services.Api;
using Xamarin.Forms;
using Xunit;

namespace Meltabex.Mobile.Tests
{
    [Collection("App")]
    public class BaseApiServiceTests
    {
        /// <summary>
        /// xUnit builds a new instance for every fact, so every test starts on a freshly seeded
        /// back end, with Settings.ServiceUrl pointing at it.
        /// </summary>
        public BaseApiServiceTests() => Backend.Start();

        /// <summary>
        /// A new JwtAuthService per test, built on two separate ApiAccountService instances, one of
        /// them wrapped in the ApiAuthService; between facts it carries nothing except what it
        /// writes into App.Session.
        /// </summary>
        static JwtAuthService Auth() => new JwtAuthService(new ApiAuthService(new ApiAccountService()), new ApiAccountService());

        [Fact]
        public async Task Login_results_success_wrong_password_and_must_change_password()
        {
            var auth = Auth();

            // A wrong password must map to InvalidPassword, not to a generic failure.
            Assert.Equal(LoginResultType.InvalidPassword, (await auth.LoginAsync("engineer", "wrong")).Result);

            // The seeded "newbie" account must change its password, so its login gives a reset
            // token instead of a session.
            var reset = await auth.LoginAsync("newbie", "changeme");
            Assert.Equal(LoginResultType.UserMustChangePassword, reset.Result);
            Assert.False(string.IsNullOrEmpty(reset.ResetPasswordToken));

            var signin = await auth.LoginAsync("engineer", "engineer1");
            Assert.Equal(LoginResultType.Success, signin.Result);
            // A successful login stores the returned access token as the session's Jwt and loads
            // the signed-in account into the session.
            Assert.Equal(signin.AccessToken, App.Session.Jwt);
            Assert.Equal("Erin", App.Session.CurrentAccount.FirstName);
            Assert.True(auth.IsEngineer());
        }

        [Fact]
        public async Task A_400_gives_the_servers_message()
        {
            await Auth().LoginAsync("user", "user1");

            // An asset with only a tag number is refused with a 400 response, and Error must carry
            // the server's own text, not the status.
            var result = await new ApiAssetService().AddAssetAsync(new AssetAddDto { TagNumber = "NEW-1" });

            Assert.False(result.IsSuccess);
            Assert.Equal("Depot required.", result.Error);
        }

        [Fact]
        public async Task A_401_sends_SessionExpired_and_fails_the_call()
        {
            var expired = 0;
            var subscriber = new object();
            // The subscriber object is the key that the finally block unsubscribes with; left
            // subscribed, the handler would keep counting in later tests that share
            // MessagingCenter.
            MessagingCenter.Subscribe<BaseApiService>(subscriber, "SessionExpired", s => expired++);
            // The back end never issued this token, so the next authorized call comes back 401.
            App.Session = new Session { Jwt = "no-longer-valid" };
            try
            {
                var result = await new ApiDivisionService().GetAllAsync();

                Assert.False(result.IsSuccess);
                // One refused call must raise exactly one SessionExpired message.
                Assert.Equal(1, expired);
            }
            finally
            {
                MessagingCenter.Unsubscribe<BaseApiService>(subscriber, "SessionExpired");
            }
        }

        [Fact]
        public async Task Other_failures_give_the_reason_phrase()
        {
            await Auth().LoginAsync("user", "user1");

            // A fresh Guid matches no seeded asset, so the server answers 404, and with no server
            // message the reason phrase becomes the Error.
            var result = await new ApiAssetService().GetAssetAsync(Guid.NewGuid());

            Assert.False(result.IsSuccess);
            Assert.Equal("Not Found", result.Error);
        }

        [Fact]
        public async Task Several_asset_ids_go_to_the_recheck_release_and_location_look_ups()
        {
            await Auth().LoginAsync("engineer", "engineer1");
            // Two seeded asset ids; each of the three calls below must accept more than one id and
            // succeed.
            var ids = new[] { Guid.Parse("a0000000-0000-0000-0000-000000000001"), Guid.Parse("a0000000-0000-0000-0000-000000000002") };

            Assert.True((await new ApiEventService().MoveRecheckReleaseAsync(ids)).IsSuccess);
            Assert.True((await new ApiEventService().TransferRecheckReleaseAsync(ids)).IsSuccess);
            Assert.True((await new ApiLocationService().GetLocationsAsync(assetIds: ids)).IsSuccess);
        }

        /// <summary>
        /// Subclass that only exposes the protected CreateHttpClient, so the test can read the
        /// headers it sets.
        /// </summary>
        class Client : BaseApiService
        {
            public HttpClient Create(bool useAuthorization) => CreateHttpClient(useAuthorization);
        }

        [Fact]
        public async Task A_call_without_authorization_carries_no_bearer_from_an_earlier_call()
        {
            await Auth().LoginAsync("engineer", "engineer1");

            Assert.Equal(App.Session.Jwt, new Client().Create(true).DefaultRequestHeaders.Authorization.Parameter);
            // Made after an authorized client, this one must carry no Authorization header at all.
            Assert.Null(new Client().Create(false).DefaultRequestHeaders.Authorization);
        }

        [Fact]
        public async Task Search_query_carries_the_filters_inactive_flag_and_paging()
        {
            await Auth().LoginAsync("user", "user1");
            var assets = new ApiAssetService();
            // North is whichever division the service lists first, not a fixed id.
            var north = (await new ApiDivisionService().GetAllAsync()).Data.First().Id;

            // "MX-10%" matches tag numbers by pattern; 13 active matches give a full first page of
            // 10 and a second page of 3.
            var page1 = await assets.SearchAssetsAsync(new AssetFilters { DivisionId = north, TagNumber = "MX-10%", IncludeInactive = false }, 1, 10);
            var page2 = await assets.SearchAssetsAsync(new AssetFilters { DivisionId = north, TagNumber = "MX-10%", IncludeInactive = false }, 2, 10);
            // With inactive assets included and no paging arguments, 14 rows come back: the 13
            // active ones plus at least one inactive asset.
            var inactive = await assets.SearchAssetsAsync(new AssetFilters { DivisionId = north, TagNumber = "MX-10%", IncludeInactive = true });
            // EX-3001 belongs to another depot, so the division filter leaves nothing, while the
            // same search with no division finds it exactly once.
            var elsewhere = await assets.SearchAssetsAsync(new AssetFilters { DivisionId = north, TagNumber = "EX-3001", IncludeInactive = false });
            var anyDepot = await assets.SearchAssetsAsync(new AssetFilters { TagNumber = "EX-3001", IncludeInactive = false });

            Assert.Equal(10, page1.Data.Count());
            Assert.Equal(3, page2.Data.Count());
            Assert.Equal(14, inactive.Data.Count());
            Assert.Contains(inactive.Data, a => a.IsActive == false);
            Assert.Empty(elsewhere.Data);
            Assert.Single(anyDepot.Data);
        }
    }
}
