using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;

namespace Meltabex.Mobile.Services
{
    /// <summary>
    /// Unlike the other API services here, these results are not wrapped in ServiceResult.
    /// </summary>
    public interface IApiQueueService
    {
        Task<IEnumerable<AssetQueueDto>> GetAllAsync();

        // Returns list of not existing assets
        Task<IEnumerable<Guid>> AddAssets(IEnumerable<Guid> assets);

        // Returns list of not existing assets
        Task<IEnumerable<Guid>> RemoveAssetsAsync(IEnumerable<Guid> assets);

        // Returns removed count
        Task<long> ClearAssetsAsync();
    }
}
