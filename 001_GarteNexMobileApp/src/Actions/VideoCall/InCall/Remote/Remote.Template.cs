using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Actions.VideoCall.InCall.Remote
{
    /// <summary>
    /// This is a template, and will not be called directly. 
    /// </summary>
    public abstract class Template<TArg> :
        PureComponentBase<TArg, View, Command>
    { }
    /// <summary>
    /// Container that renders whichever Template subclass is supplied for the remote video.
    /// </summary>
    public sealed class RemoteC<TArg> :
        PureComponentContainer<TArg, View, Command, Template<TArg>>
    { }
}
