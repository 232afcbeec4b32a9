using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services
{
    /// <summary>
    /// Contract for locations: one by id, or a list within an optional division, narrowed by
    /// parent, asset ids and a nullable queue flag.
    /// </summary>
    public interface IApiLocationService
    {
        Task<ServiceResult<LocationDto>> GetLocationAsync(Guid id);

        Task<ServiceResult<IEnumerable<LocationDto>>> GetLocationsAsync(
            Guid? divisionId,
            Guid? parentId = null,
            Guid[] assetIds = null,
            Boolean? useQueue = null);
    }
}
