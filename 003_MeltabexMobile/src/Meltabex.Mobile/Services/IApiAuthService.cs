/*
 * Contract for signing in with a username and password, and for resetting a password with a token.
 */
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services
{
    public interface IApiAuthService
    {
        /// <summary>
        /// Login
        /// </summary>
        Task<ServiceResult<SigninInfo>> SignInAsync(string username, string password);

        Task<ServiceResult> ResetPasswordAsync(string username, string token, string password);
    }
}
