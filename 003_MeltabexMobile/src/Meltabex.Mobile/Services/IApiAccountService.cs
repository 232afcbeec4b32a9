/*
 * Contract for fetching the current account's details, wrapped in a ServiceResult.
 */
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services
{
    public interface IApiAccountService
    {
        /// <summary>
        /// Get current account info
        /// </summary>
        Task<ServiceResult<AccountInfo>> GetCurrentAccountAsync();
    }
}
