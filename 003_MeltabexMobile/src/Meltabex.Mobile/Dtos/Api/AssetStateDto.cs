/*
 * Holds a snapshot of an asset together with a collection of EventStateDto states, and exposes the
 * legacyId attribute entry as LegacyId.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Meltabex.Mobile.Extensions;

namespace Meltabex.Mobile.Dtos.Api
{
    public class AssetStateDto
    {
        public Guid? Id { get; set; }
        public string SerialNumber { get; set; }
        public string TagNumber { get; set; }
        public string RfidNumber { get; set; }
        public string PhotoUrl { get; set; }
        public Guid? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public Guid? DivisionId { get; set; }
        public string DivisionName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The only member with an explicit JSON mapping: it reads and writes the attributeValues
        /// key, and a null dictionary is left out when serialized.
        /// </summary>
        [JsonProperty(PropertyName = "attributeValues", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IDictionary<string, InputValueDto> AttributeValues { get; set; }
        public Guid? LocationId { get; set; }
        public string LocationName { get; set; }
        public bool? LocationInUse { get; set; }
        public string Notes { get; set; }
        public Guid? CostCentreId { get; set; }
        public string CostCentreName { get; set; }
        public bool FixedCostCentre { get; set; }
        public bool IsActive { get; set; }
        public ICollection<EventStateDto> States { get; set; }
        public bool? AtRisk { get; set; }
        public bool? Overdue { get; set; }

        /// <summary>
        /// Excluded from JSON. Yields an empty string when the legacyId entry or its value is null,
        /// and otherwise the stored value's ToString result.
        /// </summary>
        [JsonIgnore]
        public string LegacyId => AttributeValues.Find("legacyId")?.Value?.ToString() ?? string.Empty;
    }
}
