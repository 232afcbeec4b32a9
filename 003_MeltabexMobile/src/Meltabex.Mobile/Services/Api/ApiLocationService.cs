/*
 * Loads one location by id, or searches locations by optional division, parent, asset ids and
 * queue flag. The search query is built from whichever arguments are set, and each response is
 * wrapped in a ServiceResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiLocationService : BaseApiService, IApiLocationService
    {
        public async Task<ServiceResult<LocationDto>> GetLocationAsync(Guid id)
        {
            var response = await SendGetRequestAsync<LocationDto>(ApiEndpoints.GetLocationById(id))
                .ConfigureAwait(false);
            return response.IsSuccess
                ? ServiceResult<LocationDto>.Ok(response.Data)
                : ServiceResult<LocationDto>.Fail(response.Error);
        }

        public async Task<ServiceResult<IEnumerable<LocationDto>>> GetLocationsAsync(
            Guid? divisionId = null,
            Guid? parentId = null,
            Guid[] assetIds = null,
            bool? useQueue = null)
        {
            // When every argument is null the dictionary stays empty and the search is sent
            // without filters.
            var queryParameters = new Dictionary<string, string>();
            if (divisionId.HasValue)
            {
                queryParameters.Add("divisionId", divisionId.ToString());
            }

            if (parentId.HasValue)
            {
                queryParameters.Add("parentId", parentId.ToString());
            }

            // Several ids are packed into one value with the key repeated inside the separator, so
            // ids A and B give "A&assetIds=B". A null or empty array adds no key.
            if (assetIds != null && assetIds.Length > 0)
            {
                queryParameters.Add("assetIds", string.Join("&assetIds=", assetIds));
            }

            // A nullable bool prints as "True" or "False", so useQueue = true is sent with a
            // capital T.
            if (useQueue.HasValue)
            {
                queryParameters.Add("useQueue", useQueue.ToString());
            }

            string query = GetQueryParameters(queryParameters);
            var response = await SendGetRequestAsync<LocationDto[]>(ApiEndpoints.SearchLocations(query))
                .ConfigureAwait(false);
            return response.IsSuccess
                ? ServiceResult<IEnumerable<LocationDto>>.Ok(response.Data)
                : ServiceResult<IEnumerable<LocationDto>>.Fail(response.Error);
        }
    }
}
