using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Mobile.WebRtc.Client;

/// <summary>
/// The far side's video; the web view's WebRTC client (webrtc.js) shows it by its id.
/// </summary>
public sealed class RemoteVideo<TArg> : GarteNex.Mobile.App.Actions.VideoCall.InCall.Remote.Template<TArg>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "video");
        __builder.AddAttribute(1, "id", "remote-video");
        __builder.AddAttribute(2, "autoplay", true);
        __builder.AddAttribute(3, "playsinline", true);
        __builder.CloseElement();
    }
}
