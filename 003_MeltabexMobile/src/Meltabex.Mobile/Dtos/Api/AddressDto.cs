/*
 * Holds the five text parts of a postal address for JSON exchange. Each property is optional when
 * read. With NullValueHandling.Ignore, a null property is left out of the written JSON instead of
 * being written as null.
 */
using Newtonsoft.Json;

namespace Meltabex.Mobile.Dtos.Api
{
    public class AddressDto
    {
        [JsonProperty("line1", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Line1 { get; set; }

        [JsonProperty("line2", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Line2 { get; set; }

        [JsonProperty("city", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string City { get; set; }

        [JsonProperty("region", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Region { get; set; }
 
        [JsonProperty("postCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PostCode { get; set; }
    }
}
