using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services
{
    /// <summary>
    /// Contract for listing every cost centre at once, wrapped in a ServiceResult.
    /// </summary>
    public interface IApiCostCentreService
    {
        Task<ServiceResult<IEnumerable<CostCentreDto>>> GetAllAsync();
    }
}
