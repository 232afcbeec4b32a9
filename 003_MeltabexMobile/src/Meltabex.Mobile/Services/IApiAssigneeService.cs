using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Meltabex.Mobile.Services
{
    /// <summary>
    /// Contract for reading assignees, one by id or all at once, each wrapped in a ServiceResult.
    /// </summary>
    public interface IApiAssigneeService
    {
        Task<ServiceResult<AssigneeDto>> GetAssigneeAsync(Guid id);

        Task<ServiceResult<IEnumerable<AssigneeDto>>> GetAllAsync();
    }
}
