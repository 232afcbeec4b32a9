/*
 * Reads event types from the API: the full list, the list for an optional asset, or a single type
 * by id with an optional category. Optional ids become query parameters only when they are
 * present, and each response is folded into a ServiceResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiEventTypeService : BaseApiService, IApiEventTypeService
    {
        public async Task<ServiceResult<IEnumerable<EventTypeDto>>> GetAllAsync()
        {
            var response = await SendGetRequestAsync<EventTypeDto[]>(ApiEndpoints.GetAllEventTypes)
                .ConfigureAwait(false);
            return response.IsSuccess
                ? ServiceResult<IEnumerable<EventTypeDto>>.Ok(response.Data)
                : ServiceResult<IEnumerable<EventTypeDto>>.Fail(response.Error);
        }

        public async Task<ServiceResult<IEnumerable<EventTypeDto>>> GetAllForAssetAsync(Guid? assetId)
        {
            var queryParameters = new Dictionary<string, string>();

            // A null assetId leaves the dictionary empty, so the search runs with no asset filter.
            // The key is the parameter name "assetId", taken from nameof.
            if (assetId.HasValue)
                queryParameters.Add(nameof(assetId), assetId.ToString());

            string query = GetQueryParameters(queryParameters);
            var response = await SendGetRequestAsync<EventTypeDto[]>(ApiEndpoints.SearchEventTypes(query))
                .ConfigureAwait(false);

            return response.IsSuccess
                ? ServiceResult<IEnumerable<EventTypeDto>>.Ok(response.Data)
                : ServiceResult<IEnumerable<EventTypeDto>>.Fail(response.Error);
        }

        public async Task<ServiceResult<EventTypeDto>> GetAsync(Guid? id, Guid? categoryId)
        {
            // A missing id fails at once with a fixed message and sends no request, because the
            // endpoint needs id.Value for its path.
            if (!id.HasValue)
                return ServiceResult<EventTypeDto>.Fail("id is empty");

            var queryParameters = new Dictionary<string, string>();

            // categoryId goes into the query while id goes into the endpoint builder. For example,
            // id X with category C calls GetEventType(X, query holding categoryId=C).
            if (categoryId.HasValue)
                queryParameters.Add(nameof(categoryId), categoryId.ToString());

            string query = GetQueryParameters(queryParameters);
            var response = await SendGetRequestAsync<EventTypeDto>(ApiEndpoints.GetEventType(id.Value, query))
                .ConfigureAwait(false);

            return response.IsSuccess
                ? ServiceResult<EventTypeDto>.Ok(response.Data)
                : ServiceResult<EventTypeDto>.Fail(response.Error);
        }
    }
}
