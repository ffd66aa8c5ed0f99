/*
 * Works out the status of the verification-token refresh command as a view computation over the
 * app environment. Invoke reads the command's stored entity info and picks whichever of the last
 * success and last error has the later timestamp. With nothing recorded, the status is Submit
 * carrying the request. With an error, it is Input carrying the request and the error message.
 * Both of these emit empty view output. With a success, it chains reader steps that add the user
 * session as an output target, look that session up, check it against the version in the response,
 * and derive the status from it.
 */
#nullable disable
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using AppState = GarteNex.Mobile.App.Shared.State;
using Identity = GarteNex.Mobile.App.Shared.Identity;
using EntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using TEntityTarget = GarteNex.Mobile.App.Shared.T.EntityTarget;
using Request = GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Request;
using Response = GarteNex.Mobile.App.Shared.Authentication.RefreshVerificationTokenCommand.Response;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using SessionState = GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry
{
  public static partial class ViewModule
  {
    internal sealed partial class ViewInfoFactory<a, b, c, g, d, e, f> : FSharpFunc<Unit, ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, CommandStatus<Request, string>>>
    {
      /// <summary>
      /// Ignores its unit argument and rebuilds the computation from the captured
      /// commandStateOption and session fields on every call. It reads commandStateOption.Item with
      /// no check, so the option is expected to hold a command state before Invoke runs.
      /// </summary>
      public override ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, CommandStatus<Request, string>> Invoke(Unit unitVar)
      {
        // Only the command state's EntityInfo and Request are used below. LastOk and LastError are
        // value options, and a non-zero Tag means ValueSome.
        CommandState<Request, string, Response> commandState = commandStateOption.Item;
        FSharpValueOption<Stamp<FSharpResult<Response, string>>> latest;
        EntityInfo<string, Response> entityInfo = commandState.EntityInfo;
        FSharpValueOption<Stamp<Response>> lastOk = entityInfo.LastOk;
        FSharpValueOption<Stamp<string>> lastError = entityInfo.LastError;

        // When both a success and an error exist, only the newer one decides the status. Either
        // one alone is used as it is, and neither yields ValueNone.
        if (lastOk.Tag != 0 && lastError.Tag != 0)
        {
          Stamp<Response> okStamp = lastOk.Item;
          Stamp<string> errorStamp = lastError.Item;
          Stamp<FSharpResult<Response, string>> newest;
          // Error wins only when strictly newer. For example, ok at 10:00 and error at 10:05 gives
          // Compare < 0, so the error is chosen. Equal times give 0, so the success is kept.
          if (DateTimeOffset.Compare(okStamp.Time, errorStamp.Time) < 0)
          {
            newest = new Stamp<FSharpResult<Response, string>>(errorStamp.Time, FSharpResult<Response, string>.NewError(errorStamp.Item));
          }
          else
          {
            newest = new Stamp<FSharpResult<Response, string>>(okStamp.Time, FSharpResult<Response, string>.NewOk(okStamp.Item));
          }

          latest = FSharpValueOption<Stamp<FSharpResult<Response, string>>>.NewValueSome(newest);
        }
        else if (lastError.Tag != 0)
        {
          // Only an error has been recorded, so it becomes the latest result with its own
          // timestamp.
          Stamp<string> errorOnly = lastError.Item;
          latest = FSharpValueOption<Stamp<FSharpResult<Response, string>>>.NewValueSome(new Stamp<FSharpResult<Response, string>>(errorOnly.Time, FSharpResult<Response, string>.NewError(errorOnly.Item)));
        }
        else if (lastOk.Tag != 0)
        {
          // Only a success has been recorded, so it becomes the latest result with its own
          // timestamp.
          Stamp<Response> okOnly = lastOk.Item;
          latest = FSharpValueOption<Stamp<FSharpResult<Response, string>>>.NewValueSome(new Stamp<FSharpResult<Response, string>>(okOnly.Time, FSharpResult<Response, string>.NewOk(okOnly.Item)));
        }
        else
        {
          // Neither outcome exists yet, so control falls past the result handling to the Submit
          // status at the end.
          latest = FSharpValueOption<Stamp<FSharpResult<Response, string>>>.ValueNone;
        }

        // From here on only the chosen result matters. Its timestamp was needed solely for the
        // comparison above.
        if (latest.Tag != 0)
        {
          Stamp<FSharpResult<Response, string>> latestStamp = latest.Item;
          FSharpResult<Response, string> result = latestStamp.Item;

          // FSharpResult uses Tag 1 for Error, so any other tag takes the success path.
          if (result.Tag != 1)
          {
            // The response is needed only for its coy version, read further down after the session
            // steps are built.
            Response response = result.ResultValue;
            // The captured session key both names the output target and is handed to the session
            // lookup step.
            SessionKey sessionKey = session;
            // Wraps the key as a MobileUserSession entity target so the view output can carry it.
            EntityTarget target = EntityTarget.NewT(TEntityTarget.NewMobileUserSession(sessionKey));
            // The empty ViewOutput supplies default values for every field that this step does not
            // set.
            ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> emptyOutput = Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>();
            // Copies every field of the empty output except the target list. That list is replaced
            // by a one-element immutable list holding the session target, so the target is this
            // step's only contribution to the output.
            ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> targetOutput = new ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>(emptyOutput.Expiration, MList<EntityTarget>.NewMList(ImmutableList.Create<EntityTarget>(target)), emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, emptyOutput.Value);
            // A Writer whose value is null, which is how F# represents unit, and whose output is
            // the session-target output.
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, Unit> tell = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, Unit>(null, targetOutput);
            // Lifts the writer's value into Ok unit and keeps the same output, so it matches the
            // result shape that ViewInfo steps return.
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> told = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>(FSharpResult<Unit, ViewError<object, object, object, object, Unit>>.NewOk(tell.Value), tell.Output);
            // First step of the success chain, built from that writer through
            // ReturnSessionTargetWriter.
            ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Unit> addTarget = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Unit>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>>(new ReturnSessionTargetWriter<a, b, c, d, e, f>(told)));
            // Reads AppState out of the view environment through
            // VerificationStateOfEnvironment.dmm.
            Reader<ViewEnvironment<AppState, a, Identity, b, c>, AppState> stateReader = new Reader<ViewEnvironment<AppState, a, Identity, b, c>, AppState>(VerificationStateOfEnvironment<a, b, c>.dmm);
            ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, AppState> getState = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, AppState>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, ViewError<object, object, object, object, Unit>>>>(new VerificationStateStep<a, b, c, d, e, f>(stateReader)));
            Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> addTargetReader = addTarget.ViewInfo;
            Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AppState, ViewError<object, object, object, object, Unit>>>> getStateReader = getState.ViewInfo;
            // VerificationSessionLookup receives the session key plus the add-target and state
            // readers. It yields entity info for the versioned session state, or a ViewError.
            ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, EntityInfo<string, Versioned<Int64Version, SessionState>>> sessionInfo = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, EntityInfo<string, Versioned<Int64Version, SessionState>>>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, SessionState>>, ViewError<object, object, object, object, Unit>>>>(new VerificationSessionLookup<a, b, c, d, e, f>(sessionKey, addTargetReader, getStateReader)));
            // This version from the response is later handed to ExpectedVersionReader together
            // with the checked session reader.
            Int64Version version = response.coy;
            Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, SessionState>>, ViewError<object, object, object, object, Unit>>>> sessionInfoReader = sessionInfo.ViewInfo;
            // ListenVerificationSession takes the lookup's reader and yields the session info
            // paired with a ViewOutput.
            ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, ValueTuple<EntityInfo<string, Versioned<Int64Version, SessionState>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>> sessionWithOutput = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, ValueTuple<EntityInfo<string, Versioned<Int64Version, SessionState>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<EntityInfo<string, Versioned<Int64Version, SessionState>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>, ViewError<object, object, object, object, Unit>>>>(new ListenVerificationSession<a, b, c, d, e, f>(sessionInfoReader)));
            Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<EntityInfo<string, Versioned<Int64Version, SessionState>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>, ViewError<object, object, object, object, Unit>>>> sessionWithOutputReader = sessionWithOutput.ViewInfo;
            // PreserveValueDropOutput wraps the paired reader, and its result keeps the same tuple
            // type as its input.
            ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, ValueTuple<EntityInfo<string, Versioned<Int64Version, SessionState>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>> checkedSession = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, ValueTuple<EntityInfo<string, Versioned<Int64Version, SessionState>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<EntityInfo<string, Versioned<Int64Version, SessionState>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>, ViewError<object, object, object, object, Unit>>>>(new PreserveValueDropOutput<a, b, c, d, e, f>(sessionWithOutputReader)));
            Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<EntityInfo<string, Versioned<Int64Version, SessionState>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>, ViewError<object, object, object, object, Unit>>>> checkedSessionReader = checkedSession.ViewInfo;
            // ExpectedVersionReader combines the response version with the checked session reader
            // and yields the versioned session state.
            ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Versioned<Int64Version, SessionState>> refreshedSession = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, Versioned<Int64Version, SessionState>>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, SessionState>, ViewError<object, object, object, object, Unit>>>>(new ExpectedVersionReader<a, b, c, d, e, f>(version, checkedSessionReader)));
            // Input status with no attempt, meaning no request and no error to show. It is passed
            // to CommandStatusFromSession for that step to use.
            CommandStatus<Request, string> idleStatus = CommandStatus<Request, string>.NewInput(new InputCommandStatus<Request, string>(FSharpValueOption<InputCommandStatusAttempt<Request, string>>.ValueNone));
            Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, SessionState>, ViewError<object, object, object, object, Unit>>>> refreshedSessionReader = refreshedSession.ViewInfo;
            // CommandStatusFromSession turns the refreshed session reader, together with the idle
            // status, into a CommandStatus step. That step still uses ViewError as its error type.
            ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, CommandStatus<Request, string>> status = new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ViewError<object, object, object, object, Unit>, CommandStatus<Request, string>>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<Request, string>, ViewError<object, object, object, object, Unit>>>>(new CommandStatusFromSession<a, b, c, d, e, f>(idleStatus, refreshedSessionReader)));
            Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<Request, string>, ViewError<object, object, object, object, Unit>>>> statusReader = status.ViewInfo;
            // CommandStateReader receives the command state and the status reader. It produces the
            // final ViewInfo, whose error type is the generic g instead of ViewError.
            return new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, CommandStatus<Request, string>>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<Request, string>, g>>>(new CommandStateReader<a, b, c, g, d, e, f>(commandState, statusReader)));
          }
          else
          {
            // The newest outcome is a failure, and its message is shown back to the user with the
            // request.
            string error = result.ErrorValue;
            // The attempt pairs the request the command state holds with the error message, so the
            // input view can show both.
            FSharpValueOption<InputCommandStatusAttempt<Request, string>> attempt = FSharpValueOption<InputCommandStatusAttempt<Request, string>>.NewValueSome(new InputCommandStatusAttempt<Request, string>(commandState.Request, error));
            // An Input status carrying that attempt.
            CommandStatus<Request, string> inputStatus = CommandStatus<Request, string>.NewInput(new InputCommandStatus<Request, string>(attempt));
            // Ok result with empty output, so this branch adds no targets or other output.
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<Request, string>, g>> inputWriter = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<Request, string>, g>>(FSharpResult<CommandStatus<Request, string>, g>.NewOk(inputStatus), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
            // ReturnWriter3 wraps the fixed writer into the returned ViewInfo.
            return new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, CommandStatus<Request, string>>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<Request, string>, g>>>(new ReturnWriter3<a, b, c, g, d, e, f>(inputWriter)));
          }
        }

        // Reached only when neither a success nor an error has been recorded for the command. The
        // status is Submit with the current request.
        CommandStatus<Request, string> submitStatus = CommandStatus<Request, string>.NewSubmit(new SubmitCommandStatus<Request>(commandState.Request));
        // Same shape as the error branch: an Ok result with empty output.
        Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<Request, string>, g>> submitWriter = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<Request, string>, g>>(FSharpResult<CommandStatus<Request, string>, g>.NewOk(submitStatus), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
        // ReturnWriter4 wraps the Submit writer into the returned ViewInfo.
        return new ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, CommandStatus<Request, string>>(new Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<Request, string>, g>>>(new ReturnWriter4<a, b, c, g, d, e, f>(submitWriter)));
      }
    }
  }
}
