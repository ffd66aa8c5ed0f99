/*
 * Builds the chat input view from the application state: the status of the last text message sent,
 * the status of the last current location sent, and the ordered addresses of the user's profile.
 * Each step is a reader over the view environment yielding a writer, that is, a result (Ok or a
 * view error) paired with output such as entity targets to ask for and a connectivity flag. Steps
 * run in sequence; the first error stops the steps after it, and the outputs of the steps that ran
 * are appended in run order. After a send, the message is asked for and its version checked, and a
 * too old or missing message makes the check fail with NotSupported, which the widening steps turn
 * into an under-way status.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Chat;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using AddressKey = GarteNex.Shared.MobileUser.AddressKey;
using GeorgianAddress = GarteNex.Shared.GeorgianAddress;
using MessageState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>;
using MessageInfo = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>;
using ProfileState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;
using SendLocationStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Chat.SendCurrentLocationCommandRequest, string>;
using SendMessageStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Chat.SendMessageCommandRequest, string>;
using ViewFailure = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App.Actions.Chat.Input;

public static partial class ViewModule
{
    /// <summary>
    /// The chat input: the state of the last text message sent, the state of the last current
    /// location sent, and the addresses of the user's profile (in their order) to send one of them.
    /// A send that succeeded is shown as under way until its message is in the local state, and the
    /// message is asked for meanwhile.
    /// </summary>
    public static ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, ViewOutput<EntityTarget, d, e>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, View> info<a, b, c, d, e, f, g, h>()
        where e : IMonoid<e> =>
        new(new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
            FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>.FromConverter(environment =>
            {
                // Output with nothing in it, used by the default statuses below so that a chat
                // with no command asks for nothing.
                var empty = Monoid.Empty<ViewOutput<EntityTarget, d, e>>();
                GarteNex.Mobile.App.Shared.Chat.State chat = environment.State.Chat;
                // With no send command in the chat state the status is Input with no attempt
                // (ValueNone) and empty output; otherwise SendMessageCommandStatus builds the step
                // from the command and it is run here with the environment.
                var sendMessage = chat.SendMessageCommand.IsSome
                    ? new SendMessageCommandStatus<f, g, h, a, b, c, d, e>(chat.SendMessageCommand).Invoke(null).ViewInfo.Reader.Invoke(environment)
                    : new(FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(SendMessageStatus.NewInput(new InputCommandStatus<SendMessageCommandRequest, string>(FSharpValueOption<InputCommandStatusAttempt<SendMessageCommandRequest, string>>.ValueNone))), empty);
                // On an error only this step's output is returned: the location and profile steps
                // are not run, so their targets are not asked for.
                if (sendMessage.Value.IsError)
                {
                    return new(FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(sendMessage.Value.ErrorValue), sendMessage.Output);
                }
                // Same choice as for the text message, made for the location command.
                var sendLocation = chat.SendCurrentLocationCommand.IsSome
                    ? new SendLocationCommandStatus<f, g, h, a, b, c, d, e>(chat.SendCurrentLocationCommand).Invoke(null).ViewInfo.Reader.Invoke(environment)
                    : new(FSharpResult<SendLocationStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(SendLocationStatus.NewInput(new InputCommandStatus<SendCurrentLocationCommandRequest, string>(FSharpValueOption<InputCommandStatusAttempt<SendCurrentLocationCommandRequest, string>>.ValueNone))), empty);
                // Appended before the error check, so the targets asked for by both command steps
                // reach the caller even when the location step fails.
                var output = ViewOutput<EntityTarget, d, e>.Append(sendMessage.Output, sendLocation.Output);
                if (sendLocation.Value.IsError)
                {
                    return new(FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(sendLocation.Value.ErrorValue), output);
                }
                // Profile of the initiator of the authenticated identity; its output, which asks
                // for the profile, follows the two command outputs.
                var profile = profileOf<f, g, h, a, b, c, d, e>(environment.Identity.Initiator).Reader.Invoke(environment);
                output = ViewOutput<EntityTarget, d, e>.Append(output, profile.Output);
                if (profile.Value.IsError)
                {
                    return new(FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(profile.Value.ErrorValue), output);
                }
                // Addresses are sorted ascending by Order; OrderBy is stable, so entries with
                // equal Order keep the order in which Addresses yields them. Each value is wrapped
                // in ValueSome, converted by mapGeorgianAddressToAddressOption, and the Item of
                // the result is paired with its key.
                var addresses = ListModule.OfSeq(
                    profile.Value.ResultValue.Item.Addresses
                        .OrderBy(entry => entry.Value.Order)
                        .Select(entry => new Identified<AddressKey, GarteNex.P.MobileUser.AddressValue<AddressOption>>(entry.Key, Messages.Item.ViewModule.mapGeorgianAddressToAddressOption(FSharpValueOption<GarteNex.P.MobileUser.AddressValue<GeorgianAddress>>.NewValueSome(entry.Value)).Item)));
                // Reached only when all three steps succeeded; the output carries every target
                // asked for.
                return new(FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(new View(sendMessage.Value.ResultValue, sendLocation.Value.ResultValue, addresses)), output);
            })));

    /// <summary>
    /// The profile of the user, asked for by its key: nothing loaded yet is Absent, only an error
    /// is Failed, and an error not older than the last load still gives the loaded profile with the
    /// connectivity flag raised (see ProfileOfEntityInfo).
    /// </summary>
    internal static Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> profileOf<f, g, h, a, b, c, d, e>(GarteNex.Shared.Initiator.Key key)
        where e : IMonoid<e>
    {
        // Target naming the mobile user entity with this key; it is the only target the asking
        // step lists.
        EntityTarget target = EntityTarget.NewP(GarteNex.Mobile.App.Shared.P.EntityTarget.NewMobileUser(key));
        var empty = Monoid.Empty<ViewOutput<EntityTarget, d, e>>();
        // Fixed writer: Ok with unit, and an output whose target list holds just this target,
        // every other part copied from the empty output.
        var told = new Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>(
            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(null),
            new ViewOutput<EntityTarget, d, e>(empty.Expiration, MList<EntityTarget>.NewMList(ImmutableList.Create(target)), empty.ConnectivityIssues, empty.RedirectLocation, empty.Value));
        // Step that ignores the environment and yields the fixed writer above, so asking for the
        // profile never fails.
        var tell = new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(new ReturnUnit<f, g, h, a, b, c, d, e>(told));
        // Step that reads the application state out of the environment.
        var state = new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<AppState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(new LiftState<f, g, h, a, b, c, d, e>(new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, AppState>(GetState<a, b, c>.Instance)));
        // Built from the key, the asking step and the state step; the profile is asked for before
        // the state is read, and both outputs are kept.
        var entityInfo = new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<EntityInfo<string, ProfileState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(new LoadEntityInfo<f, g, h, a, b, c, d, e>(key, tell, state));
        return new(FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>.FromConverter(environment =>
        {
            // The lookup runs with the environment of this call.
            var info = entityInfo.Reader.Invoke(environment);
            // A failed lookup skips resolution but still returns the output that asks for the
            // profile.
            if (info.Value.IsError)
            {
                return new(FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(info.Value.ErrorValue), info.Output);
            }
            // Resolution needs the environment as well as the entity info, so it is built on each
            // call.
            var resolved = new ProfileOfEntityInfo<f, g, h, a, b, c, d, e>(environment).Invoke(info.Value.ResultValue);
            // Lookup output first, then the resolution output, which may carry the raised
            // connectivity flag.
            return new(resolved.Value, ViewOutput<EntityTarget, d, e>.Append(info.Output, resolved.Output));
        }));
    }

    internal sealed partial class SequenceReaders<TKey, TArgument, TContext, TTargetKey, TEffect>
    {
        /// <summary>
        /// Runs ma, then mb; an error of the first ends it, and the outputs of both are kept in that
        /// order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TTargetKey, TEffect>, FSharpResult<Unit, ViewFailure>> Invoke(ViewEnvironment<AppState, TKey, AuthenticatedIdentity, TArgument, TContext> environment)
        {
            var first = ma.Reader.Invoke(environment);
            if (first.Value.IsError)
            {
                // Returned unchanged: mb is never run, so the output holds only what ma wrote.
                return first;
            }
            var second = mb.Reader.Invoke(environment);
            // Append keeps ma's entries ahead of mb's; mb's value or error becomes the result.
            return new(second.Value, ViewOutput<EntityTarget, TTargetKey, TEffect>.Append(first.Output, second.Output));
        }
    }

    internal sealed partial class VersionedReaderHandler<TEmail, TAddress, TEmployee, TNotification, TRequest>
    {
        /// <summary>
        /// Reads the message, then checks its version (see VersionedItemHandler); an error of the
        /// read ends it, and the outputs of both are kept in that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<MessageState, ViewFailure>> Invoke(ViewEnvironment<AppState, TEmail, AuthenticatedIdentity, TAddress, TEmployee> environment)
        {
            // The read step; its value is the message state to check.
            var message = reader.Reader.Invoke(environment);
            if (message.Value.IsError)
            {
                // A failed read is passed on as it is, with no version check.
                return message;
            }
            // The handler gets the expected version, the saved output and this environment, and
            // runs on the message just read.
            var checkedMessage = new VersionedItemHandler<TEmail, TAddress, TEmployee, TNotification, TRequest>(expectedVersion, output, environment).Invoke(message.Value.ResultValue);
            // Read output first, then whatever the handler wrote.
            return new(checkedMessage.Value, ViewOutput<EntityTarget, TNotification, TRequest>.Append(message.Output, checkedMessage.Output));
        }
    }

    internal sealed partial class ThenMessageState<TInput, TServices, TContext, TMessage, TLog>
    {
        /// <summary>
        /// Runs ma, then mb, which gives the value; an error of the first ends it, and the outputs
        /// of both are kept in that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TMessage, TLog>, FSharpResult<MessageState, ViewFailure>> Invoke(ViewEnvironment<AppState, TInput, AuthenticatedIdentity, TServices, TContext> environment)
        {
            var first = ma.Reader.Invoke(environment);
            if (first.Value.IsError)
            {
                // The value of ma is dropped; only its error is carried over, rebuilt as a result
                // of the message-state type, and mb is not run.
                return new(FSharpResult<MessageState, ViewFailure>.NewError(first.Value.ErrorValue), first.Output);
            }
            var second = mb.Reader.Invoke(environment);
            // mb gives both the value and the last part of the output.
            return new(second.Value, ViewOutput<EntityTarget, TMessage, TLog>.Append(first.Output, second.Output));
        }
    }

    /// <summary>
    /// Reads the sent message paired with the output written while it was asked for, then takes
    /// it only at expectedVersion or later (see EntityInfoHandler); an error of the read ends it.
    /// </summary>
    [Serializable]
    internal sealed class StampVersion<TEmail, TAddress, TEmployee, TNotification, TRequest> : FSharpFunc<ViewEnvironment<AppState, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<MessageState, ViewFailure>>>
        where TRequest : IMonoid<TRequest>
    {
        /// <summary>
        /// Lowest version the message must have to count as present.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        /// <summary>
        /// Yields the message info together with the output written while it was asked for.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<(MessageInfo, ViewOutput<EntityTarget, TNotification, TRequest>), ViewFailure>>> reader;

        [DebuggerNonUserCode]
        internal StampVersion(Int64Version expectedVersion, Reader<ViewEnvironment<AppState, TEmail, AuthenticatedIdentity, TAddress, TEmployee>, Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<(MessageInfo, ViewOutput<EntityTarget, TNotification, TRequest>), ViewFailure>>> reader)
        {
            this.expectedVersion = expectedVersion;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, TNotification, TRequest>, FSharpResult<MessageState, ViewFailure>> Invoke(ViewEnvironment<AppState, TEmail, AuthenticatedIdentity, TAddress, TEmployee> environment)
        {
            // Run once; the pair it yields goes on to the handler.
            var entity = reader.Reader.Invoke(environment);
            if (entity.Value.IsError)
            {
                // The error is carried into a message-state result with the read output; the
                // handler is not built.
                return new(FSharpResult<MessageState, ViewFailure>.NewError(entity.Value.ErrorValue), entity.Output);
            }
            // The whole pair, info and saved output, goes to EntityInfoHandler built with the
            // expected version and this environment.
            var message = new EntityInfoHandler<TEmail, TAddress, TEmployee, TNotification, TRequest>(expectedVersion, environment).Invoke(entity.Value.ResultValue);
            // Read output first, then the handler output.
            return new(message.Value, ViewOutput<EntityTarget, TNotification, TRequest>.Append(entity.Output, message.Output));
        }
    }

    /// <summary>
    /// After a send that succeeded: once the message is in the local state, the form is shown
    /// cleared; until then (NotSupported) it is shown as under way with the request sent. The
    /// output, which asks for the message, is kept either way.
    /// </summary>
    [Serializable]
    internal sealed class WidenError<EUX, EWX, EHD, ST, SS, HEADER, VAL, EX> : FSharpFunc<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>>>>
        where EX : IMonoid<EX>
    {
        /// <summary>
        /// Command held in the chat state; its Request is shown while the send is under way.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse> commandState;

        /// <summary>
        /// Inner step with the narrower error type; its Ok value is the status shown once it
        /// succeeds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<SendMessageStatus, ViewFailure>>> status;

        [DebuggerNonUserCode]
        internal WidenError(CommandState<SendMessageCommandRequest, string, SendMessageCommandResponse> commandState, Reader<ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER>, Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<SendMessageStatus, ViewFailure>>> status)
        {
            this.commandState = commandState;
            this.status = status;
        }

        public override Writer<ViewOutput<EntityTarget, VAL, EX>, FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>>> Invoke(ViewEnvironment<AppState, ST, AuthenticatedIdentity, SS, HEADER> environment)
        {
            // Run once; its output is kept on both branches below.
            var written = status.Reader.Invoke(environment);
            // An Ok status passes as it is, with the error type widened to the view's.
            if (written.Value.IsOk)
            {
                return new ConstantWriterC<EUX, EWX, EHD, ST, SS, HEADER, VAL, EX>(new(FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>>.NewOk(written.Value.ResultValue), written.Output)).Invoke(environment);
            }
            // Every error of the inner step, whatever its case, lands here and is replaced by a
            // Submit status with the request sent; the error itself is not shown. E.g. the version
            // check of a message not yet in the state fails with NotSupported, and the view shows
            // the request as under way.
            var underWay = SendMessageStatus.NewSubmit(new SubmitCommandStatus<SendMessageCommandRequest>(commandState.Request));
            // The result is Ok on this branch too, so this step never fails the view; the inner
            // output is kept.
            return new ConstantWriterD<EUX, EWX, EHD, ST, SS, HEADER, VAL, EX>(new(FSharpResult<SendMessageStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EUX, EWX, EHD>>.NewOk(underWay), written.Output)).Invoke(environment);
        }
    }

    internal sealed partial class SendLocationCommandStatus<f, g, h, a, b, c, d, e>
    {
        /// <summary>
        /// Location command from the chat state; info builds this step only when the command is
        /// present.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpValueOption<CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>> commandStateOption;

        [DebuggerNonUserCode]
        internal SendLocationCommandStatus(FSharpValueOption<CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse>> commandStateOption)
        {
            this.commandStateOption = commandStateOption;
        }
    }

    internal sealed partial class EntityInfoLookup<TParameter, TFirstExtra, TSecondExtra, TActions, TEffects>
    {
        /// <summary>
        /// Asks for the message first, then reads the state and looks the message up in it; the
        /// outputs of both steps are kept in that order and the first error ends the lookup.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TActions, TEffects>, FSharpResult<MessageInfo, ViewFailure>> Invoke(ViewEnvironment<AppState, TParameter, AuthenticatedIdentity, TFirstExtra, TSecondExtra> environment)
        {
            // Step that asks for the message; its value is ignored.
            var told = check.Reader.Invoke(environment);
            if (told.Value.IsError)
            {
                // Ends before the state is read, returning only the asking output.
                return new(FSharpResult<MessageInfo, ViewFailure>.NewError(told.Value.ErrorValue), told.Output);
            }
            // Reads the state; runs only after asking succeeded.
            var read = state.Reader.Invoke(environment);
            // Appended before the read result is checked, so a failed read still returns the
            // asking output.
            var output = ViewOutput<EntityTarget, TActions, TEffects>.Append(told.Output, read.Output);
            // On success the key is looked up in the state just read through the online message
            // stored-target lookup.
            return new(
                read.Value.IsError
                    ? FSharpResult<MessageInfo, ViewFailure>.NewError(read.Value.ErrorValue)
                    : FSharpResult<MessageInfo, ViewFailure>.NewOk(EntityTargetModule.T.OnlineMessage.TStoredEntityTarget.EntityInfo__(key, read.Value.ResultValue)),
                output);
        }
    }

    /// <summary>
    /// Reads the location message paired with the output written while it was asked for, then
    /// takes it only at expectedVersion or later (see LastOkView); an error of the read ends it.
    /// </summary>
    [Serializable]
    internal sealed class StampLocationMessage<a, b, c, d, e> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<MessageState, ViewFailure>>>
        where e : IMonoid<e>
    {
        /// <summary>
        /// Lowest version the location message must have to count as present.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        /// <summary>
        /// Yields the message info together with the output written while it was asked for.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<ValueTuple<MessageInfo, ViewOutput<EntityTarget, d, e>>, ViewFailure>>> reader;

        [DebuggerNonUserCode]
        internal StampLocationMessage(Int64Version expectedVersion, Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<ValueTuple<MessageInfo, ViewOutput<EntityTarget, d, e>>, ViewFailure>>> reader)
        {
            this.expectedVersion = expectedVersion;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<MessageState, ViewFailure>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment)
        {
            // Run once; the pair it yields goes on to LastOkView.
            var entity = reader.Reader.Invoke(environment);
            if (entity.Value.IsError)
            {
                // The error is carried into a message-state result with the read output;
                // LastOkView is not built.
                return new(FSharpResult<MessageState, ViewFailure>.NewError(entity.Value.ErrorValue), entity.Output);
            }
            // The pair goes to LastOkView built with the expected version and this environment.
            var message = new LastOkView<a, b, c, d, e>(expectedVersion, environment).Invoke(entity.Value.ResultValue);
            // Read output first, then LastOkView's output.
            return new(message.Value, ViewOutput<EntityTarget, d, e>.Append(entity.Output, message.Output));
        }
    }

    /// <summary>
    /// Replaces the value of the message step by the status given; an error and the output pass
    /// through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ToLocationStatus<a, b, c, d, e> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<SendLocationStatus, ViewFailure>>>
        where e : IMonoid<e>
    {
        /// <summary>
        /// Status yielded when the message step succeeds; it is set by whoever builds this step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public SendLocationStatus status;

        /// <summary>
        /// Message step; only whether it succeeds matters here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<MessageState, ViewFailure>>> reader;

        [DebuggerNonUserCode]
        internal ToLocationStatus(SendLocationStatus status, Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<MessageState, ViewFailure>>> reader)
        {
            this.status = status;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<SendLocationStatus, ViewFailure>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment)
        {
            var written = reader.Reader.Invoke(environment);
            // The message state is discarded: Ok becomes the stored status, an error passes with
            // its case, and the output passes in either case.
            return new(written.Value.IsOk ? FSharpResult<SendLocationStatus, ViewFailure>.NewOk(status) : FSharpResult<SendLocationStatus, ViewFailure>.NewError(written.Value.ErrorValue), written.Output);
        }
    }

    /// <summary>
    /// After a location sent: once its message is in the local state, the location can be sent
    /// again; until then (NotSupported) it is shown as under way with the request sent. The output,
    /// which asks for the message, is kept either way.
    /// </summary>
    [Serializable]
    internal sealed class WidenLocationError<f, g, h, a, b, c, d, e> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<SendLocationStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
        where e : IMonoid<e>
    {
        /// <summary>
        /// Location command from the chat state; its Request is shown while the send is under way.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse> commandState;

        /// <summary>
        /// Inner step with the narrower error type; its Ok value is the status shown once it
        /// succeeds.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<SendLocationStatus, ViewFailure>>> status;

        [DebuggerNonUserCode]
        internal WidenLocationError(CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse> commandState, Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<SendLocationStatus, ViewFailure>>> status)
        {
            this.commandState = commandState;
            this.status = status;
        }

        public override Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<SendLocationStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment)
        {
            // Run once; its output is kept whatever the result.
            var written = status.Reader.Invoke(environment);
            // Ok passes its status; any error, of whatever case, is replaced by a Submit status
            // with the request sent.
            var shown = written.Value.IsOk ? written.Value.ResultValue : SendLocationStatus.NewSubmit(new SubmitCommandStatus<SendCurrentLocationCommandRequest>(commandState.Request));
            // The result is always Ok with the inner output, so this step never fails the view.
            return new ConstantSendLocationStatus<f, g, h, a, b, c, d, e>(new(FSharpResult<SendLocationStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(shown), written.Output)).Invoke(environment);
        }
    }

    internal sealed partial class LastOkView<TStore, THeader, TClock, TOutput, TOuterOutput>
    {
        /// <summary>
        /// Lowest version the message must have to count as present.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        /// <summary>
        /// Captured here because the step is invoked with the read entity info, not with the
        /// environment.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock> environment;

        [DebuggerNonUserCode]
        internal LastOkView(Int64Version expectedVersion, ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock> environment)
        {
            this.expectedVersion = expectedVersion;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the unit step, then the message step, which gives the value; an error of the first
    /// ends it, and the outputs of both are kept in that order.
    /// </summary>
    [Serializable]
    internal sealed class SequenceView<TStore, THeader, TClock, TOutput, TOuterOutput> : FSharpFunc<ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock>, Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<MessageState, ViewFailure>>>
        where TOuterOutput : IMonoid<TOuterOutput>
    {
        /// <summary>
        /// Unit step run first; its value is dropped.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock>, Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<Unit, ViewFailure>>> ma;

        /// <summary>
        /// Message step run second; it gives the value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock>, Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<MessageState, ViewFailure>>> mb;

        [DebuggerNonUserCode]
        internal SequenceView(Reader<ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock>, Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<Unit, ViewFailure>>> ma, Reader<ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock>, Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<MessageState, ViewFailure>>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<MessageState, ViewFailure>> Invoke(ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock> environment)
        {
            var first = ma.Reader.Invoke(environment);
            if (first.Value.IsError)
            {
                // An error of ma is rebuilt as a message-state result with ma's output, and mb is
                // not run.
                return new(FSharpResult<MessageState, ViewFailure>.NewError(first.Value.ErrorValue), first.Output);
            }
            var second = mb.Reader.Invoke(environment);
            // Value from mb; outputs in run order.
            return new(second.Value, ViewOutput<EntityTarget, TOutput, TOuterOutput>.Append(first.Output, second.Output));
        }
    }

    /// <summary>
    /// Reads the message, then checks its version (see ExpectedVersionCheck); an error of the read
    /// ends it, and the outputs of both are kept in that order.
    /// </summary>
    [Serializable]
    internal sealed class ExpectedVersionView<TStore, THeader, TClock, TOutput, TOuterOutput> : FSharpFunc<ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock>, Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<MessageState, ViewFailure>>>
        where TOuterOutput : IMonoid<TOuterOutput>
    {
        /// <summary>
        /// Lowest version the message must have to pass the check.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Int64Version expectedVersion;

        /// <summary>
        /// Output saved while the message was asked for; the check writes it again when the message
        /// is too old.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewOutput<EntityTarget, TOutput, TOuterOutput> output;

        /// <summary>
        /// Step reading the message state to check.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock>, Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<MessageState, ViewFailure>>> reader;

        [DebuggerNonUserCode]
        internal ExpectedVersionView(Int64Version expectedVersion, ViewOutput<EntityTarget, TOutput, TOuterOutput> output, Reader<ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock>, Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<MessageState, ViewFailure>>> reader)
        {
            this.expectedVersion = expectedVersion;
            this.output = output;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, TOuterOutput>, FSharpResult<MessageState, ViewFailure>> Invoke(ViewEnvironment<AppState, TStore, AuthenticatedIdentity, THeader, TClock> environment)
        {
            var message = reader.Reader.Invoke(environment);
            if (message.Value.IsError)
            {
                // A failed read is passed on as it is, with no version check.
                return message;
            }
            // The check is built with the version, the saved output and this environment, and runs
            // on the message read.
            var checkedMessage = new ExpectedVersionCheck<TStore, THeader, TClock, TOutput, TOuterOutput>(expectedVersion, output, environment).Invoke(message.Value.ResultValue);
            // Read output first, then whatever the check wrote.
            return new(checkedMessage.Value, ViewOutput<EntityTarget, TOutput, TOuterOutput>.Append(message.Output, checkedMessage.Output));
        }
    }

    internal sealed partial class ExpectedVersionCheck<a, b, c, d, e>
    {
        /// <summary>
        /// A message at expectedVersion or later passes as it is, with nothing written; an older one
        /// writes again the output saved while it was asked for, then fails with NotSupported.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<MessageState, ViewFailure>> Invoke(MessageState item)
        {
            // Unit step chosen by version below; it is later combined with the message.
            Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Unit, ViewFailure>>> check;
            // Passes when expectedVersion <= item.Version: with expectedVersion 5, versions 5 and
            // 7 pass and version 4 does not.
            if (LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic(expectedVersion, item.Version))
            {
                // A passing check writes nothing, so the output does not ask for the message
                // again.
                var passed = new Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Unit, ViewFailure>>(FSharpResult<Unit, ViewFailure>.NewOk(null), Monoid.Empty<ViewOutput<EntityTarget, d, e>>());
                check = new(FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Unit, ViewFailure>>>.FromConverter(_ => passed));
            }
            else
            {
                // Ok step that writes the saved output again.
                var replayed = new Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Unit, ViewFailure>>(FSharpResult<Unit, ViewFailure>.NewOk(null), output);
                // Failing step: NotSupported with no output.
                var rejected = new Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Unit, ViewFailure>>(FSharpResult<Unit, ViewFailure>.NewError(ViewFailure.NewNotSupported(null)), Monoid.Empty<ViewOutput<EntityTarget, d, e>>());
                // Replay first: SequenceViewSteps puts the replayed output ahead of the empty one
                // and returns the NotSupported error, so the failure still carries the request for
                // the message.
                check = new(new SequenceViewSteps<a, b, c, d, e>(
                    new(FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Unit, ViewFailure>>>.FromConverter(_ => replayed)),
                    new(FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Unit, ViewFailure>>>.FromConverter(_ => rejected))));
            }
            // The message and the chosen check go to ReplaceResultWithState, run with the
            // environment captured at construction.
            return new ReplaceResultWithState<a, b, c, d, e>(item, check).Invoke(environment);
        }
    }

    internal sealed partial class SequenceViewSteps<a, b, c, d, e>
    {
        /// <summary>
        /// Runs ma, then mb; an error of the first ends it, and the outputs of both are kept in that
        /// order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Unit, ViewFailure>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment)
        {
            var first = ma.Reader.Invoke(environment);
            if (first.Value.IsError)
            {
                // Returned unchanged: mb is never run, so only ma's output is kept.
                return first;
            }
            var second = mb.Reader.Invoke(environment);
            // Append keeps ma's entries ahead of mb's; mb's value or error becomes the result.
            return new(second.Value, ViewOutput<EntityTarget, d, e>.Append(first.Output, second.Output));
        }
    }

    internal sealed partial class LoadEntityInfo<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TMessages>
    {
        /// <summary>
        /// Asks for the profile first, then reads the state and looks the profile up in it; the
        /// outputs of both steps are kept in that order and the first error ends the lookup.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<EntityInfo<string, ProfileState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<AppState, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3> environment)
        {
            // Step that asks for the profile; its value is ignored.
            var told = ma.Reader.Invoke(environment);
            if (told.Value.IsError)
            {
                // Ends before the state is read, returning only the asking output.
                return new(FSharpResult<EntityInfo<string, ProfileState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewError(told.Value.ErrorValue), told.Output);
            }
            // Reads the state; runs only after asking succeeded.
            var read = mb.Reader.Invoke(environment);
            // Appended before the read result is checked, so a failed read still returns the
            // asking output.
            var output = ViewOutput<EntityTarget, TOutput, TMessages>.Append(told.Output, read.Output);
            // On success the key is looked up in the state just read through the mobile user
            // stored-target lookup.
            return new(
                read.Value.IsError
                    ? FSharpResult<EntityInfo<string, ProfileState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewError(read.Value.ErrorValue)
                    : FSharpResult<EntityInfo<string, ProfileState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewOk(EntityTargetModule.P.MobileUser.TStoredEntityTarget.EntityInfo__(key, read.Value.ResultValue)),
                output);
        }
    }

    internal sealed partial class SequenceVersionedState<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TMessages>
    {
        /// <summary>
        /// Runs the unit step, then the profile step, which gives the value; an error of the first
        /// ends it, and the outputs of both are kept in that order.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<AppState, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3> environment)
        {
            var first = ma.Reader.Invoke(environment);
            if (first.Value.IsError)
            {
                // The value of ma is dropped; only its error is carried over, rebuilt as a profile
                // result, and mb is not run.
                return new(FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewError(first.Value.ErrorValue), first.Output);
            }
            var second = mb.Reader.Invoke(environment);
            // Value from mb; outputs in run order.
            return new(second.Value, ViewOutput<EntityTarget, TOutput, TMessages>.Append(first.Output, second.Output));
        }
    }

    internal sealed partial class ReturnVersionedStateResult<TError1, TError2, TError3, TEnv1, TEnv2, TEnv3, TOutput, TMessages>
    {
        /// <summary>
        /// Stores a finished writer to be handed back on every call.
        /// </summary>
        [DebuggerNonUserCode]
        internal ReturnVersionedStateResult(Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Yields the stored writer for any environment without reading it.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, TMessages>, FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<AppState, TEnv1, AuthenticatedIdentity, TEnv2, TEnv3> environment) => result;
    }

    internal sealed partial class ConstantProfileWriter<f, g, h, T3, b, c, d, e>
    {
        /// <summary>
        /// Writer this step yields, built by ProfileOfEntityInfo from the resolved result and its
        /// output.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> a;
    }

    internal sealed partial class ProfileOfEntityInfo<f, g, h, a, b, c, d, e>
    {
        /// <summary>
        /// The profile last loaded: nothing loaded and no error is Absent, only an error is Failed,
        /// and an error not older than the last load still gives the loaded profile with the
        /// connectivity flag raised.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(EntityInfo<string, ProfileState> entityInfo)
        {
            // Empty unless the connectivity flag is raised below.
            var output = Monoid.Empty<ViewOutput<EntityTarget, d, e>>();
            FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>> result;
            // With nothing loaded, the error case depends only on whether an error is recorded.
            if (entityInfo.LastOk.IsNone)
            {
                // Absent carries the entity status with no text; Failed carries the status and the
                // text of the last error.
                result = FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewError(
                    entityInfo.LastError.IsNone
                        ? ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>.NewAbsent(new EntityStatusView<Unit>(entityInfo.Status, null))
                        : ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>.NewFailed(new EntityStatusView<string>(entityInfo.Status, entityInfo.LastError.Item.Item)));
            }
            else
            {
                // A loaded profile is shown whatever error came after it.
                result = FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(entityInfo.LastOk.Item.Item);
                // Raised when an error is recorded and the load is not strictly newer: a load at
                // time 10 with an error at 10 or 12 raises it, a load at 12 with an error at 10
                // does not.
                if (entityInfo.LastError.IsSome && !(entityInfo.LastOk.Item.Time > entityInfo.LastError.Item.Time))
                {
                    // Only ConnectivityIssues changes, set to OrBool(true); the other parts are
                    // copied from the empty output.
                    output = new ViewOutput<EntityTarget, d, e>(output.Expiration, output.EntityTargets, OrBool.NewOrBool(true), output.RedirectLocation, output.Value);
                }
            }
            // Result and output are put into a constant writer step and run with the environment
            // captured at construction.
            return new ConstantProfileWriter<f, g, h, a, b, c, d, e>(new(result, output)).Invoke(environment);
        }
    }
}
