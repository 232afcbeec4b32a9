/*
 * Holds the account data that a JSON response maps onto, using the names in each JsonProperty
 * attribute. Every member is a plain settable property with no logic of its own.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Meltabex.Mobile.Dtos.Api
{
    public class AccountInfo
    {
        [JsonProperty("login")]
        public string Login { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("photoUrl")]
        public string PhotoUrl { get; set; }

        /// <summary>
        /// Activated is non-nullable, so it stays false when the field is missing from the JSON.
        /// </summary>
        [JsonProperty("activated")]
        public bool Activated { get; set; }

        [JsonProperty("langKey")]
        public string LangKey { get; set; }

        [JsonProperty("resetDate")]
        public string ResetDate { get; set; }

        /// <summary>
        /// QueueSize is non-nullable, so it stays 0 when the field is missing from the JSON.
        /// </summary>
        [JsonProperty("queueSize")]
        public int QueueSize { get; set; }

        [JsonProperty("roles")]
        public IEnumerable<string> Roles { get; set; }
    }
}
