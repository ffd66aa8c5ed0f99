/*
 * Renders only the Profile page, fed from View.Profile, with no choice of case and no wrapping
 * element. Each Profile command is wrapped by Command.NewProfile and sent through this component's
 * Send.
 */
namespace GarteNex.Mobile.App.WhenProfileNotFilled;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Pages.Profile;
using GarteNex.Platform.Mvu;

public class WhenProfileNotFilled<TArg> : PureComponentBase<TArg, View, Command>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __Blazor.GarteNex.Mobile.App.WhenProfileNotFilled.WhenProfileNotFilled.TypeInference.CreateProfile_0<WhenProfileNotFilled<TArg>>(__builder, 0, 1, this, 2, this.View.Profile, 3, (global::System.Action<global::GarteNex.Mobile.App.WhenProfileNotFilled.WhenProfileNotFilled<TArg>, global::GarteNex.Mobile.App.Pages.Profile.Command>)((a, c) => a.Send(Command.NewProfile(c))));
    }
}
