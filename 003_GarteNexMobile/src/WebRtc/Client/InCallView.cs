using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using GarteNex.Mobile.App.Actions.VideoCall.InCall;
using GarteNex.Mobile.App.Client.Resources;
using Controls = GarteNex.Mobile.App.Actions.VideoCall.InCall.Controls;
using Local = GarteNex.Mobile.App.Actions.VideoCall.InCall.Local;
using Remote = GarteNex.Mobile.App.Actions.VideoCall.InCall.Remote;

namespace GarteNex.Mobile.WebRtc.Client;

/// <summary>
/// The video call under way: the local and remote video, the controls and a hang-up button. It is the
/// web view's WebRTC client too (webrtc.js), as the call lives as long as this view: once shown, it
/// calls the number of the latest connection info through the call server that the info names, signals
/// CallConnections when the call is answered and CallTerminations when the server ends it, and ends the
/// call at the server when the view goes away (the app's hang-up clears it).
/// </summary>
public sealed class InCallView<TArg> : Template<TArg>, IAsyncDisposable
{
    [Inject]
    private IJSRuntime JS { get; set; } = null!;

    [Inject]
    private ConnectionInfos ConnectionInfos { get; set; } = null!;

    [Inject]
    private CallConnections CallConnections { get; set; } = null!;

    [Inject]
    private CallTerminations CallTerminations { get; set; } = null!;

    private Task<IJSObjectReference>? module;
    private DotNetObjectReference<InCallView<TArg>>? reference;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        var send = new Action<InCallView<TArg>, Command>((a, c) => a.Send(c));
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "in-call");
        __builder.OpenComponent<Remote.RemoteC<InCallView<TArg>>>(2);
        __builder.AddAttribute(3, "Args", this);
        __builder.AddAttribute(4, "View", View);
        __builder.AddAttribute(5, "Send", send);
        __builder.CloseComponent();
        __builder.OpenComponent<Local.LocalC<InCallView<TArg>>>(6);
        __builder.AddAttribute(7, "Args", this);
        __builder.AddAttribute(8, "View", View);
        __builder.AddAttribute(9, "Send", send);
        __builder.CloseComponent();
        __builder.OpenComponent<Controls.Controls<InCallView<TArg>>>(10);
        __builder.AddAttribute(11, "Args", this);
        __builder.AddAttribute(12, "View", View);
        __builder.AddAttribute(13, "Send", send);
        __builder.CloseComponent();
        __builder.OpenElement(14, "button");
        __builder.AddAttribute(15, "type", "button");
        __builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Send(Command.HangUp)));
        // The same label as the calling view's abort, which sends HangUp too.
        __builder.AddContent(17, Resource.abort);
        __builder.CloseElement();
        __builder.CloseElement();
    }

    /// <summary>
    /// The call starts once the view's video elements are in the page.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender)
        {
            return;
        }
        var info = await ConnectionInfos.FirstAsync();
        var server = info.ServerInfo;
        reference = DotNetObjectReference.Create(this);
        module = JS.InvokeAsync<IJSObjectReference>("import", "./webrtc.js").AsTask();
        await (await module).InvokeVoidAsync("call", new
        {
            address = server.SipServerAddress,
            port = server.WssServerPort,
            segment = server.WssServerSegment,
            stun = server.EnableIce ? $"stun:{server.StunServerAddress}:{server.StunServerPort}" : null,
            user = info.SipAccountInfo.UserName,
            number = info.CallPhoneNumber.Item,
        }, reference);
    }

    [JSInvokable]
    public void Connected() => CallConnections.OnNext(Unit.Default);

    [JSInvokable]
    public void Ended() => CallTerminations.OnNext(Unit.Default);

    /// <summary>
    /// Sends BYE unless the call has ended already; a closed web view has ended it with its socket.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        try
        {
            if (module is not null)
            {
                await (await module).InvokeVoidAsync("hangUp");
            }
        }
        catch (JSDisconnectedException)
        {
        }
        reference?.Dispose();
    }
}
