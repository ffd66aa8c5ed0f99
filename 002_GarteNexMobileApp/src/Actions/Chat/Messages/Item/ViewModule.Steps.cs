using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.T.OnlineMessage;
using AppState = GarteNex.Mobile.App.Shared.State;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
using GeorgianAddress = GarteNex.Shared.GeorgianAddress;
using MessageKey = GarteNex.Shared.OnlineMessage.Key;
using MessageState = GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>;
using PhoneNumber = GarteNex.Shared.PhoneNumber;
using EmployeeKey = GarteNex.Shared.Employee.Key;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item;

public static partial class ViewModule
{
    /// <summary>
    /// The view of one message of the chat, looked up by its key: the message is asked for (its
    /// target goes to the output), its stored state is read, and the message is shown as it is
    /// stored, except that an address it refers to is looked up in the user's profile and a message
    /// of the operator not yet read is reported as unread.
    /// </summary>
    public static ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>, View> info<a, b, c, d, e, f, g, h, i>(MessageKey key)
    {
        ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
        EntityTarget target = EntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewOnlineMessage(key));
        var empty = Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>();
        var targetOutput = new ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>(empty.Expiration, MList<EntityTarget>.NewMList(ImmutableList.Create(target)), empty.ConnectivityIssues, empty.RedirectLocation, empty.Value);
        var told = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewOk(null), targetOutput);
        var tell = new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>(new ReturnUnit<g, h, i, a, b, c, d, e, f>(told));
        var state = new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>(new ReadState<g, h, i, a, b, c, d, e, f>(new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, AppState>(GetState<a, b, c>.Instance)));
        var entityInfo = new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, MessageState>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>(new LoadMessage<g, h, i, a, b, c, d, e, f>(key, tell, state));
        var messageState = new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>(new ResolveMessageState<g, h, i, a, b, c, d, e, f>(entityInfo));
        return new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>, View>(
            new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>(
                new MessageViewReader<g, h, i, a, b, c, d, e, f>(key, builder, messageState)));
    }

    /// <summary>
    /// A saved address as the chat shows it: the region is the one the district lies in. No
    /// address gives none.
    /// </summary>
    public static FSharpValueOption<GarteNex.P.MobileUser.AddressValue<AddressOption>> mapGeorgianAddressToAddressOption(FSharpValueOption<GarteNex.P.MobileUser.AddressValue<GeorgianAddress>> addressValue)
    {
        if (addressValue.IsNone)
        {
            return FSharpValueOption<GarteNex.P.MobileUser.AddressValue<AddressOption>>.ValueNone;
        }
        GarteNex.P.MobileUser.AddressValue<GeorgianAddress> value = addressValue.Item;
        GarteNex.P.MobileUser.Address<GeorgianAddress> address = value.Address;
        GeorgianAddress content = address.Content;
        var option = new AddressOption(GarteNex.Shared.GeorgianAddressModule.DistrictModule.regionOf(content.District), content.District, content.Line);
        return FSharpValueOption<GarteNex.P.MobileUser.AddressValue<AddressOption>>.NewValueSome(
            new GarteNex.P.MobileUser.AddressValue<AddressOption>(new GarteNex.P.MobileUser.Address<AddressOption>(address.Type, option, address.Location), value.Order));
    }

    /// <summary>
    /// A received body as the chat shows it. Only an address body changes (see
    /// AddressByInitiatorKey); every other body is shown as it came.
    /// </summary>
    internal static ReceivedBody<AddressView> receivedBodyOf(ReceivedBody<AddressKey> body) =>
        body switch
        {
            ReceivedBody<AddressKey>.Text text => ReceivedBody<AddressView>.NewText(text.Item),
            ReceivedBody<AddressKey>.Location location => ReceivedBody<AddressView>.NewLocation(location.Item),
            ReceivedBody<AddressKey>.CallLocation callLocation => ReceivedBody<AddressView>.NewCallLocation(callLocation.Item),
            ReceivedBody<AddressKey>.AudioCallLocation audioCallLocation => ReceivedBody<AddressView>.NewAudioCallLocation(audioCallLocation.Item),
            ReceivedBody<AddressKey>.VideoCallLocation videoCallLocation => ReceivedBody<AddressView>.NewVideoCallLocation(videoCallLocation.Item),
            ReceivedBody<AddressKey>.SosSignal sosSignal => ReceivedBody<AddressView>.NewSosSignal(sosSignal.Item),
            _ => throw new ArgumentOutOfRangeException(nameof(body), body, null)
        };

    internal sealed partial class LoadMessage<g, h, i, a, b, c, d, e, f>
    {
        /// <summary>
        /// Asks for the message first, then reads the state and looks the message up in it; the
        /// outputs of both steps are kept in that order and the first error ends the lookup.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, MessageState>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment)
        {
            var told = ma.Reader.Invoke(environment);
            if (told.Value.IsError)
            {
                return new(FSharpResult<EntityInfo<string, Versioned<Int64Version, MessageState>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewError(told.Value.ErrorValue), told.Output);
            }
            var read = mb.Reader.Invoke(environment);
            var output = ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(told.Output, read.Output);
            return new(
                read.Value.IsError
                    ? FSharpResult<EntityInfo<string, Versioned<Int64Version, MessageState>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewError(read.Value.ErrorValue)
                    : FSharpResult<EntityInfo<string, Versioned<Int64Version, MessageState>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewOk(EntityTargetModule.T.OnlineMessage.TStoredEntityTarget.EntityInfo__(key, read.Value.ResultValue)),
                output);
        }
    }

    internal sealed partial class BindMessageState<g, h, i, a, b, c, d, e, f>
    {
        /// <summary>
        /// Runs the unit step, then the message step; an error of the first ends it, and the
        /// outputs of both are kept in that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment)
        {
            var first = ma.Reader.Invoke(environment);
            if (first.Value.IsError)
            {
                return new(FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewError(first.Value.ErrorValue), first.Output);
            }
            var second = mb.Reader.Invoke(environment);
            return new(second.Value, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(first.Output, second.Output));
        }
    }

    internal sealed partial class EntityValueReader<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TValue1, TValue2>
    {
        /// <summary>
        /// Reads the entity info of the profile, then its stored state (see
        /// EntityViewInfo.anySuccess): nothing loaded yet is Absent, only an error is Failed, and an
        /// error not older than the last load still gives the loaded state with the connectivity flag
        /// raised.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue1, TValue2>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<AppState, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3> environment) =>
            EntityViewInfo.anySuccess(new ViewInfo<ViewEnvironment<AppState, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValue1, TValue2>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>, EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>>(reader))
                .ViewInfo.Reader.Invoke(environment);
    }

    /// <summary>
    /// Turns the looked-up entity info of the message into its stored state (see MessageStateOfEntityInfo): nothing
    /// loaded yet is Absent, only an error is Failed, and an error not older than the last load
    /// still gives the loaded state with the connectivity flag raised.
    /// </summary>
    [Serializable]
    internal sealed class ResolveMessageState<g, h, i, a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, MessageState>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>> reader;

        [DebuggerNonUserCode]
        internal ResolveMessageState(Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, MessageState>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>> reader)
        {
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment)
        {
            var entityInfo = reader.Reader.Invoke(environment);
            if (entityInfo.Value.IsError)
            {
                return new(FSharpResult<Versioned<Int64Version, MessageState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewError(entityInfo.Value.ErrorValue), entityInfo.Output);
            }
            var resolved = new MessageStateOfEntityInfo<g, h, i, a, b, c, d, e, f>(environment).Invoke(entityInfo.Value.ResultValue);
            return new(resolved.Value, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>.Append(entityInfo.Output, resolved.Output));
        }
    }

    internal sealed partial class MessageViewReader<G, H, I, A, B, C, D, E, F>
    {
        /// <summary>
        /// Reads the stored state of the message, then builds its view (see ViewMessageState); an
        /// error of the read ends it, and the outputs of both are kept in that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, D, AppViewOutputValue<E, F>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, G, H, I>>> Invoke(ViewEnvironment<AppState, A, AuthenticatedIdentity, B, C> environment)
        {
            var messageState = reader.Reader.Invoke(environment);
            if (messageState.Value.IsError)
            {
                return new(FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, G, H, I>>.NewError(messageState.Value.ErrorValue), messageState.Output);
            }
            var view = new ViewMessageState<G, H, I, A, B, C, D, E, F>(key, _viewInfo, environment).Invoke(messageState.Value.ResultValue);
            return new(view.Value, ViewOutput<EntityTarget, D, AppViewOutputValue<E, F>>.Append(messageState.Output, view.Output));
        }
    }

    internal sealed partial class ViewMessageState<g, h, i, a, b, c, d, e, f>
    {
        /// <summary>
        /// A message of the operator is shown as it is; while its status is not Read, its key goes
        /// to the output as unread, so the app marks it read. A message of the user is shown with
        /// the address it refers to looked up in the user's own profile. No message shows none.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>> Invoke(Versioned<Int64Version, MessageState> messageState)
        {
            FSharpValueOption<OnlineMessage<PhoneNumber, AddressKey, EmployeeKey>> stored = GarteNex.T.OnlineMessage.State.onlineMessageOptionOf(messageState.Item);
            var empty = Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>();
            FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<FSharpValueOption<OnlineMessage<PhoneNumber, AddressView, EmployeeKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>> message;
            if (stored.IsNone)
            {
                message = new ReturnOptionalMessageResult<g, h, i, a, b, c, d, e, f>(new(FSharpResult<FSharpValueOption<OnlineMessage<PhoneNumber, AddressView, EmployeeKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewOk(FSharpValueOption<OnlineMessage<PhoneNumber, AddressView, EmployeeKey>>.ValueNone), empty));
            }
            else if (stored.Item is OnlineMessage<PhoneNumber, AddressKey, EmployeeKey>.Sent sent)
            {
                FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>> read;
                if (sent.Item.Status is OnlineMessageStatus.Read)
                {
                    read = new ReturnOtherUnitResult<g, h, i, a, b, c, d, e, f>(new(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewOk(null), empty));
                }
                else
                {
                    AppViewOutputValue<e, f> value = empty.Value;
                    var unread = new AppViewOutputValue<e, f>(value.ctz, value.cua, value.cub, value.cuc, value.cud, MSet<MessageKey>.NewMSet(SetModule.Singleton(key)), value.cuf);
                    read = new ReturnUnitResult<g, h, i, a, b, c, d, e, f>(new(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewOk(null), empty.WithNewValue(unread)));
                }
                var sentMessage = new MapToSentMessage<g, h, i, a, b, c, d, e, f>(sent.Item, new(read));
                message = new MapToOptionalMessage<g, h, i, a, b, c, d, e, f>(new(sentMessage));
            }
            else
            {
                ReceivedOnlineMessage<PhoneNumber, AddressKey> received = ((OnlineMessage<PhoneNumber, AddressKey, EmployeeKey>.Received)stored.Item).Item;
                Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ReceivedBody<AddressView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>> body =
                    received.Body is ReceivedBody<AddressKey>.Address address
                        ? new AddressByInitiatorKey<g, h, i, a, b, c, d, e, f>(address.Item, builder, environment).Invoke(environment.Identity.Initiator)
                        : new(FSharpResult<ReceivedBody<AddressView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>.NewOk(receivedBodyOf(received.Body)), empty);
                var receivedMessage = ResultModule.Map(
                    FSharpFunc<ReceivedBody<AddressView>, FSharpValueOption<OnlineMessage<PhoneNumber, AddressView, EmployeeKey>>>.FromConverter(shown =>
                        FSharpValueOption<OnlineMessage<PhoneNumber, AddressView, EmployeeKey>>.NewValueSome(
                            OnlineMessage<PhoneNumber, AddressView, EmployeeKey>.NewReceived(new ReceivedOnlineMessage<PhoneNumber, AddressView>(received.From, shown, received.TimeReceived)))),
                    body.Value);
                message = new ReturnOptionalMessageResult<g, h, i, a, b, c, d, e, f>(new(receivedMessage, body.Output));
            }
            return new MapToView<g, h, i, a, b, c, d, e, f>(new(message)).Invoke(environment);
        }
    }
}
