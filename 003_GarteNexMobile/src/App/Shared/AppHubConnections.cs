namespace GarteNex.Mobile.App.Shared
{
    using GarteNex.Platform.Mvu;
    using Microsoft.AspNetCore.SignalR;
    using Microsoft.AspNetCore.SignalR.Client;
    using Microsoft.Extensions.DependencyInjection;
    using GarteNex.Platform.Serialization;
    using System.Net.Http;

    using Microsoft.FSharp.Core;
    using System.Reactive.Disposables;
    using System.Reactive;
    using System.Reactive.Linq;
    using System.Reactive.Subjects;
    using System.Text.Json;
    using System.Threading.Channels;
    using Fills;
    using Microsoft.AspNetCore.Components;
    using GarteNex.Platform.Domain;
    using System.Reactive.Concurrency;

    /// <summary>
    /// Builds the hub connection for the app hub; the base class decides when and how often this
    /// factory is called. The hub's address is the setting GARTENEX_HUB_URL (an environment
    /// variable), or the app hub's own address when it is not set.
    /// </summary>
    internal sealed class AppHubConnections : HubConnections
    {
        protected override HubConnection CreateHubConnection()
        {
            return new HubConnectionBuilder()
                .WithUrl(System.Environment.GetEnvironmentVariable("GARTENEX_HUB_URL") is { Length: > 0 } url ? url : "https://hub.example:1000/app-hub")
                .AddJsonProtocol(options => options.PayloadSerializerOptions = JsonHelper.Options)
                .Build();
        }
    }
}
