/*
 * Turns the stored state of the send-current-location command into a status view for the chat
 * input. Invoke picks the newer of the command's last success and last error, then branches three
 * ways. With nothing recorded it yields a Submit status carrying the request. With a newest error
 * it yields an Input status holding the request and the error text. With a newest success it
 * builds a chain of reader-based views around the online message the response names, ending in
 * WidenLocationError, which receives the command state together with the status view.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Chat;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using AppEntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using LooseViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;
using SendLocationStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Chat.SendCurrentLocationCommandRequest, string>;
using SendLocationAttempt = GarteNex.Platform.Mvu.InputCommandStatusAttempt<GarteNex.Mobile.App.Shared.Chat.SendCurrentLocationCommandRequest, string>;
using SendLocationResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.Chat.SendCurrentLocationCommandResponse, string>;
using StampedSendLocationResult = GarteNex.Platform.Domain.Stamp<Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.Chat.SendCurrentLocationCommandResponse, string>>;
using OnlineMessageVersioned = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>;
using OnlineMessageEntity = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>;

namespace GarteNex.Mobile.App.Actions.Chat.Input;

public static partial class ViewModule {
    internal sealed partial class SendLocationCommandStatus<f, g, h, a, b, c, d, e>
        : FSharpFunc<Unit, ViewInfo<
            ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>
            , ViewOutput<AppEntityTarget, d, e>
            , ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>
            , SendLocationStatus>>
        where e : IMonoid<e> {
        public override ViewInfo<
            ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>
            , ViewOutput<AppEntityTarget, d, e>
            , ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>
            , SendLocationStatus
        > Invoke(Unit unitVar) {
            // commandStateOption is read with .Item and no check, so this closure relies on it
            // holding a value when invoked; the request and the whole ok/error history come from
            // this one state.
            CommandState<SendCurrentLocationCommandRequest, string, SendCurrentLocationCommandResponse> commandState = commandStateOption.Item;
            EntityInfo<string, SendCurrentLocationCommandResponse> entityInfo = commandState.EntityInfo;
            FSharpValueOption<Stamp<SendCurrentLocationCommandResponse>> lastOk = entityInfo.LastOk;
            FSharpValueOption<Stamp<string>> lastError = entityInfo.LastError;
            // ValueOption tags are compared directly; each flag says whether a stamped outcome of
            // that kind has been recorded.
            bool hasOk = lastOk.Tag == FSharpValueOption<Stamp<SendCurrentLocationCommandResponse>>.Tags.ValueSome;
            bool hasError = lastError.Tag == FSharpValueOption<Stamp<string>>.Tags.ValueSome;

            // Collapses the two histories into one stamped Result so the rest of the method looks
            // at a single newest outcome.
            FSharpValueOption<StampedSendLocationResult> lastResult;
            if (hasOk && hasError) {
                Stamp<SendCurrentLocationCommandResponse> ok = lastOk.Item;
                Stamp<string> error = lastError.Item;
                // Compare below zero means the success is older, so the error wins; on equal times
                // the success wins. Example: ok stamped at 5 s and error at 7 s gives the error;
                // both at 5 s gives the ok.
                StampedSendLocationResult newest = DateTimeOffset.Compare(ok.Time, error.Time) < 0
                    ? new StampedSendLocationResult(error.Time, SendLocationResult.NewError(error.Item))
                    : new StampedSendLocationResult(ok.Time, SendLocationResult.NewOk(ok.Item));
                lastResult = FSharpValueOption<StampedSendLocationResult>.NewValueSome(newest);
            }
            else if (hasOk) {
                // Only a success was ever recorded, so it is taken as the newest outcome without
                // comparing times.
                Stamp<SendCurrentLocationCommandResponse> ok = lastOk.Item;
                lastResult = FSharpValueOption<StampedSendLocationResult>.NewValueSome(new StampedSendLocationResult(ok.Time, SendLocationResult.NewOk(ok.Item)));
            }
            else if (hasError) {
                // Only an error was ever recorded, so it becomes the newest outcome as it stands.
                Stamp<string> error = lastError.Item;
                lastResult = FSharpValueOption<StampedSendLocationResult>.NewValueSome(new StampedSendLocationResult(error.Time, SendLocationResult.NewError(error.Item)));
            }
            else {
                // Neither outcome exists yet, which is the case the Submit branch below handles.
                lastResult = FSharpValueOption<StampedSendLocationResult>.ValueNone;
            }

            // No outcome at all: the command is reported as submitted and still awaiting a reply.
            if (lastResult.Tag == FSharpValueOption<StampedSendLocationResult>.Tags.ValueNone) {
                SendLocationStatus submitted = SendLocationStatus.NewSubmit(new SubmitCommandStatus<SendCurrentLocationCommandRequest>(commandState.Request));
                // The status is wrapped as Ok with empty monoid output, so this branch adds no
                // entity targets, redirects or other output.
                var submittedOutput = new Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<SendLocationStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>(
                    FSharpResult<SendLocationStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(submitted)
                    , Monoid.Empty<ViewOutput<AppEntityTarget, d, e>>());
                // Returned at once, so none of the message lookups further down run on this path.
                return new ViewInfo<
                    ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>
                    , ViewOutput<AppEntityTarget, d, e>
                    , ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>
                    , SendLocationStatus
                >(new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<SendLocationStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                    new ConstantSendLocationStatus<f, g, h, a, b, c, d, e>(submittedOutput)));
            }

            // lastResult is known to be ValueSome here; the first Item unwraps the option and the
            // second takes the Result out of the stamp.
            SendLocationResult result = lastResult.Item.Item;
            if (result.IsError) {
                string errorValue = result.ErrorValue;
                // The failed attempt pairs the request from the command state with the newest
                // error's text.
                FSharpValueOption<SendLocationAttempt> attempt = FSharpValueOption<SendLocationAttempt>.NewValueSome(new SendLocationAttempt(commandState.Request, errorValue));
                SendLocationStatus failed = SendLocationStatus.NewInput(new InputCommandStatus<SendCurrentLocationCommandRequest, string>(attempt));
                var failedOutput = new Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<SendLocationStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>(
                    FSharpResult<SendLocationStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>.NewOk(failed)
                    , Monoid.Empty<ViewOutput<AppEntityTarget, d, e>>());
                // As in the submitted branch, a command failure is returned as an Ok view result
                // with empty output; the error travels inside the status, not as a ViewError.
                return new ViewInfo<
                    ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>
                    , ViewOutput<AppEntityTarget, d, e>
                    , ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>
                    , SendLocationStatus
                >(new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<SendLocationStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                    new ConstantSendLocationStatus<f, g, h, a, b, c, d, e>(failedOutput)));
            }

            // Success path: the response's cpn key names the online message this command produced.
            SendCurrentLocationCommandResponse response = result.ResultValue;
            GarteNex.Shared.OnlineMessage.Key messageId = response.cpn;
            // The message key becomes an entity target so the view output can list that online
            // message.
            AppEntityTarget messageTarget = AppEntityTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewOnlineMessage(messageId));
            ViewOutput<AppEntityTarget, d, e> emptyOutput = Monoid.Empty<ViewOutput<AppEntityTarget, d, e>>();
            // Copies every field of the empty output except the target list, which holds just this
            // one message target.
            var targetOutput = new ViewOutput<AppEntityTarget, d, e>(
                emptyOutput.Expiration
                , MList<AppEntityTarget>.NewMList(ImmutableList.Create<AppEntityTarget>(messageTarget))
                , emptyOutput.ConnectivityIssues
                , emptyOutput.RedirectLocation
                , emptyOutput.Value);
            // null is how F# Unit appears in .NET, so this writer pairs a unit value with the
            // targeted output.
            var targetWriter = new Writer<ViewOutput<AppEntityTarget, d, e>, Unit>(null, targetOutput);
            // Lifts that writer into a Result with the loose error type so it matches what the
            // lookup step below takes.
            var targetResult = new Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<Unit, LooseViewError>>(
                FSharpResult<Unit, LooseViewError>.NewOk(targetWriter.Value), targetWriter.Output);
            var target = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, ViewOutput<AppEntityTarget, d, e>, LooseViewError, Unit>(
                new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<Unit, LooseViewError>>>(
                    new ConstantUnitResult<a, b, c, d, e>(targetResult)));
            // Reads AppState out of the view environment; StateReaderLift turns it into a ViewInfo
            // that can be combined with the other steps.
            var stateReader = new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, AppState>(EnvironmentState<a, b, c>.Instance);
            var appState = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, ViewOutput<AppEntityTarget, d, e>, LooseViewError, AppState>(
                new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<AppState, LooseViewError>>>(
                    new StateReaderLift<a, b, c, d, e>(stateReader)));
            // EntityInfoLookup receives messageId, the target view and the state view, producing
            // the entity info of that online message.
            var messageEntity = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, ViewOutput<AppEntityTarget, d, e>, LooseViewError, OnlineMessageEntity>(
                new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<OnlineMessageEntity, LooseViewError>>>(
                    new EntityInfoLookup<a, b, c, d, e>(messageId, target.ViewInfo, appState.ViewInfo)));
            // A version one step past the initial one, handed to StampLocationMessage together
            // with the message view.
            Int64Version expectedVersion = GarteNex.Platform.Domain.Version.successor<Int64Version>(GarteNex.Platform.Domain.Version.initial<Int64Version>());
            // Each following step wraps the previous step's ViewInfo, so the chain runs lookup,
            // listen, silenced read, stamp, then status.
            var messageEntityAndOutput = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, ViewOutput<AppEntityTarget, d, e>, LooseViewError, ValueTuple<OnlineMessageEntity, ViewOutput<AppEntityTarget, d, e>>>(
                new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<ValueTuple<OnlineMessageEntity, ViewOutput<AppEntityTarget, d, e>>, LooseViewError>>>(
                    new EntityInfoListen<a, b, c, d, e>(messageEntity.ViewInfo)));
            var mappedMessageEntityAndOutput = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, ViewOutput<AppEntityTarget, d, e>, LooseViewError, ValueTuple<OnlineMessageEntity, ViewOutput<AppEntityTarget, d, e>>>(
                new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<ValueTuple<OnlineMessageEntity, ViewOutput<AppEntityTarget, d, e>>, LooseViewError>>>(
                    new SilencedEntityReader<a, b, c, d, e>(messageEntityAndOutput.ViewInfo)));
            var message = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, ViewOutput<AppEntityTarget, d, e>, LooseViewError, OnlineMessageVersioned>(
                new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<OnlineMessageVersioned, LooseViewError>>>(
                    new StampLocationMessage<a, b, c, d, e>(expectedVersion, mappedMessageEntityAndOutput.ViewInfo)));
            // On success the status returns to Input with no attempt, so an earlier failed attempt
            // is no longer shown; ToLocationStatus gets this value and the message view.
            SendLocationStatus reset = SendLocationStatus.NewInput(new InputCommandStatus<SendCurrentLocationCommandRequest, string>(FSharpValueOption<SendLocationAttempt>.ValueNone));
            var status = new ViewInfo<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, ViewOutput<AppEntityTarget, d, e>, LooseViewError, SendLocationStatus>(
                new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<SendLocationStatus, LooseViewError>>>(
                    new ToLocationStatus<a, b, c, d, e>(reset, message.ViewInfo)));
            // The chain so far uses the loose error type; WidenLocationError, given the command
            // state, produces the typed ViewError result this closure must return.
            return new ViewInfo<
                ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>
                , ViewOutput<AppEntityTarget, d, e>
                , ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>
                , SendLocationStatus
            >(new Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<AppEntityTarget, d, e>, FSharpResult<SendLocationStatus, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                new WidenLocationError<f, g, h, a, b, c, d, e>(commandState, status.ViewInfo)));
        }
    }
}
