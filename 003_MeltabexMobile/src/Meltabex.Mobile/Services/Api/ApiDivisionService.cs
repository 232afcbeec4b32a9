/*
 * Fetches all divisions, fetches one division by id or deletes one by id. The responses from the
 * inherited request helpers become ServiceResults that carry the data on success or the error text
 * on failure.
 */
namespace Meltabex.Mobile.Services.Api
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Dtos.Api;
    using Base;


    public class ApiDivisionService : BaseApiService, IApiDivisionService
    {
        public async Task<ServiceResult<IEnumerable<DivisionDto>>> GetAllAsync()
        {
            // The array read from the response body is passed back unchanged as the enumerable
            // result.
            var response = await SendGetRequestAsync<DivisionDto[]>(ApiEndpoints.GetAllDivisions)
                .ConfigureAwait(false);
            return response.IsSuccess
                ? ServiceResult<IEnumerable<DivisionDto>>.Ok(response.Data)
                : ServiceResult<IEnumerable<DivisionDto>>.Fail(response.Error);
        }

        public async Task<ServiceResult<DivisionDto>> GetAsync(Guid id)
        {
            var response = await SendGetRequestAsync<DivisionDto>(ApiEndpoints.GetOrRemoveDivisionById(id))
                .ConfigureAwait(false);
            return response.IsSuccess
                ? ServiceResult<DivisionDto>.Ok(response.Data)
                : ServiceResult<DivisionDto>.Fail(response.Error);
        }

        public async Task<ServiceResult> RemoveAsync(Guid id)
        {
            // This uses the same endpoint builder as GetAsync, so only the DELETE verb separates
            // removal from lookup.
            var response = await SendDeleteRequestAsync(ApiEndpoints.GetOrRemoveDivisionById(id))
                .ConfigureAwait(false);
            return response.IsSuccess ? ServiceResult.Ok() : ServiceResult.Fail(response.Error);
        }
    }
}
