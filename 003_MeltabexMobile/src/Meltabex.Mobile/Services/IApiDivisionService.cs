using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services
{
    /// <summary>
    /// Contract for divisions: listing all of them, getting one by id, or removing one by id, each
    /// returning a ServiceResult.
    /// </summary>
    public interface IApiDivisionService
    {
        Task<ServiceResult<IEnumerable<DivisionDto>>> GetAllAsync();

        Task<ServiceResult<DivisionDto>> GetAsync(Guid id);
        Task<ServiceResult> RemoveAsync(Guid id);
    }
}
