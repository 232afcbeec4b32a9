/*
 * Holds the problem-details fields of an error response body, with Errors keyed by field name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Meltabex.Mobile.Services.Base
{
    public class ProblemDetails
    {
        public string Type { get; set; } = "about:blank";

        public string Title { get; set; }

        public int Status { get; set; }

        public string Detail { get; set; }

        public string Instance { get; set; }

        public Dictionary<string, string[]> Errors { get; set; } = new Dictionary<string, string[]>();

        /// <summary>
        /// Newtonsoft puts any JSON members without a matching property here, using case-sensitive
        /// keys.
        /// </summary>
        [JsonExtensionData()]
        public IDictionary<string, object> Extensions { get; } = new Dictionary<string, object>(StringComparer.Ordinal);
    }
}
