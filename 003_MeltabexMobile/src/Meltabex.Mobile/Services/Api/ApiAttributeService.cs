/*
 * Loads attributes from the API, optionally filtered by category. A non-null id becomes a query
 * string through the inherited GetQueryParameters, and the ApiResponse is then mapped into a
 * ServiceResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiAttributeService : BaseApiService, IApiAttributeService
    {
        public async Task<ServiceResult<IEnumerable<AttributeDto>>> GetByCategoryIdAsync(Guid? categoryId)
        {
            // With no category the endpoint builder gets an empty query, so the request is not
            // filtered.
            string query = string.Empty;
            if (categoryId != null)
            {
                // The key "categoryId" is the query parameter name, and the value is the Guid's
                // default string form.
                var parameters = new Dictionary<string, string>()
                {
                    { "categoryId", categoryId.ToString() }
                };
                query = GetQueryParameters(parameters);
            }
            var response = await SendGetRequestAsync<AttributeDto[]>(ApiEndpoints.GetAllAttributes(query)).ConfigureAwait(false);

            return response.IsSuccess ?
                ServiceResult<IEnumerable<AttributeDto>>.Ok(response.Data) :
                ServiceResult<IEnumerable<AttributeDto>>.Fail(response.Error);
        }
    }
}
