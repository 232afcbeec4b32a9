/*
 * Reads the asset queue, adds to it, removes from it and clears it through the inherited request
 * helpers. The methods return the raw data rather than a ServiceResult, so a failure shows up as
 * null or zero.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiQueueService : BaseApiService, IApiQueueService
    {
        public async Task<IEnumerable<AssetQueueDto>> GetAllAsync()
        {
            var result = await SendGetRequestAsync<AssetQueueDto[]>(ApiEndpoints.GetAllQueue);
            // A failed request yields null rather than an empty list, so callers must check for
            // null.
            return result.IsSuccess ? result.Data : null;
        }

        public async Task<IEnumerable<Guid>> AddAssets(IEnumerable<Guid> assets)
        {
            // The first type argument is the response type and the second is the body type, so the
            // posted ids come back as a Guid array.
            var result = await SendPostRequestAsync<Guid[], IEnumerable<Guid>>(
                ApiEndpoints.AddQueueAssets,
                assets,
                true,
                CancellationToken.None,
                2);
            return result.IsSuccess ? result.Data : null;
        }

        public async Task<IEnumerable<Guid>> RemoveAssetsAsync(IEnumerable<Guid> assets)
        {
            var result = await SendPostRequestAsync<Guid[], IEnumerable<Guid>>(
                ApiEndpoints.RemoveQueueAssets,
                assets,
                true,
                CancellationToken.None,
                2);
            return result.IsSuccess ? result.Data : null;
        }

        public async Task<long> ClearAssetsAsync()
        {
            var result = await SendPostRequestAsync<long, object>(
                ApiEndpoints.ClearQueueAssets,
                null,
                true,
                CancellationToken.None,
                2);
            // A zero result covers both a failed request and a successful clear that reported a
            // count of zero.
            return result.IsSuccess ? result.Data : 0;
        }
    }
}
