using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services
{
    /// <summary>
    /// Contract for event types: all of them, those for an optional asset, or one looked up by an
    /// optional id and category id.
    /// </summary>
    public interface IApiEventTypeService
    {
        Task<ServiceResult<IEnumerable<EventTypeDto>>> GetAllAsync();

        Task<ServiceResult<IEnumerable<EventTypeDto>>> GetAllForAssetAsync(Guid? assetId);

        Task<ServiceResult<EventTypeDto>> GetAsync(Guid? id, Guid? categoryId);
    }
}
