/*
 * Adapts the MVU app to Blazor hosting. Navigation turns a Location into a relative URI string and
 * hands it to NavigationManager. Environment updates are thinned with a 20 ms
 * SampleWhileThrottling and then delivered on the task pool.
 */
using GarteNex.Platform.Serialization;
using Microsoft.AspNetCore.Components.WebView;
using static GarteNex.Platform.Domain.Parser.Uri;
using System;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace GarteNex.Mobile.App.Shared
{
    using Fills;
    using Microsoft.AspNetCore.Components;
    using Microsoft.FSharp.Core;
    using GarteNex.Platform.Mvu;
    using System;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Threading.Tasks;
    using static GarteNex.Mobile.App.View;

    internal sealed class Infrastructure :
        MvuApp.Infrastructure
    {
        public Infrastructure(
            NavigationManager navigationManager)
        {
            this.navigationManager = navigationManager;
        }
        public override Task RedirectToLocation(Location location, CancellationToken cancellationToken)
        {
            var uriState = LocationModule.uriStateOf(location);
            // Each segment is escaped on its own, so a '/' inside a segment cannot split it into
            // two.
            var segments = uriState.Segments.Select(readOnlyMemory => readOnlyMemory.ToString()).Select(System.Uri.EscapeDataString);
            var segmentsUriString = string.Join('/', segments);
            // Each value under a key becomes its own key=value pair. A query with no key emits its
            // escaped values bare. For example, segments ["a b","c"], key k with ["1","2"], plus a
            // keyless "x" give "a%20b/c?k=1&k=2&x".
            var queries = uriState.Query.SelectMany(keyValuePair =>
            {
                if (!keyValuePair.Key.TryGetValue(out var key))
                {
                    return keyValuePair.Value.Select(value => System.Uri.EscapeDataString(value.ToString()));
                }
                else
                {
                    return keyValuePair.Value.Select(value => System.Uri.EscapeDataString(key) + "=" + System.Uri.EscapeDataString(value.ToString()));
                }
            });
            var queriesUriString = string.Join('&', queries);
            var uriString = segmentsUriString;
            // The '?' is added only when at least one query part exists.
            if (!string.IsNullOrEmpty(queriesUriString))
            {
                uriString = uriString + "?" + queriesUriString;
            }
            this.navigationManager.NavigateTo(uriString);
            return Task.CompletedTask;
        }
        public override IObservable<MvuApp.Environment> EnvironmentsSelector(IObservable<MvuApp.Environment> environments)
        {
            return environments.SampleWhileThrottling(TimeSpan.FromMilliseconds(20)).ObserveOn(TaskPoolScheduler.Default);
        }
        private readonly NavigationManager navigationManager;
    }
}
