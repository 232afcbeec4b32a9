using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Dtos.Api.RequestsFilters;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services
{
    /// <summary>
    /// Contract for asset calls: a paged search by filters, fetching details or state by id,
    /// editing, adding (which returns an id and serial number), activating to an optional location,
    /// deactivating, and stopping the regime for an event type. Each call answers with a
    /// ServiceResult.
    /// </summary>
    public interface IApiAssetService
    {
        Task<ServiceResult<IEnumerable<AssetDto>>> SearchAssetsAsync(AssetFilters filters,
            int? page = null, int? pageSize = null);

        Task<ServiceResult<AssetDetailsDto>> GetAssetAsync(Guid id);

        Task<ServiceResult<AssetStateDto>> GetAssetStateAsync(Guid id);

        Task<ServiceResult> UpdateAssetAsync(AssetEditDto asset);

        Task<ServiceResult<IdSerialNumber>> AddAssetAsync(AssetAddDto asset);
        Task<ServiceResult> ActivateAssetAsync(Guid id, Guid? toLocationId);
        Task<ServiceResult> DeactivateAssetAsync(Guid id);
        Task<ServiceResult> StopRegimeAsync(Guid id, Guid eventTypeId);
    }
}
