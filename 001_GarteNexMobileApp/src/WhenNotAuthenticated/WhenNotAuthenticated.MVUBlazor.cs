/*
 * Picks which sign-in step to render from the View union: agreement, phone-number entry, code
 * entry or closed. It adds only the matching child component, with no wrapping element, and passes
 * it the case's item. It also passes a mapping that wraps the child's Command into this
 * component's Command. Every step's action therefore reaches this component's Send tagged with the
 * step it came from.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Agreement = GarteNex.Mobile.App.WhenNotAuthenticated.Agreement;
using Closed = GarteNex.Mobile.App.WhenNotAuthenticated.Closed;
using GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry;
using GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry;
using GarteNex.Platform.Mvu;

public class WhenNotAuthenticated<TArg> : PureComponentBase<TArg, View, Command>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // A View outside these four cases renders nothing at all. Each branch uses its own block
        // of sequence numbers.
        switch (this.View)
        {
            case View.Agreement { Item: var arg }:
                    // Agreement commands arrive here as Command.NewAgreement(c). The other
                    // branches follow the same pattern with their own wrapper.
                    __Blazor.GarteNex.Mobile.App.WhenNotAuthenticated.WhenNotAuthenticated.TypeInference.CreateAgreement_0<WhenNotAuthenticated<TArg>>(__builder, 0, 1, this, 2, arg, 3, (global::System.Action<global::GarteNex.Mobile.App.WhenNotAuthenticated.WhenNotAuthenticated<TArg>, global::GarteNex.Mobile.App.WhenNotAuthenticated.Agreement.Command>)((a, c) => a.Send(Command.NewAgreement(c))));

                break;
                
            case View.PhoneNumberEntry { Item: var arg1 }:
                    __Blazor.GarteNex.Mobile.App.WhenNotAuthenticated.WhenNotAuthenticated.TypeInference.CreatePhoneNumberEntry_1<WhenNotAuthenticated<TArg>>(__builder, 4, 5, this, 6, arg1, 7, (global::System.Action<global::GarteNex.Mobile.App.WhenNotAuthenticated.WhenNotAuthenticated<TArg>, global::GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry.Command>)((a, c) => a.Send(Command.NewPhoneNumberEntry(c))));

                break;
                
            case View.VerificationCodeEntry { Item: var arg2 }:
                    __Blazor.GarteNex.Mobile.App.WhenNotAuthenticated.WhenNotAuthenticated.TypeInference.CreateVerificationCodeEntry_2<WhenNotAuthenticated<TArg>>(__builder, 8, 9, this, 10, arg2, 11, (global::System.Action<global::GarteNex.Mobile.App.WhenNotAuthenticated.WhenNotAuthenticated<TArg>, global::GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry.Command>)((a, c) => a.Send(Command.NewVerificationCodeEntry(c))));

                break;
                
            // The Closed child renders nothing but sends Reset when it starts, which arrives here
            // as Command.NewClosed.
            case View.Closed { Item: var arg3 }:
                    __Blazor.GarteNex.Mobile.App.WhenNotAuthenticated.WhenNotAuthenticated.TypeInference.CreateClosed_3<WhenNotAuthenticated<TArg>>(__builder, 12, 13, this, 14, arg3, 15, (global::System.Action<global::GarteNex.Mobile.App.WhenNotAuthenticated.WhenNotAuthenticated<TArg>, global::GarteNex.Mobile.App.WhenNotAuthenticated.Closed.Command>)((a, c) => a.Send(Command.NewClosed(c))));

                break;
        }
    }
}
