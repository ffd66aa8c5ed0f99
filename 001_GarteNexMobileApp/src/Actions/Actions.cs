/*
 * Renders one child panel for whichever case the current View holds, and routes that child's
 * commands back up through this component. Each case opens the matching child component and passes
 * three attributes. Arg is this component. View is the case's payload. Send wraps the child's own
 * command in the matching case of this component's Command type and then calls Send here. As a
 * result, every child command reaches this component's update loop as one of its own commands, and
 * nested state stays in a single tree.
 */
using System;
using Microsoft.AspNetCore.Components.Web;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Actions.Chat;
using GarteNex.Mobile.App.Actions.Survey;
using GarteNex.Mobile.App.Actions.Call;
using GarteNex.Mobile.App.Actions.TermsAndConditions;
using GarteNex.Mobile.App.Actions.VideoCall;
using GarteNex.Mobile.App.Actions.ContactUs;
using GarteNex.Mobile.App.Actions.AboutUs;
using GarteNex.Mobile.App.Actions.Sos;
using GarteNex.Mobile.App.Actions.Instructions;
using GarteNex.Mobile.App.Actions.Language;

#nullable enable

namespace GarteNex.Mobile.App.Actions
{
    /// <summary>
    /// Ten View cases are rendered, but only the Call, TermsAndConditions, AboutUs, ContactUs and
    /// Survey sections are declared as Panel implementations on this type.
    /// </summary>
    public class Actions<TArg> : PureComponentBase<TArg, View, Command>,
        Panel<Actions<TArg>, Call.View, Call.Command>, Panel<Actions<TArg>, TermsAndConditions.View, TermsAndConditions.Command>, Panel<Actions<TArg>, AboutUs.View, AboutUs.Command>, Panel<Actions<TArg>, ContactUs.View, ContactUs.Command>, Panel<Actions<TArg>, Survey.View, Survey.Command>
    {
        /// <summary>
        /// Each branch uses its own block of sequence numbers and its own component type. When View
        /// moves to a different case, the diff treats the frame as a new component instead of
        /// trying to reuse the previous child.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // A View value that matches none of the cases renders nothing at all, because the
            // switch has no default branch.
            switch (View)
            {
                case View.Call v:
                    __builder.OpenComponent<Call.Call<Actions<TArg>>>(0);
                    __builder.AddAttribute(1, "Arg", this);
                    __builder.AddAttribute(2, "View", v.Item);
                    // The delegate is given the Actions instance as its first argument instead of
                    // capturing this. The wrapping is fixed per case: a Call command always comes
                    // back as Command.NewCall(c).
                    __builder.AddAttribute(3, "Send", new Action<Actions<TArg>, Call.Command>((a, c) => a.Send(Command.NewCall(c))));
                    __builder.CloseComponent();
                    break;
                case View.Sos v:
                    __builder.OpenComponent<Sos.Sos<Actions<TArg>>>(4);
                    __builder.AddAttribute(5, "Arg", this);
                    __builder.AddAttribute(6, "View", v.Item);
                    __builder.AddAttribute(7, "Send", new Action<Actions<TArg>, Sos.Command>((a, c) => a.Send(Command.NewSos(c))));
                    __builder.CloseComponent();
                    break;
                case View.VideoCall v:
                    __builder.OpenComponent<VideoCall.VideoCall<Actions<TArg>>>(8);
                    __builder.AddAttribute(9, "Arg", this);
                    __builder.AddAttribute(10, "View", v.Item);
                    __builder.AddAttribute(11, "Send", new Action<Actions<TArg>, VideoCall.Command>((a, c) => a.Send(Command.NewVideoCall(c))));
                    __builder.CloseComponent();
                    break;
                case View.TermsAndConditions v:
                    __builder.OpenComponent<TermsAndConditions.TermsAndConditions<Actions<TArg>>>(12);
                    __builder.AddAttribute(13, "Arg", this);
                    __builder.AddAttribute(14, "View", v.Item);
                    __builder.AddAttribute(15, "Send", new Action<Actions<TArg>, TermsAndConditions.Command>((a, c) => a.Send(Command.NewTermsAndConditions(c))));
                    __builder.CloseComponent();
                    break;
                case View.Language v:
                    __builder.OpenComponent<Language.Language<Actions<TArg>>>(16);
                    __builder.AddAttribute(17, "Arg", this);
                    __builder.AddAttribute(18, "View", v.Item);
                    __builder.AddAttribute(19, "Send", new Action<Actions<TArg>, Language.Command>((a, c) => a.Send(Command.NewLanguage(c))));
                    __builder.CloseComponent();
                    break;
                case View.Chat v:
                    __builder.OpenComponent<Chat.Chat<Actions<TArg>>>(20);
                    __builder.AddAttribute(21, "Arg", this);
                    __builder.AddAttribute(22, "View", v.Item);
                    __builder.AddAttribute(23, "Send", new Action<Actions<TArg>, Chat.Command>((a, c) => a.Send(Command.NewChat(c))));
                    __builder.CloseComponent();
                    break;
                case View.AboutUs v:
                    __builder.OpenComponent<AboutUs.AboutUs<Actions<TArg>>>(24);
                    __builder.AddAttribute(25, "Arg", this);
                    __builder.AddAttribute(26, "View", v.Item);
                    __builder.AddAttribute(27, "Send", new Action<Actions<TArg>, AboutUs.Command>((a, c) => a.Send(Command.NewAboutUs(c))));
                    __builder.CloseComponent();
                    break;
                case View.Instructions v:
                    __builder.OpenComponent<Instructions.Instructions<Actions<TArg>>>(28);
                    __builder.AddAttribute(29, "Arg", this);
                    __builder.AddAttribute(30, "View", v.Item);
                    __builder.AddAttribute(31, "Send", new Action<Actions<TArg>, Instructions.Command>((a, c) => a.Send(Command.NewInstructions(c))));
                    __builder.CloseComponent();
                    break;
                case View.ContactUs v:
                    __builder.OpenComponent<ContactUs.ContactUs<Actions<TArg>>>(32);
                    __builder.AddAttribute(33, "Arg", this);
                    __builder.AddAttribute(34, "View", v.Item);
                    __builder.AddAttribute(35, "Send", new Action<Actions<TArg>, ContactUs.Command>((a, c) => a.Send(Command.NewContactUs(c))));
                    __builder.CloseComponent();
                    break;
                case View.Survey v:
                    __builder.OpenComponent<Survey.Survey<Actions<TArg>>>(36);
                    __builder.AddAttribute(37, "Arg", this);
                    __builder.AddAttribute(38, "View", v.Item);
                    __builder.AddAttribute(39, "Send", new Action<Actions<TArg>, Survey.Command>((a, c) => a.Send(Command.NewSurvey(c))));
                    __builder.CloseComponent();
                    break;
            }
        }
    }
}
