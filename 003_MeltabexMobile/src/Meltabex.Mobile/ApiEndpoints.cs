/*
 * Builds the absolute request URIs for the web service by resolving fixed paths against a base
 * address. The base is the stored service URL setting when one is set, otherwise the built-in
 * default. It is recomputed on every property access or call, so a changed setting applies to the
 * next URI built without a restart. Callers pass query strings already formed. Entity ids are
 * escaped into path segments, and the attachment routes choose their collection segment through
 * one shared name-mapping helper.
 */
using System;

namespace Meltabex.Mobile
{
    public static class ApiEndpoints
    {
        /// <summary>
        /// Runs once before the class is first used, so the fallback address exists before BaseUri
        /// can need it.
        /// </summary>
        static ApiEndpoints()
        {
            DefaultUri = new Uri("https://app.example");
        }

        public static Uri DefaultUri { get; }

        /// <summary>
        /// Builds a new Uri on each access. If the stored setting is not an absolute URI, the Uri
        /// constructor throws UriFormatException here, and so does every endpoint below. Every path
        /// below starts with a slash, so it replaces any path in this base and keeps only the
        /// scheme, host and port.
        /// </summary>
        public static Uri BaseUri => new Uri(Settings.ServiceUrl ?? DefaultUri.AbsoluteUri);

        public static Uri Auth => new Uri(BaseUri, "/auth/login");
        public static Uri GetCurrentAccount => new Uri(BaseUri, "/auth/account");
        public static Uri ResetPassword => new Uri(BaseUri, "/auth/account/resetpassword");

        /// <summary>
        /// The query is appended as given, so it must be empty or start with '?': '?q=pump' gives
        /// /api/assets?q=pump. A null query interpolates as nothing and gives /api/assets.
        /// </summary>
        public static Uri SearchAssets(string query)
        {
            return new Uri(BaseUri, $"/api/assets{query}");
        }

        public static Uri GetOrUpdateAssetById(Guid? id)
        {
            return new Uri(BaseUri, $"/api/assets/{Uri.EscapeDataString(id?.ToString())}");
        }

        public static Uri GetAssetStateById(Guid? id)
        {
            return new Uri(BaseUri, $"/api/assets/{Uri.EscapeDataString(id?.ToString())}/state");
        }

        public static Uri AddAssets()
        {
            return new Uri(BaseUri, $"/api/assets");
        }

        public static Uri ActivateAsset(Guid id, string query)
        {
            // A Guid's text has only hex digits and hyphens, so escaping leaves it unchanged. The
            // query follows the /activate segment.
            return new Uri(BaseUri, $"/api/assets/{Uri.EscapeDataString(id.ToString())}/activate{query}");
        }

        public static Uri DeactivateAsset(Guid id)
        {
            return new Uri(BaseUri, $"/api/assets/{Uri.EscapeDataString(id.ToString())}/deactivate");
        }

        public static Uri StopRegime(Guid id, string query)
        {
            return new Uri(BaseUri, $"/api/assets/{Uri.EscapeDataString(id.ToString())}/stop-regime{query}");
        }

        public static Uri GetAllAssignees => new Uri(BaseUri, "/api/assignees");

        public static Uri GetAssigneeById(Guid id)
        {
            return new Uri(BaseUri, $"/api/assignees/{Uri.EscapeDataString(id.ToString())}");
        }

        public static Uri GetCategoryById(Guid id)
        {
            return new Uri(BaseUri, $"/api/categories/{Uri.EscapeDataString(id.ToString())}");
        }

        public static Uri GetAllCategories(string query)
        {
            return new Uri(BaseUri, $"/api/categories{query}");
        }

        public static Uri GetAllCostCentres => new Uri(BaseUri, $"/api/costcentres");

        public static Uri GetAllDivisions => new Uri(BaseUri, $"/api/divisions");

        public static Uri GetOrRemoveDivisionById(Guid id)
        {
            return new Uri(BaseUri, $"/api/divisions/{Uri.EscapeDataString(id.ToString())}");
        }


        public static Uri GetAllAttributes(string query)
        {
            return new Uri(BaseUri, $"/api/attributes{query}");
        }

        public static Uri GetEventTypeById(Guid id)
        {
            return new Uri(BaseUri, $"/api/eventtypes/{Uri.EscapeDataString(id.ToString())}");
        }

        public static Uri SearchLocations(string query)
        {
            return new Uri(BaseUri, $"/api/locations{query}");
        }

