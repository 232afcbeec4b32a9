/*
 * Fetches every event status from the API and wraps the array, or the failure's error, in a
 * ServiceResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiEventStatusService : BaseApiService, IApiEventStatusService
    {
        public async Task<ServiceResult<IEnumerable<EventStatusDto>>> GetAllAsync()
        {
            // The array is returned as the enumerable without any further shaping.
            var response = await SendGetRequestAsync<EventStatusDto[]>(ApiEndpoints.GetAllEventStatuses)
                .ConfigureAwait(false);
            return response.IsSuccess
                ? ServiceResult<IEnumerable<EventStatusDto>>.Ok(response.Data)
                : ServiceResult<IEnumerable<EventStatusDto>>.Fail(response.Error);
        }
    }
}
