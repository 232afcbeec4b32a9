using System.Linq;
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
        static readonly object gate = new object();
        static WebApplication app;

        public static string Url { get; private set; }

        public static void Start()
        {
            lock (gate)
            {
                app?.StopAsync().Wait();
                app = MeltabexApi.Build(new[] { "--urls", "http://127.0.0.1:0" });
                app.Start();
                Url = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();

                Settings.ServiceUrl = Url;
            }
        }
    }
}
