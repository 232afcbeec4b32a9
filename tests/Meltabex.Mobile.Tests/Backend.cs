using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using Meltabex.Api;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Meltabex.Mobile.Tests
{
    // The back end's replacement, started afresh in-process on a free loopback port with its seed data;
    // the app's service setting points at it.
    static class Backend
    {
        /// <summary>
        /// Serialises restarts so two tests never stop and build the back end at the same time.
        /// </summary>
        static readonly object gate = new object();
        static WebApplication app;

        public static string Url { get; private set; }

        public static void Start()
        {
            lock (gate)
            {
                // The previous instance is stopped first, so each start serves only its own fresh
                // seed data.
                app?.StopAsync().Wait();
                // Port 0 has the system choose a free port, so runs never clash over a fixed one.
                app = MeltabexApi.Build(new[] { "--urls", "http://127.0.0.1:0" });
                app.Start();
                // The real port is only known once started; with a single URL given, the first
                // address is the bound one.
                Url = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();

                Settings.ServiceUrl = Url;
            }
        }

        // A call to the back end as the signed-in engineer: what it holds, or a change made behind the app's back.
        public static JsonElement Call(HttpMethod method, string path, object body = null)
        {
            using var http = new HttpClient { BaseAddress = new Uri(Url) };
            // Signs in on every call, so a token from a back end since restarted is never reused.
            var login = http.PostAsJsonAsync("/auth/login", new { Username = "engineer", Password = "engineer1" }).Result;
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", login.Content.ReadFromJsonAsync<JsonElement>().Result.GetProperty("accessToken").GetString());
            var response = http.SendAsync(new HttpRequestMessage(method, path) { Content = body == null ? null : JsonContent.Create(body) }).Result;
            // Fails the test naming the path and status, rather than parsing an error body.
            Xunit.Assert.True(response.IsSuccessStatusCode, path + ": " + response.StatusCode);
            return response.Content.ReadFromJsonAsync<JsonElement>().Result;
        }
    }
}
