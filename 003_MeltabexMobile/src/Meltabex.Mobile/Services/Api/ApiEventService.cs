/*
 * Turns event filters and asset id lists into query strings for event searches and for move or
 * transfer recheck-release lookups, and posts event, move and transfer DTOs. Each query method
 * fills a dictionary of parameters and hands it to the inherited GetQueryParameters. It then sends
 * the request through the base helpers and folds the response's success flag into a ServiceResult
 * that holds either the data or the error. None of the methods keeps state between calls, so they
 * can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Dtos.Api.RequestsFilters;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services.Api
{
    /// <summary>
    /// Service for searching, recording, moving and transferring events
    /// </summary>
    public class ApiEventService : BaseApiService, IApiEventService
    {
        /// <summary>
        /// Only filters that have a value become parameters, so an all-empty filter sends no filter
        /// keys. The keys come from nameof, so renaming an EventFilters property also renames the
        /// query key that the server receives.
        /// </summary>
        public async Task<ServiceResult<IEnumerable<EventDto>>> SearchEventsAsync(EventFilters filters, int? page = null, int? pageSize = null)
        {
            var queryParameters = new Dictionary<string, string>();
            if (filters.AssetId.HasValue)
            {
                queryParameters.Add(nameof(filters.AssetId), filters.AssetId.ToString());
            }

            if (filters.AssetDivisionId.HasValue)
            {
                queryParameters.Add(nameof(filters.AssetDivisionId), filters.AssetDivisionId.ToString());
            }

            if (filters.AssetLocationId.HasValue)
            {
                queryParameters.Add(nameof(filters.AssetLocationId), filters.AssetLocationId.ToString());
            }
            
            if (filters.DivisionId.HasValue)
            {
                queryParameters.Add(nameof(filters.DivisionId), filters.DivisionId.ToString());
            }

            if (filters.LocationId.HasValue)
            {
                queryParameters.Add(nameof(filters.LocationId), filters.LocationId.ToString());
            }

            if (filters.CategoryId.HasValue)
            {
                queryParameters.Add(nameof(filters.CategoryId), filters.CategoryId.ToString());
            }

            // A nullable bool prints in .NET casing, so IsOverdue = true is sent as "True", not
            // "true".
            if (filters.IsOverdue.HasValue)
            {
                queryParameters.Add(nameof(filters.IsOverdue), filters.IsOverdue.ToString());
            }

            if (filters.DueOn.HasValue)
            {
                queryParameters.Add(nameof(filters.DueOn), filters.DueOn.ToString());
            }
            if (filters.DueTo.HasValue)
            {
                queryParameters.Add(nameof(filters.DueTo), filters.DueTo.ToString());
            }

            if (filters.Recurrence.HasValue)
            {
                // Unlike the other filters, Recurrence calls .Value before ToString. The text is
                // the same, because a nullable with a value prints its underlying value.
                queryParameters.Add(nameof(filters.Recurrence), filters.Recurrence.Value.ToString());
            }

            // Size is only read inside the Page branch. Page 3 with size 20 sends Page=3 and
            // Size=20, while a size given without a page is dropped and no paging keys are sent.
            if (page.HasValue)
            {
                queryParameters.Add("Page", page.Value.ToString());
                if (pageSize.HasValue)
                {
                    queryParameters.Add("Size", pageSize.Value.ToString());
                }
            }

            string query = GetQueryParameters(queryParameters);
            var response = await SendGetRequestAsync<IEnumerable<EventDto>>(ApiEndpoints.SearchEvents(query))
                .ConfigureAwait(false);
            return response.IsSuccess
                ? ServiceResult<IEnumerable<EventDto>>.Ok(response.Data)
                : ServiceResult<IEnumerable<EventDto>>.Fail(response.Error);
        }

        /// <summary>
        /// The whole DTO is posted as the body. Only the success flag and the error survive, so any
        /// response body is not returned.
        /// </summary>
        public async Task<ServiceResult> RecordAsync(EventDto eventDto)
        {
            var response = await SendPostRequestAsync(ApiEndpoints.RecordEvent, eventDto).ConfigureAwait(false);
            return response.IsSuccess ? ServiceResult.Ok() : ServiceResult.Fail(response.Error);
        }

        public async Task<ServiceResult> MoveAssetsAsync(MoveEventDto dto)
        {
            var response = await SendPostRequestAsync(ApiEndpoints.MoveQueueAssets, dto);
            return response.IsSuccess ? ServiceResult.Ok() : ServiceResult.Fail(response.Error);
        }

        public async Task<ServiceResult> TransferAssetsAsync(TransferEventDto dto)
        {
            var response = await SendPostRequestAsync(ApiEndpoints.TransferQueueAssets, dto);
            return response.IsSuccess ? ServiceResult.Ok() : ServiceResult.Fail(response.Error);
        }

        public async Task<ServiceResult<RecheckReleaseDto>> MoveRecheckReleaseAsync(Guid[] assetIds = null)
        {
            var queryParameters = new Dictionary<string, string>();
            // A null or empty array adds no key. Otherwise the ids are joined with the key
            // repeated inside the separator, so ids A and B become the single value "A&assetIds=B"
            // under assetIds, and each id after the first carries its own key in that string.
            if (assetIds != null && assetIds.Length > 0)
            {
                queryParameters.Add("assetIds", string.Join("&assetIds=", assetIds));
            }

            string query = GetQueryParameters(queryParameters);
            var response = await SendGetRequestAsync<RecheckReleaseDto>(ApiEndpoints.MoveRecheckRelease(query))
                .ConfigureAwait(false);
            return response.IsSuccess
                ? ServiceResult<RecheckReleaseDto>.Ok(response.Data)
                : ServiceResult<RecheckReleaseDto>.Fail(response.Error);
        }

        /// <summary>
        /// This mirrors MoveRecheckReleaseAsync and differs only in the endpoint that receives the
        /// query.
        /// </summary>
        public async Task<ServiceResult<RecheckReleaseDto>> TransferRecheckReleaseAsync(Guid[] assetIds = null)
        {
            var queryParameters = new Dictionary<string, string>();
            if (assetIds != null && assetIds.Length > 0)
            {
                queryParameters.Add("assetIds", string.Join("&assetIds=", assetIds));
            }

            string query = GetQueryParameters(queryParameters);
            var response = await SendGetRequestAsync<RecheckReleaseDto>(ApiEndpoints.TransferRecheckRelease(query))
                .ConfigureAwait(false);
            return response.IsSuccess
                ? ServiceResult<RecheckReleaseDto>.Ok(response.Data)
                : ServiceResult<RecheckReleaseDto>.Fail(response.Error);
        }
    }
}
