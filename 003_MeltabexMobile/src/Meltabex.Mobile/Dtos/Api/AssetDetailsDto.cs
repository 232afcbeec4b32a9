/*
 * Represents a full asset record received as JSON and turns it into add or edit payloads. Besides
 * its fixed fields, it keeps a dictionary of named attribute entries. A set of typed properties
 * reads and writes particular keys of that dictionary through private helpers, so values such as
 * cost or expiry date travel inside attributeValues rather than as separate JSON fields. The
 * constructor and the AttributeValues setter keep the dictionary non-null, and the helpers and
 * both conversion methods depend on that. ToAssetAddDto and ToAssetEditDto copy the fixed fields,
 * unwrap each attribute entry to its inner value and coerce numeric values to double before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Meltabex.Mobile.Dtos.Api.Enums;
using Meltabex.Mobile.Extensions;

namespace Meltabex.Mobile.Dtos.Api
{
    public class AssetDetailsDto : AssetBaseDto
    {
        /// <summary>
        /// Backing store for AttributeValues, keyed by attribute name. It is shared by the typed
        /// properties below and by both conversion methods, whose Select calls use it without a
        /// null check.
        /// </summary>
        private IDictionary<string, InputValueDetailDto> attributeValues;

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
        /// Serialized as the attributeValues object; the JsonIgnore properties further down are
        /// typed views over entries of this dictionary.
        /// </summary>
        [JsonProperty(PropertyName = "attributeValues", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IDictionary<string, InputValueDetailDto> AttributeValues
        {
            get => attributeValues;
            set
            {
                // Assigning null stores an empty dictionary instead, so lookups, adds and the
                // Select in the conversion methods always have an instance to work on.
                attributeValues = value ?? new Dictionary<string, InputValueDetailDto>();
            }
        }

        /// <summary>
        /// Gets or sets the name of the location.
        /// </summary>
        /// <value>The name of the location.</value>
        [JsonProperty(PropertyName = "locationName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LocationName { get; set; }

        public bool? LocationInUse { get; set; }

        public bool? AtRisk { get; set; }

        public bool? Overdue { get; set; }

        public DateTime[] DueOns { get; set; }

        public bool[] Overdues { get; set; }

        /// <summary>
        /// Gets or sets the name of the division.
        /// </summary>
        /// <value>The name of the division.</value>
        [JsonProperty(PropertyName = "divisionName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string DivisionName { get; set; }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>The notes.</value>
        [JsonProperty(PropertyName = "notes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Notes { get; set; }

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
        /// Gets or sets the fixed cost centre.
        /// </summary>
        /// <value>The fixed cost centre.</value>
        [JsonProperty(PropertyName = "fixedCostCentre", Required = Required.AllowNull, NullValueHandling = NullValueHandling.Ignore)]
        public bool FixedCostCentre { get; set; }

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
        [JsonProperty(PropertyName = "tags", Required = Required.Default, NullValueHandling = NullValueHandling.Include,
            DefaultValueHandling = DefaultValueHandling.Ignore)]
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

        /// <summary>
        /// Gets or sets the BCM.
        /// </summary>
        /// <value>The BCM.</value>
        [JsonProperty(PropertyName = "BCM", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string BCM { get; set; }

        /// <summary>
        /// Gets or sets the product group.
        /// </summary>
        /// <value>The product group.</value>
        [JsonProperty(PropertyName = "productGroup", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProductGroup { get; set; }

        /// <summary>
        /// Starts with an empty dictionary so the typed setters can add entries on a freshly
        /// created instance before any JSON has been read into it.
        /// </summary>
        public AssetDetailsDto()
        {
            attributeValues = new Dictionary<string, InputValueDetailDto>();
        }

        /// <summary>
        /// Not written to JSON on its own. Getting and setting go through the legacyId entry of
        /// attributeValues as text, so the value is carried in the serialized attributeValues
        /// object instead.
        /// </summary>
        [JsonIgnore]
        public string LegacyId
        {   
            get => GetStringValue("legacyId");
            set => SetAttributeValue("legacyId", value, DataType.Text);
        }

        [JsonIgnore]
        public string ManufacturerSerial1
        {
            get => GetStringValue("manufacturerSerial1");
            set => SetAttributeValue("manufacturerSerial1", value, DataType.Text);
        }

        [JsonIgnore]
        public string ManufacturerSerial2
        {
            get => GetStringValue("manufacturerSerial2");
            set => SetAttributeValue("manufacturerSerial2", value, DataType.Text);
        }

        [JsonIgnore]
        public double? Cost
        {
            get => GetDoubleValue("cost");
            set => SetAttributeValue("cost", value, DataType.Numeric);
        }

        /// <summary>
        /// Kept as text rather than a number, so whatever is stored under yearOfManuf is returned
        /// through Convert.ToString.
        /// </summary>
        [JsonIgnore]
        public string YearOfManufacture
        {
            get => GetStringValue("yearOfManuf");
            set => SetAttributeValue("yearOfManuf", value, DataType.Text);
        }

        [JsonIgnore]
        public DateTime? DateFirstInService
        {
            // Reads through GetDateTimeValue, so an entry holding a DateTimeOffset comes back as
            // its UTC DateTime, while strings are parsed by Convert.ToDateTime.
            get => GetDateTimeValue("dateFirstInService");
            set => SetAttributeValue("dateFirstInService", value, DataType.DateTime);
        }

        [JsonIgnore]
        public long? LifeExpectancy
        {
            // The key is spelled lifeExpentancy, and reading and writing must use that same
            // spelling for the value to round-trip. A stored 7.6 reads back as 8 because
            // Convert.ToInt64 rounds.
            get => GetLongValue("lifeExpentancy");
            set => SetAttributeValue("lifeExpentancy", value, DataType.Numeric);
        }

        [JsonIgnore]
        public DateTime? ExpiryDate
        {
            get => GetDateTimeValue("expiryDate");
            set => SetAttributeValue("expiryDate", value, DataType.DateTime);
        }

        /// <summary>
        /// Builds the payload for creating an asset and, unlike ToAssetEditDto, also copies
        /// LocationId and DivisionId. Attribute entries are reduced to their inner InputValueDto
        /// under the same keys. The objects themselves are not copied, so the new dictionary points
        /// at the same instances this object holds.
        /// </summary>
        public AssetAddDto ToAssetAddDto()
        {
            var assetAddDto = new AssetAddDto
            {
                Id = Id,
                SerialNumber = SerialNumber,
                TagNumber = TagNumber,
                Description = Description,
                Notes = Notes,
                Tags = Tags,
                RfidNumber = RfidNumber,
                CostCentreId = CostCentreId,
                FixedCostCentre = FixedCostCentre,
                ParentId = ParentId,
                LocationId = LocationId,
                AssigneeId = AssigneeId,
                CategoryId = CategoryId,
                DivisionId = DivisionId,
                AttributeValues = attributeValues.Select(at =>
                        new KeyValuePair<string, InputValueDto>(at.Key, at.Value.Value))
                    .ToDictionary(k => k.Key, v => v.Value)
            };

            foreach (var at in assetAddDto.AttributeValues)
            {
                if (at.Value.Type == DataType.Numeric)
                {
                    if (at.Value?.Value != null)
                        at.Value.Value = Convert.ToDouble(at.Value.Value);
                }
            }

            return assetAddDto;
        }

        /// <summary>
        /// Builds the payload for editing an asset from the same fields, but without LocationId and
        /// DivisionId. FixedCostCentre goes from bool into the nullable bool of AssetEditDto, so it
        /// is always sent with a value.
        /// </summary>
        public AssetEditDto ToAssetEditDto()
        {
            var assetEditDto = new AssetEditDto
            {
                Id = Id,
                SerialNumber = SerialNumber,
                TagNumber = TagNumber,
                RfidNumber = RfidNumber,
                Description = Description,
                Notes = Notes,
                FixedCostCentre = FixedCostCentre,
                CostCentreId = CostCentreId,
                AssigneeId = AssigneeId,
                CategoryId = CategoryId,
                Tags = Tags,
                ParentId = ParentId,
                AttributeValues = attributeValues.Select(at =>
                        new KeyValuePair<string, InputValueDto>(at.Key, at.Value.Value))
                    .ToDictionary(k => k.Key, v => v.Value)
            };

            // Applies the same double coercion as ToAssetAddDto, with the same effect on the
            // shared InputValueDto instances.
            foreach (var at in assetEditDto.AttributeValues)
            {
                if (at.Value.Type == DataType.Numeric)
                {
                    if (at.Value?.Value != null)
                        at.Value.Value = Convert.ToDouble(at.Value.Value);
                }
            }

            return assetEditDto;
        }

        /// <summary>
        /// Updates the entry in place when Find returns one; otherwise it creates an
        /// InputValueDetailDto and adds it under attributeName. The type tag is overwritten on
        /// every call, so setting an existing text entry through a numeric property changes its
        /// type. A null value still creates or keeps the entry, with its inner value set to null.
        /// </summary>
        private void SetAttributeValue(string attributeName, object value, DataType dataType)
        {
            var detail = attributeValues?.Find(attributeName);
            if (detail == null)
            {
                detail = new InputValueDetailDto();
                attributeValues?.Add(attributeName, detail);
            }

            detail.Value.Type = dataType;
            detail.Value.Value = value;
        }

        /// <summary>
        /// Returns null for a missing entry or a null value. Anything else is rendered with
        /// Convert.ToString, so a double 1.5 comes back as "1.5" or "1,5" depending on the current
        /// culture.
        /// </summary>
        private string GetStringValue(string attributeName)
        {
            var value = attributeValues?.Find(attributeName)?.Value?.Value;
            return value == null ? null : Convert.ToString(value);
        }

        /// <summary>
        /// Failures from a badly formatted string or a non-convertible type are logged to the
        /// console and yield null, so callers cannot tell them apart from a missing entry. Any
        /// other exception, such as an OverflowException for a number beyond the long range, is
        /// logged and rethrown.
        /// </summary>
        private long? GetLongValue(string attributeName)
        {
            var value = attributeValues?.Find(attributeName)?.Value?.Value;
            try
            {
                return value == null ? (long?)null : Convert.ToInt64(value);
            }
            catch (FormatException)
            {
                Console.WriteLine("'{0}' is not in the proper format.", value);
            }
            catch (InvalidCastException)
            {
                Console.WriteLine("Conversion of the {0} '{1}' is not supported",
                    value.GetType().Name, value);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }

            return null;
        }

        /// <summary>
        /// Follows the same pattern as GetLongValue but with Convert.ToInt32, so values outside the
        /// int range, such as 3000000000, reach the rethrowing catch.
        /// </summary>
        private int? GetIntValue(string attributeName)
        {
            var value = attributeValues?.Find(attributeName)?.Value?.Value;
            try
            {
                return value == null ? (int?)null : Convert.ToInt32(value);
            }
            catch (FormatException)
            {
                Console.WriteLine("'{0}' is not in the proper format.", value);
            }
            catch (InvalidCastException)
            {
                Console.WriteLine("Conversion of the {0} '{1}' is not supported",
                    value.GetType().Name, value);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }

            return null;
        }

        private double? GetDoubleValue(string attributeName)
        {
            var value = attributeValues?.Find(attributeName)?.Value?.Value;
            try
            {
                return value == null ? (double?)null : Convert.ToDouble(value);
            }
            catch (FormatException)
            {
                Console.WriteLine("'{0}' is not in the proper format.", value);
            }
            catch (InvalidCastException)
            {
                Console.WriteLine("Conversion of the {0} '{1}' is not supported",
                    value.GetType().Name, value);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }

            return null;
        }

        /// <summary>
        /// Returns early on null, then handles DateTimeOffset separately because it does not
        /// implement IConvertible, which Convert.ToDateTime needs. Its UtcDateTime is used, so
        /// 10:00 at +02:00 becomes 08:00. Other values go through Convert.ToDateTime, with the same
        /// log-and-null handling for format and cast failures.
        /// </summary>
        private DateTime? GetDateTimeValue(string attributeName)
        {
            var value = attributeValues?.Find(attributeName)?.Value?.Value;
            if (value == null) return null;
            try
            {
                return value is DateTimeOffset offset ? offset.UtcDateTime : Convert.ToDateTime(value);
            }
            catch (FormatException)
            {
                Console.WriteLine("'{0}' is not in the proper format.", value);
            }
            catch (InvalidCastException)
            {
                Console.WriteLine("Conversion of the {0} '{1}' is not supported",
                    value.GetType().Name, value);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
            return null;
        }
    }
}
