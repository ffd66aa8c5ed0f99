/*
 * Turns the stored state of the verify command into the status shown by the verification code
 * entry view. The status is wrapped as a Reader over the view environment that yields a Writer of
 * view output and a result. The newest recorded outcome decides the branch. No outcome gives a
 * Submit status carrying the pending request, an error gives an Input status carrying the request
 * and the error text, and a success gives an Input status without an attempt. The success branch
 * returns a chain of nested views, each built from the previous one's ViewInfo, ending in
 * MapToStatus and CommandStateStatus. The other two branches return empty output with an Ok
 * result.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry;

using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared;
using Unit = Microsoft.FSharp.Core.Unit;
using AppState = GarteNex.Mobile.App.Shared.State;
using AppIdentity = GarteNex.Mobile.App.Shared.Identity;
using AppTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using VerifyCommand = GarteNex.Mobile.App.Shared.Authentication.VerifyCommand;
using VerifyStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Request, string>;
using VerifyResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.Authentication.VerifyCommand.Response, string>;
using ViewErr = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;
using VersionedSession = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

public static partial class ViewModule
{
    internal sealed partial class VerifyStatusOfCommand<a, b, c, g, d, e, f>
        : FSharpFunc<Unit, ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, g, VerifyStatus>>
    {
        /// <summary>
        /// The unit argument is ignored; every input comes from the members commandStateOption and
        /// session that are in scope, not from the argument.
        /// </summary>
        public override ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, g, VerifyStatus> Invoke(Unit unitVar)
        {
            // Item is read without a presence check, so commandStateOption must hold a value
            // whenever Invoke runs.
            var commandState = commandStateOption.Item;
            var entityInfo = commandState.EntityInfo;
            var lastOk = entityInfo.LastOk;
            var lastError = entityInfo.LastError;

            // The most recent outcome of the verify command, whichever came last.
            FSharpValueOption<Stamp<VerifyResult>> latest;
            // With both outcomes recorded, only their timestamps decide which one counts as the
            // latest.
            if (lastOk.IsSome && lastError.IsSome)
            {
                var ok = lastOk.Item;
                var error = lastError.Item;
                // Compare is negative only when ok.Time is earlier, so an ok stamped one second
                // before the error yields the error. Equal times yield the ok result, so a tie
                // favours success.
                latest = FSharpValueOption<Stamp<VerifyResult>>.NewValueSome(
                    DateTimeOffset.Compare(ok.Time, error.Time) < 0
                        ? new Stamp<VerifyResult>(error.Time, VerifyResult.NewError(error.Item))
                        : new Stamp<VerifyResult>(ok.Time, VerifyResult.NewOk(ok.Item)));
            }
            else if (lastOk.IsSome)
            {
                // With a single recorded outcome, that outcome is the latest by default and keeps
                // its own Time in the Stamp.
                var ok = lastOk.Item;
                latest = FSharpValueOption<Stamp<VerifyResult>>.NewValueSome(
                    new Stamp<VerifyResult>(ok.Time, VerifyResult.NewOk(ok.Item)));
            }
            else if (lastError.IsSome)
            {
                var error = lastError.Item;
                latest = FSharpValueOption<Stamp<VerifyResult>>.NewValueSome(
                    new Stamp<VerifyResult>(error.Time, VerifyResult.NewError(error.Item)));
            }
            else
            {
                // Neither outcome is recorded yet; this is the only path that reaches the Submit
                // status below.
                latest = FSharpValueOption<Stamp<VerifyResult>>.ValueNone;
            }

            if (latest.IsNone)
            {
                // No answer yet: the request is still being submitted.
                var submitStatus = VerifyStatus.NewSubmit(new SubmitCommandStatus<VerifyCommand.Request>(commandState.Request));
                // Pairs an Ok status with Monoid.Empty output, so submitting reports no targets,
                // redirect or connectivity issues.
                var submitWriter = new Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VerifyStatus, g>>(
                    FSharpResult<VerifyStatus, g>.NewOk(submitStatus),
                    Monoid.Empty<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>>());
                // ReturnStatusWriter4 receives only the prebuilt submitWriter and no other inputs.
                return new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, g, VerifyStatus>(
                    new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VerifyStatus, g>>>(
                        new ReturnStatusWriter4<a, b, c, g, d, e, f>(submitWriter)));
            }

            // latest.Item is the Stamp and its Item is the VerifyResult; the timestamp is not used
            // past this point.
            var result = latest.Item.Item;
            if (result.IsOk)
            {
                var response = result.ResultValue;
                // The same key feeds both the output target and VerificationSessionLookup below,
                // so both refer to one session.
                var sessionKey = session;

                // Track the mobile user session as an output target.
                var target = AppTarget.NewT(GarteNex.Mobile.App.Shared.T.EntityTarget.NewMobileUserSession(sessionKey));
                var emptyOutput = Monoid.Empty<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>>();
                // Copies every field of the empty output except the target list, which holds
                // exactly the one session target; only the targets differ from Monoid.Empty.
                var targetOutput = new ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>(
                    emptyOutput.Expiration,
                    MList<AppTarget>.NewMList(ImmutableList.Create<AppTarget>(target)),
                    emptyOutput.ConnectivityIssues,
                    emptyOutput.RedirectLocation,
                    emptyOutput.Value);
                // The null value is the F# unit value as .NET code sees it, so this writer carries
                // no data beyond targetOutput.
                var unitWriter = new Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, Unit>(null, targetOutput);
                // Rewraps the unit writer so its value becomes an Ok result typed with ViewErr,
                // keeping targetOutput as the output.
                var targetWriter = new Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewErr>>(
                    FSharpResult<Unit, ViewErr>.NewOk(unitWriter.Value),
                    unitWriter.Output);
                // The pieces built from here to the return are nested views passed into ReturnSessionTargetWriter, VerificationStateStep,
                // VerificationSessionLookup and the rest. Nothing is evaluated until the returned Reader runs against an
                // environment.
                var addTarget = new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, ViewErr, Unit>(
                    new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewErr>>>(
                        new ReturnSessionTargetWriter<a, b, c, d, e, f>(targetWriter)));

                // VerificationStateOfEnvironment.dmm supplies the mapping from the environment to
                // AppState for this Reader, which VerificationStateStep then wraps as a view.
                var stateReader = new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, AppState>(VerificationStateOfEnvironment<a, b, c>.dmm);
                var readState = new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, ViewErr, AppState>(
                    new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, ViewErr>>>(
                        new VerificationStateStep<a, b, c, d, e, f>(stateReader)));

                // sessionEntity is built from addTarget and readState, so the session key, the
                // target output and the state read all feed VerificationSessionLookup together.
                var sessionEntity = new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, ViewErr, EntityInfo<string, VersionedSession>>(
                    new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, VersionedSession>, ViewErr>>>(
                        new VerificationSessionLookup<a, b, c, d, e, f>(sessionKey, addTarget.ViewInfo, readState.ViewInfo)));

                // cpa is read now from the response, because the nested views built below capture
                // values when constructed and never see the response itself.
                var version = response.cpa;

                // Each wrapper is constructed from the previous view's ViewInfo, so the
                // construction order mirrors the data flow: lookup, then
                // ListenVerificationSession, then PreserveValueDropOutput.
                var sessionWithOutput = new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, ViewErr, (EntityInfo<string, VersionedSession>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>)>(
                    new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(EntityInfo<string, VersionedSession>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>), ViewErr>>>(
                        new ListenVerificationSession<a, b, c, d, e, f>(sessionEntity.ViewInfo)));
                // The result type is the same pair as sessionWithOutput; only the wrapping step
                // differs, so ReadSessionState still receives the entity together with an output
                // value.
                var checkedSessionWithOutput = new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, ViewErr, (EntityInfo<string, VersionedSession>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>)>(
                    new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<(EntityInfo<string, VersionedSession>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>), ViewErr>>>(
                        new PreserveValueDropOutput<a, b, c, d, e, f>(sessionWithOutput.ViewInfo)));

                // The version taken from the response is handed to ReadSessionState together with the checked
                // session entity.
                var sessionState = new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, ViewErr, VersionedSession>(
                    new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedSession, ViewErr>>>(
                        new ReadSessionState<a, b, c, d, e, f>(version, checkedSessionWithOutput.ViewInfo)));

                // After a successful verification the input starts over without an attempt.
                var inputStatus = VerifyStatus.NewInput(new InputCommandStatus<VerifyCommand.Request, string>(
                    FSharpValueOption<InputCommandStatusAttempt<VerifyCommand.Request, string>>.ValueNone));
                // MapToStatus receives the fixed Input status built above and the session-state
                // view; by its type it yields a VerifyStatus with ViewErr as error.
                var statusView = new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, ViewErr, VerifyStatus>(
                    new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VerifyStatus, ViewErr>>>(
                        new MapToStatus<a, b, c, d, e, f>(inputStatus, sessionState.ViewInfo)));

                // The inner views use ViewErr as their error type while this method returns g. CommandStateStatus
                // takes the command state and the status view and produces the g-typed result.
                return new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, g, VerifyStatus>(
                    new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VerifyStatus, g>>>(
                        new CommandStateStatus<a, b, c, g, d, e, f>(commandState, statusView.ViewInfo)));
            }

            // The verification failed: show the input again with the failed attempt.
            var failure = result.ErrorValue;
            // The attempt pairs the request that was sent with the error string. For request R and
            // error text x, the status becomes Input holding ValueSome of (R, x).
            var attempt = FSharpValueOption<InputCommandStatusAttempt<VerifyCommand.Request, string>>.NewValueSome(
                new InputCommandStatusAttempt<VerifyCommand.Request, string>(commandState.Request, failure));
            var failedStatus = VerifyStatus.NewInput(new InputCommandStatus<VerifyCommand.Request, string>(attempt));
            // As in the submit branch, the output is empty and the result is Ok. The failure
            // travels inside the status rather than as an error of type g.
            var failedWriter = new Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VerifyStatus, g>>(
                FSharpResult<VerifyStatus, g>.NewOk(failedStatus),
                Monoid.Empty<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>>());
            // ReturnStatusWriter3 receives only the prebuilt failedWriter, mirroring how the
            // submit branch returns its writer.
            return new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, g, VerifyStatus>(
                new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, Writer<ViewOutput<AppTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VerifyStatus, g>>>(
                    new ReturnStatusWriter3<a, b, c, g, d, e, f>(failedWriter)));
        }
    }
}
