/*
 * Works out the status of a clear-phone-number command for the verification-code view from the
 * results the command has recorded. Invoke takes the newer of the last success and the last
 * failure. With neither, it reports Submit with the request. After a failure, it reports an Input
 * status holding the request and the error text. After a success, it builds a chain of ViewInfo
 * steps around the user's session entity and ends in an Input status with no attempt, wrapped
 * together with the command state.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using AppIdentity = GarteNex.Mobile.App.Shared.Identity;
using AppEntityTarget = GarteNex.Mobile.App.Shared.EntityTarget;
using SessionKey = GarteNex.Shared.MobileUserSession.Key;
using ClearPhoneNumberRequest = GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request;
using ClearPhoneNumberResponse = GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response;
using ClearPhoneNumberStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Request, string>;
using ClearPhoneNumberResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.Authentication.ClearPhoneNumberCommand.Response, string>;
using UnitViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;
using VersionedSession = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using SessionEntityInfo = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry
{
  public static partial class ViewModule
  {
    internal sealed partial class ViewInfoThunk<a, b, c, g, d, e, f> :
      FSharpFunc<Unit, ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, g, ClearPhoneNumberStatus>>
    {
      public override ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, g, ClearPhoneNumberStatus> Invoke(
        Unit unitVar)
      {
        // Reads `Item` without checking the option first, so the thunk expects
        // `commandStateOption` to hold a command state when it is invoked.
        CommandState<ClearPhoneNumberRequest, string, ClearPhoneNumberResponse> commandState =
          this.commandStateOption.Item;

        EntityInfo<string, ClearPhoneNumberResponse> entityInfo = commandState.EntityInfo;
        FSharpValueOption<Stamp<ClearPhoneNumberResponse>> lastOk = entityInfo.LastOk;
        FSharpValueOption<Stamp<string>> lastError = entityInfo.LastError;

        // The more recent of the last success and the last failure wins.
        FSharpValueOption<Stamp<ClearPhoneNumberResult>> lastResponse;
        // When both results exist, their timestamps decide. For example, ok at 10:00:05 and error
        // at 10:00:03 gives Compare > 0, so the success is used. Equal times also give the
        // success, because only a strictly earlier ok time selects the error.
        if (lastOk.IsSome && lastError.IsSome)
        {
          Stamp<ClearPhoneNumberResponse> okStamp = lastOk.Item;
          Stamp<string> errorStamp = lastError.Item;
          lastResponse = FSharpValueOption<Stamp<ClearPhoneNumberResult>>.NewValueSome(
            DateTimeOffset.Compare(okStamp.Time, errorStamp.Time) < 0
              ? new Stamp<ClearPhoneNumberResult>(errorStamp.Time, ClearPhoneNumberResult.NewError(errorStamp.Item))
              : new Stamp<ClearPhoneNumberResult>(okStamp.Time, ClearPhoneNumberResult.NewOk(okStamp.Item)));
        }
        else if (lastOk.IsSome)
        {
          // With only a success recorded, its time and value are wrapped as an Ok result.
          Stamp<ClearPhoneNumberResponse> okStamp = lastOk.Item;
          lastResponse = FSharpValueOption<Stamp<ClearPhoneNumberResult>>.NewValueSome(
            new Stamp<ClearPhoneNumberResult>(okStamp.Time, ClearPhoneNumberResult.NewOk(okStamp.Item)));
        }
        else if (lastError.IsSome)
        {
          // With only a failure recorded, its time and message are wrapped as an Error result.
          Stamp<string> errorStamp = lastError.Item;
          lastResponse = FSharpValueOption<Stamp<ClearPhoneNumberResult>>.NewValueSome(
            new Stamp<ClearPhoneNumberResult>(errorStamp.Time, ClearPhoneNumberResult.NewError(errorStamp.Item)));
        }
        else
        {
          // Neither a success nor a failure is recorded, which leads to the Submit branch below.
          lastResponse = FSharpValueOption<Stamp<ClearPhoneNumberResult>>.ValueNone;
        }

        // Only the chosen result's payload matters from here on; its timestamp served only to pick
        // between success and failure.
        if (lastResponse.IsSome)
        {
          ClearPhoneNumberResult result = lastResponse.Item.Item;

          if (result.IsOk)
          {
            ClearPhoneNumberResponse response = result.ResultValue;

            SessionKey key = this.session;

            // The session is identified by the `session` key held on this thunk, wrapped first as
            // a mobile-user-session target and then as an app entity target.
            AppEntityTarget entity =
              AppEntityTarget.NewT(
                GarteNex.Mobile.App.Shared.T.EntityTarget.NewMobileUserSession(key));

            // Write: mark the session entity as changed
            ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>> emptyOutput =
              Monoid.Empty<ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>>();

            // Starts from the monoid's empty output and replaces only the entity list with the
            // single session target. Expiration, connectivity issues, redirect location and value
            // stay at their empty defaults.
            var output =
              new ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>(
                emptyOutput.Expiration,
                MList<AppEntityTarget>.NewMList(ImmutableList.Create<AppEntityTarget>(entity)),
                emptyOutput.ConnectivityIssues,
                emptyOutput.RedirectLocation,
                emptyOutput.Value);

            // F# represents Unit as null in .NET, so null is the writer's value and only the
            // output carries information.
            var unitWriter =
              new Writer<ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, Unit>(null, output);

            // Re-wraps the same output with an Ok result, giving the writer the result-typed value
            // that ReturnSessionTargetWriter is built from.
            var writerResult =
              new Writer<ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, UnitViewError>>(
                FSharpResult<Unit, UnitViewError>.NewOk(unitWriter.Value),
                unitWriter.Output);

            // `invalidateSession` carries the output naming the session entity, and `readState`
            // reads AppState from the environment through the `dmm` reader. Both are handed to the
            // session lookup below.
            var invalidateSession =
              new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, UnitViewError, Unit>(
                new(new ReturnSessionTargetWriter<a, b, c, d, e, f>(writerResult)));

            // Read: reload the session for the key
            var readState =
              new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, UnitViewError, AppState>(
                new(new VerificationStateStep<a, b, c, d, e, f>(
                  new Reader<ViewEnvironment<AppState, a, AppIdentity, b, c>, AppState>(VerificationStateOfEnvironment<a, b, c>.dmm))));

            // The session lookup takes the same key used in the output, so the entity named in the
            // output is the one being looked up.
            var sessionEntity =
              new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, UnitViewError, SessionEntityInfo>(
                new(new VerificationSessionLookup<a, b, c, d, e, f>(key, invalidateSession.ViewInfo, readState.ViewInfo)));

            // The version comes from the successful response. It is paired with the checked
            // session view in SessionWithExpectedVersion to produce the versioned session state.
            Int64Version version = response.cox;

            var sessionWithOutput =
              new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, UnitViewError, ValueTuple<SessionEntityInfo, ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>>>(
                new(new ListenVerificationSession<a, b, c, d, e, f>(sessionEntity.ViewInfo)));

            // Wraps the listened session view with DiscardOutput. The ValueTuple result type still
            // carries the entity info together with an output.
            var checkedSession =
              new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, UnitViewError, ValueTuple<SessionEntityInfo, ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>>>(
                new(new DiscardOutput<a, b, c, d, e, f>(sessionWithOutput.ViewInfo)));

            var sessionState =
              new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, UnitViewError, VersionedSession>(
                new(new SessionWithExpectedVersion<a, b, c, d, e, f>(version, checkedSession.ViewInfo)));

            // After a success, the status returns to Input with ValueNone for the attempt, so no
            // earlier request or error is attached.
            ClearPhoneNumberStatus clearedStatus =
              ClearPhoneNumberStatus.NewInput(
                new InputCommandStatus<ClearPhoneNumberRequest, string>(
                  FSharpValueOption<InputCommandStatusAttempt<ClearPhoneNumberRequest, string>>.ValueNone));

            var statusInfo =
              new ViewInfo<ViewEnvironment<AppState, a, AppIdentity, b, c>, ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, UnitViewError, ClearPhoneNumberStatus>(
                new(new StatusAfterSession<a, b, c, d, e, f>(clearedStatus, sessionState.ViewInfo)));

            // The final view combines the command state with the status chain. The cleared status
            // is reached through the session steps above, not returned directly.
            return new(new(new StatusFromCommandState<a, b, c, g, d, e, f>(commandState, statusInfo.ViewInfo)));
          }
          else
          {
            // Failure path: the error text is paired with the command's request as the last
            // attempt.
            string error = result.ErrorValue;

            var attempt =
              FSharpValueOption<InputCommandStatusAttempt<ClearPhoneNumberRequest, string>>.NewValueSome(
                new InputCommandStatusAttempt<ClearPhoneNumberRequest, string>(
                  commandState.Request,
                  error));

            ClearPhoneNumberStatus inputStatus =
              ClearPhoneNumberStatus.NewInput(
                new InputCommandStatus<ClearPhoneNumberRequest, string>(attempt));

            // Uses the empty output, so a failure marks no entity as changed.
            var writerInput =
              new Writer<ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ClearPhoneNumberStatus, g>>(
                FSharpResult<ClearPhoneNumberStatus, g>.NewOk(inputStatus),
                Monoid.Empty<ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>>());

            // The status does not depend on the environment, so it is returned through a constant
            // writer.
            return new(new(new ConstantWriter3<a, b, c, g, d, e, f>(writerInput)));
          }
        }

        {
          // With no result recorded, the status is Submit and carries the command's current
          // request.
          ClearPhoneNumberStatus submitStatus =
            ClearPhoneNumberStatus.NewSubmit(
              new SubmitCommandStatus<ClearPhoneNumberRequest>(commandState.Request));

          // As in the failure path, the empty output is used, so submitting names no entity
          // target.
          var writerSubmit =
            new Writer<ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<ClearPhoneNumberStatus, g>>(
              FSharpResult<ClearPhoneNumberStatus, g>.NewOk(submitStatus),
              Monoid.Empty<ViewOutput<AppEntityTarget, d, AppViewOutputValue<e, f>>>());

          return new(new(new ConstantWriter4<a, b, c, g, d, e, f>(writerSubmit)));
        }
      }
    }
  }
}
