/*
 * Chooses the child screen for the current call phase. A Calling view renders the Calling
 * component, an InCall view renders the InCallC container, and any other case renders nothing.
 */
using System;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Actions.VideoCall
{
    public class VideoCall<TArg> :
        PureComponentBase<TArg, View, Command>
    {
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            switch (View)
            {
                case View.Calling { Item: var vc }:
                    __builder.OpenComponent<Calling.Calling<VideoCall<TArg>>>(0);
                    __builder.AddAttribute(1, "Args", this);
                    __builder.AddAttribute(2, "View", vc);
                    // Each child gets this component as Args and a Send that wraps the child's
                    // command in the parent case (NewCalling or NewInCall) before calling this
                    // component's Send. That is how child input reaches the parent's update.
                    __builder.AddAttribute(3, "Send", new Action<VideoCall<TArg>, Calling.Command>((a, c) => a.Send(Command.NewCalling(c))));
                    __builder.CloseComponent();
                    break;

                case View.InCall { Item: var vic }:
                    __builder.OpenComponent<InCall.InCallC<VideoCall<TArg>>>(4);
                    __builder.AddAttribute(5, "Args", this);
                    __builder.AddAttribute(6, "View", vic);
                    __builder.AddAttribute(7, "Send", new Action<VideoCall<TArg>, InCall.Command>((a, c) => a.Send(Command.NewInCall(c))));
                    __builder.CloseComponent();
                    break;
            }
        }
    }
}
