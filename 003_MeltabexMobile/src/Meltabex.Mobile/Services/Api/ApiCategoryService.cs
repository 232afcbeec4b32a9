/*
 * Reads categories from the API, either one by id or a list filtered by parent. The search builds
 * a parameter dictionary, turns it into a query string with the inherited GetQueryParameters and
 * maps the ApiResponse into a ServiceResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiCategoryService : BaseApiService, IApiCategoryService
    {
        public async Task<ServiceResult<CategoryDto>> GetAsync(Guid id)
        {
            var response = await SendGetRequestAsync<CategoryDto>(ApiEndpoints.GetCategoryById(id)).ConfigureAwait(false);

            return response.IsSuccess ?
                ServiceResult<CategoryDto>.Ok(response.Data) :
                ServiceResult<CategoryDto>.Fail(response.Error);
        }

        public async Task<ServiceResult<IEnumerable<CategoryDto>>> SearchCategoryAsync(
            Guid? parentId = null
            )
        {
            // The dictionary stays empty when parentId is null.
            var parameters = new Dictionary<string, string>();

            if (parentId != null)
            {
                // nameof yields the key "parentId", so renaming the parameter also renames the
                // query key sent to the server.
                parameters.Add(nameof(parentId), parentId.ToString());
            }

            // Unlike the attribute lookup, this is called even with an empty dictionary, and its
            // result is passed to the endpoint builder.
            var queryParameters = GetQueryParameters(parameters);

            var response = await SendGetRequestAsync<CategoryDto[]>(ApiEndpoints.GetAllCategories(queryParameters)).ConfigureAwait(false);

            return response.IsSuccess ?
                ServiceResult<IEnumerable<CategoryDto>>.Ok(response.Data) :
                ServiceResult<IEnumerable<CategoryDto>>.Fail(response.Error);
        }
    }
}
