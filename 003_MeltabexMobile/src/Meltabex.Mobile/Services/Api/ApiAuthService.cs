using System;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;
using Meltabex.Mobile.Resources;
using System.Net.Http.Headers;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiAuthService : BaseApiService, IApiAuthService
    {
        IApiAccountService apiAccountService;
        
        public ApiAuthService(IApiAccountService apiAccountService)
        {
            this.apiAccountService = apiAccountService;
        }

        /// <summary>
        ///  Signing in with the current user's login and password. (POST)
        /// </summary>
        /// <param name="login">Login/Email of current user</param>
        /// <param name="password">Current user password</param>
        public async Task<ServiceResult<SigninInfo>> SignInAsync(string login, string password)
        {
            var response = await SendPostRequestAsync<SigninInfo, LoginVM>(ApiEndpoints.Auth, new LoginVM { Username = login, Password = password }, false, countOfTry: 2).ConfigureAwait(false);

            return response switch
            {
                { IsSuccess: false } => ServiceResult<SigninInfo>.Fail(response.Error),
                _ => ServiceResult<SigninInfo>.Ok(response.Data),
            };
        }

        /// <summary>
        /// Reset password asynchronous. Sets a new password using the reset token.
        /// </summary>
        /// <param name="username">Login of the user</param>
        /// <param name="token">Password reset token</param>
        /// <param name="password">New password</param>
        public async Task<ServiceResult> ResetPasswordAsync(string username, string token, string password)
        {
            var response = await SendPostRequestAsync<PasswordResetDto>(ApiEndpoints.ResetPassword, new PasswordResetDto { Login = username, Token = token, NewPassword = password }, false).ConfigureAwait(false);
            return response switch
            {
                { IsSuccess: false } => ServiceResult.Fail(response.Error),
                _ => ServiceResult.Ok(),
            };
        }
    }
}