        public static Uri GetLocationById(Guid id)
        {
            return new Uri(BaseUri, $"/api/locations/{Uri.EscapeDataString(id.ToString())}");
        }

        public static Uri GetAllQueue => new Uri(BaseUri, $"/api/queue");

        public static Uri AddQueueAssets => new Uri(BaseUri, $"/api/queue/add");

        public static Uri RemoveQueueAssets => new Uri(BaseUri, $"/api/queue/remove");

        public static Uri ClearQueueAssets => new Uri(BaseUri, $"/api/queue/clear");

        /// <summary>
        /// Uses the same path as MoveRecheckRelease without a query; the queue move and transfer
        /// routes sit under /api/events, not /api/queue.
        /// </summary>
        public static Uri MoveQueueAssets => new Uri(BaseUri, $"/api/events/move");

        public static Uri TransferQueueAssets => new Uri(BaseUri, $"/api/events/transfer");

        public static Uri GetAllEventStatuses => new Uri(BaseUri, "/api/eventstatuses");

        public static Uri GetAllEventTypes => new Uri(BaseUri, "/api/eventtypes");

        public static Uri SearchEventTypes(string query)
        {
            return new Uri(BaseUri, $"/api/eventtypes{query}");
        }

        public static Uri GetEventType(Guid id, string query)
        {
            // Unlike the other id routes, this one puts the query directly after the id segment,
            // giving /api/eventtypes/{id}?....
            return new Uri(BaseUri, $"/api/eventtypes/{Uri.EscapeDataString(id.ToString())}{query}");
        }

        public static Uri SearchEvents(string query)
        {
            return new Uri(BaseUri, $"/api/events{query}");
        }

        public static Uri RecordEvent => new Uri(BaseUri, $"/api/events");

        public static Uri ArchiveEvent(Guid id)
        {
            return new Uri(BaseUri, $"/api/events/{Uri.EscapeDataString(id.ToString())}/archive");
        }
        public static Uri MoveRecheckRelease(string query)
        {
            return new Uri(BaseUri, $"/api/events/move{query}");
        }

        public static Uri TransferRecheckRelease(string query)
        {
            return new Uri(BaseUri, $"/api/events/transfer{query}");
        }

        public static Uri GetAttachments(Guid attachedToId, string attachedToEntityType, string query)
        {
            // The entity type selects the collection segment: ('Event', id) gives
            // /api/events/{id}/documents plus the query. An unknown or empty type throws before
            // any Uri is built.
            return new Uri(BaseUri, $"/api/{AttachToToPathSegment(attachedToEntityType)}/{attachedToId}/documents{query}");
        }

        public static Uri GetAttachment(Guid attachedToId, string attachedToEntityType, Guid attachmentId)
        {
            return new Uri(BaseUri, $"/api/{AttachToToPathSegment(attachedToEntityType)}/{attachedToId}/documents/{attachmentId}");
        }

        public static Uri DownloadDocument(Guid attachedToId, string attachedToEntityType, Guid attachmentId)
        {
            return new Uri(BaseUri, $"/api/{AttachToToPathSegment(attachedToEntityType)}/{attachedToId}/documents/{attachmentId}/download");
        }

        /// <summary>
        /// Maps an entity type name to its route segment. It accepts the singular or plural form in
        /// any letter case, compared under the invariant culture, so 'Asset', 'ASSETS' and 'asset'
        /// all give 'assets'. Only asset, event and category are recognized.
        /// </summary>
        private static string AttachToToPathSegment(string attachedToEntityType)
        {
            if (string.IsNullOrEmpty(attachedToEntityType))
            {
                // Rejects null and empty names first, because calling Equals on a null name below
                // would throw NullReferenceException.
                throw new ArgumentException();
            }

            if (attachedToEntityType.Equals("asset", StringComparison.InvariantCultureIgnoreCase) ||
                attachedToEntityType.Equals("assets", StringComparison.InvariantCultureIgnoreCase))
            {
                return "assets";
            }
            else if (attachedToEntityType.Equals("event", StringComparison.InvariantCultureIgnoreCase) ||
                 attachedToEntityType.Equals("events", StringComparison.InvariantCultureIgnoreCase))
            {
                return "events";
            }
            else if (attachedToEntityType.Equals("category", StringComparison.InvariantCultureIgnoreCase) ||
                 attachedToEntityType.Equals("categories", StringComparison.InvariantCultureIgnoreCase))
            {
                return "categories";
            }

            // Any other name, such as 'location', ends here with an ArgumentException that has no
            // message.
            throw new ArgumentException();
        }
    }
}
