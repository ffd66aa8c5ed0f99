using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using AppState = GarteNex.Mobile.App.Shared.State;
using PhoneNumber = GarteNex.Shared.PhoneNumber;
using EmployeeKey = GarteNex.Shared.Employee.Key;
using MessageKey = GarteNex.Shared.OnlineMessage.Key;
using MessageState = GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item
{
    public static partial class ViewModule
    {
        internal sealed partial class MapToView<g, h, i, a, b, c, d, e, f>
            : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>,
                Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                    FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>
        {
            /// <summary>
            /// The reader yields an optional message, so a missing message reaches CreateView as
            /// an empty option inside Ok, not as an error.
            /// </summary>
            internal MapToView(
                Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>,
                    Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                        FSharpResult<FSharpValueOption<GarteNex.T.OnlineMessage.OnlineMessage<PhoneNumber, AddressView, EmployeeKey>>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>> ma)
            {
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>> Invoke(
                ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment)
            {
                // The reader runs once per call, and the result and output used below both come
                // from that one run.
                var message = ma.Reader.Invoke(environment);
                // Only an Ok value goes through CreateView, so an error from the reader reaches
                // the caller unchanged. The reader's output is carried over as it is, so nothing
                // it reported is dropped.
                return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                    FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>(
                    ResultModule.Map<FSharpValueOption<GarteNex.T.OnlineMessage.OnlineMessage<PhoneNumber, AddressView, EmployeeKey>>, View,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>(
                        CreateView.Instance, message.Value),
                    message.Output);
            }
        }

        internal sealed partial class ViewMessageState<g, h, i, a, b, c, d, e, f>
            : FSharpFunc<Versioned<Int64Version, MessageState>,
                Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                    FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>
        {
            public MessageKey key;

            public ViewInfo.Builder builder;

            public ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment;

            /// <summary>
            /// Holds the message key, builder and environment for when this function is applied to
            /// a versioned message state.
            /// </summary>
            internal ViewMessageState(MessageKey key, ViewInfo.Builder builder,
                ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment)
            {
                this.key = key;
                this.builder = builder;
                this.environment = environment;
            }
        }
    }
}
