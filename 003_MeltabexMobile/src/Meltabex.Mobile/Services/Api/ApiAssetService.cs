/*
 * Wraps the asset REST endpoints. Each method builds a URL through ApiEndpoints, sometimes with a
 * query string that GetQueryParameters makes from a name/value dictionary. It sends the request
 * through the GET, PUT or POST helpers of BaseApiService and turns the helper's response into a
 * ServiceResult. Success carries the response data, or nothing for update and state-change calls.
 * Failure carries the response error, so callers test IsSuccess instead of catching. No state is
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Dtos.Api.RequestsFilters;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services.Api
{
    public class ApiAssetService : BaseApiService, IApiAssetService
    {
        /// <summary>
        ///  Asynchronous method for searching assets by specified criterias as query string params
        /// </summary>
        /// <param name="filters">Filters with searching data</param>
        /// <param name="page">Inclusive original resultset page</param>
        /// <param name="pageSize">Inclusive original resultset page size</param>
        /// <returns>Collection with matching Asset entities</returns>
        public async Task<ServiceResult<IEnumerable<AssetDto>>> SearchAssetsAsync(
            AssetFilters filters,
            int? page = null,
            int? pageSize = null
            )
        {
            // Only filters that are set become query parameters. Each key is added at most once,
            // so Dictionary.Add never meets a duplicate. Keys come from nameof, so a set
            // DivisionId goes out under the key "DivisionId".
            var parameters = new Dictionary<string, string>();

            if (filters.DivisionId.HasValue)
            {
                parameters.Add(nameof(filters.DivisionId), filters.DivisionId.ToString());
            }
            
            if (filters.LocationId.HasValue)
            {
                parameters.Add(nameof(filters.LocationId), filters.LocationId.ToString());
            }
            
            // Whitespace-only strings count as unset and are left out of the query.
            if (!string.IsNullOrWhiteSpace(filters.SerialNumber))
            {
                parameters.Add(nameof(filters.SerialNumber), filters.SerialNumber);
            }
            
            if (!string.IsNullOrWhiteSpace(filters.TagNumber))
            {
                parameters.Add(nameof(filters.TagNumber), filters.TagNumber);
            }
            
            if (!string.IsNullOrWhiteSpace(filters.LegacyId))
            {
                // Unlike its neighbours, this key is a literal, so it is sent as "legacyId" in
                // lower camel case.
                parameters.Add("legacyId", filters.LegacyId);
            } 
            
            if (!string.IsNullOrWhiteSpace(filters.RfidNumber))
            {
                parameters.Add(nameof(filters.RfidNumber), filters.RfidNumber);
            } 
            
            // bool.ToString gives "True" or "False", and that text is what the server receives.
            if (filters.IncludeInactive != null) 
            {
                parameters.Add(nameof(filters.IncludeInactive), filters.IncludeInactive.Value.ToString());
            }
            
            // Paging is opt-in, and Size is sent only together with Page. With page 2 and pageSize
            // 50, the query gets Page=2 and Size=50. With page null and pageSize 50, it gets
            // neither, so a page size given alone is ignored.
            if (page != null)
            {
                parameters.Add("Page", page.Value.ToString());
                if (pageSize.HasValue)
                {
                    parameters.Add("Size", pageSize.Value.ToString());
                }
            }

            var queryParameters = GetQueryParameters(parameters);

            var response = await SendGetRequestAsync<IEnumerable<AssetDto>>(ApiEndpoints.SearchAssets(queryParameters)).ConfigureAwait(false);

            return response.IsSuccess ?
                ServiceResult<IEnumerable<AssetDto>>.Ok(response.Data) :
                ServiceResult<IEnumerable<AssetDto>>.Fail(response.Error);
        }

        public async Task<ServiceResult<AssetDetailsDto>> GetAssetAsync(Guid id)
        {
            // The same id URL is used for reading here and for the PUT in UpdateAssetAsync.
            var response = await SendGetRequestAsync<AssetDetailsDto>(ApiEndpoints.GetOrUpdateAssetById(id)).ConfigureAwait(false);
            return response.IsSuccess ?
                ServiceResult<AssetDetailsDto>.Ok(response.Data) :
                ServiceResult<AssetDetailsDto>.Fail(response.Error);
        }

        public async Task<ServiceResult<AssetStateDto>> GetAssetStateAsync(Guid id)
        {
            var response = await SendGetRequestAsync<AssetStateDto>(ApiEndpoints.GetAssetStateById(id)).ConfigureAwait(false);
            return response.IsSuccess ?
                ServiceResult<AssetStateDto>.Ok(response.Data) :
                ServiceResult<AssetStateDto>.Fail(response.Error);
        }

        public async Task<ServiceResult> UpdateAssetAsync(AssetEditDto asset)
        {
            // Null Tags are replaced with an empty list on the caller's own object before sending,
            // so the PUT body carries a list rather than null.
            asset.Tags ??= new List<string>();
            var response = await SendPutRequestAsync<AssetEditDto>(ApiEndpoints.GetOrUpdateAssetById(asset.Id), asset).ConfigureAwait(false);
            return response.IsSuccess ?
                ServiceResult.Ok() :
                ServiceResult.Fail(response.Error);
        }

        public async Task<ServiceResult<IdSerialNumber>> AddAssetAsync(AssetAddDto asset)
        {
            asset.Tags ??= new List<string>();
            // Tags follow the same null-to-empty rule as updates. countOfTry: 2 is handed to the
            // base POST helper, and a successful response is read as an IdSerialNumber.
            var response = await SendPostRequestAsync<IdSerialNumber, AssetAddDto>(ApiEndpoints.AddAssets(), asset, countOfTry: 2).ConfigureAwait(false);
            return response.IsSuccess ?
                ServiceResult<IdSerialNumber>.Ok(response.Data) :
                ServiceResult<IdSerialNumber>.Fail(response.Error);
        }

        public async Task<ServiceResult> ActivateAssetAsync(Guid id, Guid? toLocationId)
        {
            // ToLocationId is optional; without it, GetQueryParameters receives an empty
            // dictionary.
            var parameters = new Dictionary<string, string>
            {
            };
            if (toLocationId != null)
            {
                parameters.Add("ToLocationId", toLocationId.Value.ToString());
            }
            string query = GetQueryParameters(parameters);

            // Only the success flag and error of this PUT are used; any returned data is
            // discarded.
            var response = await SendPutRequestAsync<object>(ApiEndpoints.ActivateAsset(id, query));
            return response.IsSuccess ?
                ServiceResult.Ok() :
                ServiceResult.Fail(response.Error);
        }

        public async Task<ServiceResult> DeactivateAssetAsync(Guid id) {
            // No query is built here, unlike ActivateAssetAsync; only the asset id goes into the
            // URL.
            var response = await SendPutRequestAsync<object>(ApiEndpoints.DeactivateAsset(id));
            return response.IsSuccess ?
                ServiceResult.Ok() :
                ServiceResult.Fail(response.Error);
        }

        public async Task<ServiceResult> StopRegimeAsync(Guid id, Guid eventTypeId)
        {
            // The event type travels as a query parameter, not in a request body.
            var parameters = new Dictionary<string, string>
            {

                { "EventTypeId", eventTypeId.ToString() }
            };
            string query = GetQueryParameters(parameters);

            var response = await SendPostRequestAsync<object>(ApiEndpoints.StopRegime(id, query));
            return response.IsSuccess ?
                ServiceResult.Ok() :
                ServiceResult.Fail(response.Error);
        }
    }
}
