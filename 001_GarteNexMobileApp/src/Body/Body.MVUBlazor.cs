/*
 * Renders the app's main content area: one main element that holds the page the View union
 * selects, which is Main, Profile or Recommendations. Each page gets the item carried by its case
 * and a mapping that wraps the page's own Command into this component's Command before Send. Every
 * page action therefore travels up through Body, tagged with the page it came from.
 */
namespace GarteNex.Mobile.App.Body;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Platform.Mvu;
using Main = GarteNex.Mobile.App.Pages.Main;
using Profile = GarteNex.Mobile.App.Pages.Profile;
using Recommendations = GarteNex.Mobile.App.Pages.Recommendations;

public class Body<TArg> : PureComponentBase<TArg, View, Command>
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "main");
        {
            // A View that matches none of the three cases leaves main empty. Each branch uses its
            // own block of sequence numbers, so one page's frames are never mixed up with
            // another's.
            switch (this.View)
            {
                case View.Main { Item: var arg }:
                    // The mapping takes a Body and a Main page command c and sends
                    // Command.NewMain(c). The other two branches do the same with their own
                    // wrapper.
                    __Blazor.GarteNex.Mobile.App.Body.Body.TypeInference.CreateGarteNex_Mobile_App_Pages_Main_Main_0<Body<TArg>>(__builder, 2, 3, arg, 4, this, 5, (global::System.Action<global::GarteNex.Mobile.App.Body.Body<TArg>, global::GarteNex.Mobile.App.Pages.Main.Command>)((a, c) => a.Send(Command.NewMain(c))));
                    break;
                    
                case View.Profile { Item: var arg1 }:
                    __Blazor.GarteNex.Mobile.App.Body.Body.TypeInference.CreateProfile_1<Body<TArg>>(__builder, 6, 7, arg1, 8, this, 9, (global::System.Action<global::GarteNex.Mobile.App.Body.Body<TArg>, global::GarteNex.Mobile.App.Pages.Profile.Command>)((a, c) => a.Send(Command.NewProfile(c))));
                    break;
                    
                case View.Recommendations { Item: var arg2 }:
                    __Blazor.GarteNex.Mobile.App.Body.Body.TypeInference.CreateRecommendations_2<Body<TArg>>(__builder, 10, 11, arg2, 12, this, 13, (global::System.Action<global::GarteNex.Mobile.App.Body.Body<TArg>, global::GarteNex.Mobile.App.Pages.Recommendations.Command>)((a, c) => a.Send(Command.NewRecommendations(c))));
                    break;
            }
            
            ;
        }
        __builder.CloseElement();
    }
}
