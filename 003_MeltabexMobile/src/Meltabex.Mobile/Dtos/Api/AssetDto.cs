using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Meltabex.Mobile.Dtos.Api.Enums;
using Meltabex.Mobile.Extensions;

namespace Meltabex.Mobile.Dtos.Api
{
    /// <summary>
    /// IsActive and CreatedOn use Required.AllowNull, so deserialization fails if either key is
    /// missing. An explicit null is skipped under NullValueHandling.Ignore, which leaves false or
    /// DateTimeOffset.MinValue. Every other property is optional. When writing, null properties are
    /// left out of the JSON, so a field can never be sent as an explicit null.
    /// </summary>
    public class AssetDto : AssetBaseDto
    {
        /// <summary>
        /// Gets or set the photo url.
        /// </summary>
        /// <value>The photo URL.</value>
        [JsonProperty(PropertyName = "photoUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PhotoUrl { get; set; }


        /// <summary>
        /// Gets or sets the assignee id.
        /// </summary>
        /// <value>The assignee id.</value>
        [JsonProperty(PropertyName = "assigneeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? AssigneeId { get; set; }

        /// <summary>
        /// Gets or sets the name of the assignee.
        /// </summary>
        /// <value>The name of the assignee.</value>
        [JsonProperty(PropertyName = "assigneeName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AssigneeName { get; set; }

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
        /// Gets or sets the cost centre id.
        /// </summary>
        /// <value>The cost centre id.</value>
        [JsonProperty(PropertyName = "costCentreId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? CostCentreId { get; set; }

        /// <summary>
        /// Gets or sets the name of the cost centre.
        /// </summary>
        /// <value>The name of the cost centre.</value>
        [JsonProperty(PropertyName = "costCentreName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CostCentreName { get; set; }


        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>The notes.</value>
        [JsonProperty(PropertyName = "notes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Notes { get; set; }

        /// <summary>
        /// Gets or sets the parent id.
        /// </summary>
        /// <value>The parent id.</value>
        [JsonProperty(PropertyName = "parentId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Guid? ParentId { get; set; }

        /// <summary>
        /// Gets or sets the tags.
        /// </summary>
        /// <value>The tags.</value>
        [JsonProperty(PropertyName = "tags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Tags { get; set; }

        /// <summary>
        /// Gets or sets the RFID number.
        /// </summary>
        /// <value>The RFID number.</value>
        [JsonProperty(PropertyName = "rfidNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RfidNumber { get; set; }


        /// <summary>
        /// Gets or sets the modified on.
        /// </summary>
        /// <value>The modified on.</value>
        [JsonProperty(PropertyName = "modifiedOn", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public DateTimeOffset? ModifiedOn { get; set; }

        /// <summary>
        /// Gets or sets the modified by id.
        /// </summary>
        /// <value>The modified by id.</value>
        [JsonProperty(PropertyName = "modifiedById", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ModifiedById { get; set; }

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
        /// Gets or sets the created by id.
        /// </summary>
        /// <value>The created by id.</value>
        [JsonProperty(PropertyName = "createdById", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedById { get; set; }

        #region Attribute Values

        /// <summary>
        /// Keyed by attribute name as received. This is null when the payload omits
        /// "attributeValues", because nothing initializes it. LegacyId reads the "legacyId" entry
        /// from here.
        /// </summary>
        [JsonProperty(PropertyName = "attributeValues", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IDictionary<string, InputValueDto> AttributeValues { get; set; }

        #endregion

        /// <summary>
        /// Never returns null. The result is empty when there is no "legacyId" entry or the entry
        /// has a null Value. A non-string Value comes back in its ToString form. It is recomputed
        /// on every read, and JsonIgnore keeps it out of serialized output and stops JSON from
        /// binding to it.
        /// </summary>
        [JsonIgnore]
        public string LegacyId => AttributeValues.Find("legacyId")?.Value?.ToString() ?? string.Empty;
    }
}
