/*
 * Renders a received address message by wrapping its sender, address key and receive time into an
 * address body and handing that to the shared message view. The resolved address is then rewrapped
 * as a received online message. The same environment goes both to the shared view and to the
 * reader it returns, and the shared view's writer output is carried through unchanged.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.Shared.MobileUser;
using GarteNex.T.OnlineMessage;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item
{
    public static partial class ViewModule
    {
        /// <summary>
        /// The error, environment and output type parameters are only forwarded to the shared
        /// message view, while the result is fixed to phone-number senders, address views and
        /// employee keys.
        /// </summary>
        public static Writer<
            ViewOutput<
                EntityTarget,
                TMessage,
                AppViewOutputValue<TOutputA, TOutputB>>,
            FSharpResult<
                OnlineMessage<PhoneNumber, AddressView, GarteNex.Shared.Employee.Key>,
                ViewError<
                    EntityStatusView<Unit>,
                    EntityStatusView<string>,
                    TErrorA,
                    TErrorB,
                    TErrorC>>>
            View<TErrorA, TErrorB, TErrorC, TEnvA, TEnvB, TEnvC, TMessage, TOutputA, TOutputB>(
            ViewEnvironment<State, TEnvA, AuthenticatedIdentity, TEnvB, TEnvC> environment,
            ReceivedOnlineMessage<PhoneNumber, AddressKey> received)
        {
            // The sender is passed twice, once on the address body and once inside the received
            // body whose address key the shared view turns into an address view; invoking the
            // reader with the environment runs that view immediately.
            var response = MessageModule.View<TErrorA, TErrorB, TErrorC, TEnvA, TEnvB, TEnvC, TMessage, TOutputA, TOutputB>(
                        environment,
                        new AddressBody<AddressKey>(
                            received.From,
                            new ReceivedBody<AddressView>(
                                received.Body,
                                received.From),
                            received.TimeReceived))
                    .Reader.Invoke(environment);
            // ResultModule.Map rewrites only a success, so a view error passes through as it is;
            // on success the resolved body is paired again with the original sender and receive
            // time.
            return new Writer<ViewOutput<EntityTarget, TMessage, AppViewOutputValue<TOutputA, TOutputB>>, FSharpResult<OnlineMessage<PhoneNumber, AddressView, GarteNex.Shared.Employee.Key>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                ResultModule.Map(
                    FSharpFunc<ReceivedBody<AddressView>, OnlineMessage<PhoneNumber, AddressView, GarteNex.Shared.Employee.Key>>.FromConverter(
                        a => OnlineMessage<PhoneNumber, AddressView, GarteNex.Shared.Employee.Key>.NewReceived(
                            new ReceivedOnlineMessage<PhoneNumber, AddressView>(
                                received.From,
                                a,
                                received.TimeReceived))),
                    response.Value),
                response.Output
            );
        }
    }
}
