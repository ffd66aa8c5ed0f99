using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Actions.VideoCall.InCall
{
    /// <summary>
    /// This is a template, and will not be called directly. 
    /// </summary>
    public abstract class Template<TArg> :
        PureComponentBase<TArg, View, Command>
    { }
    /// <summary>
    /// Renders the concrete Template subclass supplied for the in-call view.
    /// </summary>
    public sealed class InCallC<TArg> :
        PureComponentContainer<TArg, View, Command, Template<TArg>>
    { }
}
