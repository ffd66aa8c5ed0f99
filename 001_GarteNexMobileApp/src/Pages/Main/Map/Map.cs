/*
 * Shows a map whose drawing lives in a JavaScript module, and keeps it on the current location.
 * Initialization sends RefreshLocation to request a position. After the first render, the module
 * is imported, the map is created on the captured div, and the location is applied. Each View
 * change tries again. TrySetCurrentLocation only acts once a geolocation is acquired and both JS
 * references exist, so the location and the first render can arrive in either order.
 */
using System.Threading;
using System.Threading.Tasks;
using Fills;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace GarteNex.Mobile.App.Pages.Main.Map;

public class Map<TArg> : PureComponentBase<TArg, View, Command> {
    private ElementReference mapElementReference;
    private IJSObjectReference? nullableModule;
    private IJSObjectReference? nullableMapStatePromiseReference;

    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "aria-hidden", "true");
        __builder.AddAttribute(2, "id", "map");
        __builder.AddAttribute(3, "class", "w-100-p h-100-p");
        // The element reference is filled only during rendering, which is why createMap runs in
        // OnAfterRenderAsync and not earlier.
        __builder.AddElementReferenceCapture(4, __value => mapElementReference = __value);
        __builder.CloseElement();
    }

    protected override void OnInitialized() => Send(Command.RefreshLocation);

    protected override async Task OnAfterRenderAsync(bool firstRender) {
        CancellationToken cancellationToken = CancellationToken.None;
        if (firstRender) {
            nullableModule = await JsRuntime.InvokeAsync<IJSObjectReference>("import", cancellationToken, "./_content/GarteNex.Mobile.App.Client/Pages/Main/Map.razor.js");
            // The returned JS object is kept and passed back to every setCurrentLocation call as
            // the map's handle.
            nullableMapStatePromiseReference = await nullableModule.InvokeAsync<IJSObjectReference>("createMap", cancellationToken, mapElementReference);
            await TrySetCurrentLocation(cancellationToken);
        }
    }

    /// <summary>
    /// Before the first render finishes, the JS references are null and this call does nothing. The
    /// first-render path applies the location afterwards.
    /// </summary>
    protected override void OnViewChanged(View previousValue) => TrySetCurrentLocation(CancellationToken.None);

    private async Task TrySetCurrentLocation(CancellationToken cancellationToken) {
        if (
            View.AcquiredGeolocation.TryGetValue(out AcquiredGeolocation determinedGeolocation) &&
            nullableModule is IJSObjectReference module &&
            nullableMapStatePromiseReference is IJSObjectReference mapStatePromiseReference
        ) {
            // Sends latitude, longitude and the fix's accuracy so the JS side can place the
            // position.
            await module.InvokeVoidAsync("setCurrentLocation", cancellationToken, mapStatePromiseReference, determinedGeolocation.Geolocation.Latitude, determinedGeolocation.Geolocation.Longitude, determinedGeolocation.Accuracy);
        }
    }

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;
}
