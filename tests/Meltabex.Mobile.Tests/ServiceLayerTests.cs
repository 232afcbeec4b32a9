/*
 * Checks, with no server involved, how FailedApiResponse builds its Message, how ApiEndpoints maps
 * an attachment owner type to its URL path segment, and how endpoint addresses follow
 * Settings.ServiceUrl.
 */
using System;
using System.Collections.Generic;
using Meltabex.Mobile.Services.Base;
using Xunit;

namespace Meltabex.Mobile.Tests
{
    [Collection("App")]
    public class ServiceLayerTests
    {
        [Fact]
        public void FailedApiResponse_prefers_the_server_message_else_title_detail_and_errors()
        {
            // A Message that is set wins over Title.
            Assert.Equal("Depot required.", new FailedApiResponse { Message = "Depot required.", Title = "Bad Request" }.Message);

            var problem = new FailedApiResponse
            {
                Title = "Validation failed",
                Detail = "See errors",
                Errors = new Dictionary<string, string[]> { ["TagNumber"] = new[] { "Too long", "Taken" } },
            };
            // With no Message set, Message is built from Title, then Detail after one tab, then
            // each error after two tabs, each on its own line.
            Assert.Equal("Validation failed\n\tSee errors\n\t\tToo long\n\t\tTaken", problem.Message);
        }

        [Fact]
        public void Attachment_urls_map_the_entity_type_to_its_path_segment()
        {
            var owner = Guid.NewGuid();
            var document = Guid.NewGuid();

            // The owner type is accepted as "Asset", "categories" or "event" and maps to a
            // lowercase plural segment; "division" throws ArgumentException.
            Assert.EndsWith($"/api/assets/{owner}/documents", ApiEndpoints.GetAttachments(owner, "Asset", string.Empty).AbsolutePath);
            Assert.EndsWith($"/api/categories/{owner}/documents/{document}/download", ApiEndpoints.DownloadDocument(owner, "categories", document).AbsolutePath);
            Assert.EndsWith($"/api/events/{owner}/documents/{document}", ApiEndpoints.GetAttachment(owner, "event", document).AbsolutePath);
            Assert.Throws<ArgumentException>(() => ApiEndpoints.GetAttachments(owner, "division", string.Empty));
        }

        [Fact]
        public void The_server_address_comes_from_the_service_setting_and_resets_to_the_default()
        {
            Settings.ServiceUrl = "http://127.0.0.1:5999";
            Assert.Equal("http://127.0.0.1:5999/api/queue", ApiEndpoints.GetAllQueue.AbsoluteUri);

            // A null service URL falls back to the built-in default address.
            Settings.ServiceUrl = null;
            Assert.Equal("https://app.example/api/queue", ApiEndpoints.GetAllQueue.AbsoluteUri);
        }
    }
}
