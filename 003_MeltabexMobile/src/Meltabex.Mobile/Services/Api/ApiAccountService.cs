/*
 * Fetches the current account's information through the inherited GET helper and converts the
 * returned ApiResponse into a ServiceResult holding either the data or the error text.
 */
using System;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiAccountService : BaseApiService, IApiAccountService
    {
        public async Task<ServiceResult<AccountInfo>> GetCurrentAccountAsync()
        {
            var response = await SendGetRequestAsync<AccountInfo>(ApiEndpoints.GetCurrentAccount, true).ConfigureAwait(false);

            return response.IsSuccess ?
                ServiceResult<AccountInfo>.Ok(response.Data) :
                ServiceResult<AccountInfo>.Fail(response.Error);
        }
    }
}
