/*
 * Carries the shared identifying fields of an asset for JSON exchange: its id, its serial and tag
 * numbers, and the division and location it belongs to. Every field is optional, and null fields
 * are omitted when serialized.
 */
using System;
using Newtonsoft.Json;

namespace Meltabex.Mobile.Dtos.Api
{
    public class AssetBaseDto
    {
        /// <summary>
        /// Guid? rather than Guid, so an unset id stays null and is left out of the JSON.
        /// </summary>
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? Id { get; set; }

        [JsonProperty("serialNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SerialNumber { get; set; }

        [JsonProperty("tagNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TagNumber { get; set; }

        [JsonProperty("divisionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? DivisionId { get; set; }
        
        [JsonProperty("locationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? LocationId { get; set; }
    }
}
