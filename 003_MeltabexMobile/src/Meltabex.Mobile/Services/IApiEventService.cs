using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Dtos.Api.RequestsFilters;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services
{
    /// <summary>
    /// Contract for events: a paged search by filters, recording an event, moving or transferring
    /// assets, and asking for recheck-release data for a move or a transfer, optionally for given
    /// asset ids.
    /// </summary>
    public interface IApiEventService
    {
        Task<ServiceResult<IEnumerable<EventDto>>> SearchEventsAsync(EventFilters filters,
            int? page = null, int? pageSize = null);

        Task<ServiceResult> RecordAsync(EventDto eventDto);

        Task<ServiceResult> MoveAssetsAsync(MoveEventDto dto);

        Task<ServiceResult> TransferAssetsAsync(TransferEventDto dto);

        Task<ServiceResult<RecheckReleaseDto>> MoveRecheckReleaseAsync(Guid[] assetIds = null);

        Task<ServiceResult<RecheckReleaseDto>> TransferRecheckReleaseAsync(Guid[] assetIds = null);
    }
}
