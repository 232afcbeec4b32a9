// Stand-in for the Meltabex back end: starts the API and prints the address(es) it listens on.
using Meltabex.Api;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

var app = MeltabexApi.Build(args);
app.Start();
foreach (var url in app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses)
    Console.WriteLine($"Meltabex.Api listening on {url}");
app.WaitForShutdown();
