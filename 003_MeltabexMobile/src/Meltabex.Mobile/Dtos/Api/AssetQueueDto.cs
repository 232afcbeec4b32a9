using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Meltabex.Mobile.Dtos.Api
{
    /// <summary>
    /// A lighter asset shape. Attribute values are plain InputValueDto without the detail wrapper,
    /// and AttributeValues may be null.
    /// </summary>
    public class AssetQueueDto : AssetBaseDto
    {
        /// <summary>
        /// Gets or sets the category id.
        /// </summary>
        /// <value>The category id.</value>
        [JsonProperty(PropertyName = "categoryId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? CategoryId { get; set; }

        /// <summary>
        /// Gets or sets the name of the category.
        /// </summary>
        /// <value>The name of the category.</value>
        [JsonProperty(PropertyName = "categoryName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CategoryName { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [JsonProperty(PropertyName = "description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the name of the location.
        /// </summary>
        /// <value>The name of the location.</value>
        [JsonProperty(PropertyName = "locationName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LocationName { get; set; }

        /// <summary>
        /// Gets or sets the name of the division.
        /// </summary>
        /// <value>The name of the division.</value>
        [JsonProperty(PropertyName = "divisionName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DivisionName { get; set; }

        /// <summary>
        /// Gets or sets the attribute values.
        /// </summary>
        /// <value>The attribute values.</value>
        [JsonProperty(PropertyName = "attributeValues", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IDictionary<string, InputValueDto> AttributeValues { get; set; }

        /// <summary>
        /// Gets or sets the RFID number.
        /// </summary>
        /// <value>The RFID number.</value>
        [JsonProperty(PropertyName = "rfidNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RfidNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
        [JsonProperty(PropertyName = "isActive", Required = Required.AllowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the created on.
        /// </summary>
        /// <value>The created on.</value>
        [JsonProperty(PropertyName = "createdOn", Required = Required.AllowNull, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset CreatedOn { get; set; }

        /// <summary>
        /// Read-only. It returns an empty string when the dictionary or the key is missing, and
        /// null when the entry's Value is null. A non-string value is rendered by its ToString.
        /// </summary>
        [JsonIgnore]
        public string LegacyId
        {
            get
            {
                if (AttributeValues == null || !AttributeValues.ContainsKey("legacyId"))
                {
                    return string.Empty;
                }

                return AttributeValues["legacyId"].Value?.ToString();
            }
        }
    }
}
