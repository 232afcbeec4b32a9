/*
 * Sign-in, password reset and logout, built on the API auth and account services, with App.Session
 * as shared state. On a successful login, a session that holds the new token is stored before the
 * current account is fetched and added. Logout swaps in an empty session and logs the user out of
 * Intercom. IsEngineer reads roles from whatever session is current.
 */
using System.Linq;
using System.Threading.Tasks;
using Meltabex.Mobile.Common;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Utilities;
using Xamarin.Forms;

namespace Meltabex.Mobile.Services
{
    public class JwtAuthService
    {
        public const string EngineerRole = "ROLE_ENGINEER";

        private readonly IApiAuthService apiAuthService;
        private readonly IApiAccountService apiAccountService;

        public JwtAuthService(IApiAuthService apiAuthService, IApiAccountService apiAccountService)
        {
            this.apiAuthService = apiAuthService;
            this.apiAccountService = apiAccountService;
        }

        /// <summary>
        /// Signs in and, on success, starts a new session with the token and the current account.
        /// </summary>
        public async Task<SigninInfo> LoginAsync(string username, string password)
        {
            // A failed API call becomes an ApplicationException that carries the server's error
            // text.
            var signin = await apiAuthService.SignInAsync(username, password).ConfigureAwait(false);
            if (!signin.IsSuccess)
            {
                throw new ApplicationException(signin.Error);
            }

            // Any other result type returns normally and leaves the session alone, so callers must
            // check Result.
            if (signin.Data.Result == LoginResultType.Success)
            {
                App.Session = new Session { Jwt = signin.Data.AccessToken };
                var account = await apiAccountService.GetCurrentAccountAsync().ConfigureAwait(false);
                if (!account.IsSuccess)
                {
                    // In that case App.Session already holds the new token, but CurrentAccount
                    // stays unset.
                    throw new ApplicationException(account.Error);
                }

                App.Session.CurrentAccount = account.Data;
            }

            return signin.Data;
        }

        public async Task<bool> ResetPasswordAsync(string username, string token, string password)
        {
            var result = await apiAuthService.ResetPasswordAsync(username, token, password).ConfigureAwait(false);
            // Gives only the success flag; the error text is dropped.
            return result.IsSuccess;
        }

        public Task Logout()
        {
            // An empty session rather than null, so later reads find no account and IsEngineer
            // returns false.
            App.Session = new Session();
            // If no platform registered an Intercom service, the ?. skips the call.
            DependencyService.Get<IIntercomService>()?.UnregisterUser();
            return Task.CompletedTask;
        }

        public bool IsEngineer()
        {
            // The == true comparison turns a missing session, account or role list into false.
            return App.Session?.CurrentAccount?.Roles?.Contains(EngineerRole) == true;
        }
    }
}
