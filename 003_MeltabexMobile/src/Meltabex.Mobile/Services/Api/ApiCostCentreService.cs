/*
 * Fetches every cost centre from the API and wraps the outcome in a ServiceResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiCostCentreService : BaseApiService, IApiCostCentreService
    {
        public async Task<ServiceResult<IEnumerable<CostCentreDto>>> GetAllAsync()
        {
            var response = await SendGetRequestAsync<CostCentreDto[]>(ApiEndpoints.GetAllCostCentres).ConfigureAwait(false);

            // Only a response with IsSuccess false becomes a failure; every other response is
            // treated as success and passes its Data through.
            return response switch
            {
                { IsSuccess: false } => ServiceResult<IEnumerable<CostCentreDto>>.Fail(response.Error),
                _ => ServiceResult<IEnumerable<CostCentreDto>>.Ok(response.Data),
            };
        }
    }
}
