/*
 * Reads assignees from the API, either one by id or the full list. Each method calls the inherited
 * GET helper and maps the ApiResponse into a ServiceResult, so callers only deal with success,
 * data and an error message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiAssigneeService : BaseApiService, IApiAssigneeService
    {
        public async Task<ServiceResult<AssigneeDto>> GetAssigneeAsync(Guid id)
        {
            var response = await SendGetRequestAsync<AssigneeDto>(ApiEndpoints.GetAssigneeById(id)).ConfigureAwait(false);

            return response.IsSuccess ?
                ServiceResult<AssigneeDto>.Ok(response.Data) :
                ServiceResult<AssigneeDto>.Fail(response.Error);
        }

        public async Task<ServiceResult<IEnumerable<AssigneeDto>>> GetAllAsync()
        {
            // The response is read as an array, which is handed on unchanged as the IEnumerable
            // result.
            var response = await SendGetRequestAsync<AssigneeDto[]>(ApiEndpoints.GetAllAssignees).ConfigureAwait(false);

            // On failure Data keeps its default value, so callers must check IsSuccess before
            // using it.
            return response.IsSuccess ?
                ServiceResult<IEnumerable<AssigneeDto>>.Ok(response.Data) :
                ServiceResult<IEnumerable<AssigneeDto>>.Fail(response.Error);
        }
    }
}
