using Microsoft.AspNetCore.Components.Rendering;

namespace GarteNex.Mobile.WebRtc.Client;

/// <summary>
/// The camera's own video, muted; the web view's WebRTC client (webrtc.js) shows it by its id.
/// </summary>
public sealed class LocalVideo<TArg> : GarteNex.Mobile.App.Actions.VideoCall.InCall.Local.Template<TArg>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "video");
        __builder.AddAttribute(1, "id", "local-video");
        __builder.AddAttribute(2, "autoplay", true);
        __builder.AddAttribute(3, "muted", true);
        __builder.AddAttribute(4, "playsinline", true);
        __builder.CloseElement();
    }
}
