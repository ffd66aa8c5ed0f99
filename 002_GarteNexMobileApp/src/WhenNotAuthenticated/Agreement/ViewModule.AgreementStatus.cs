/*
 * Turns the recorded outcome of the agree-to-terms command into a CommandStatus for the view.
 * Invoke reads the command state and takes the newer of its last success stamp and last error
 * stamp. It then branches three ways. With no outcome it returns a Submit status for the pending
 * request. After a failure it returns an Input status holding the request and the error text.
 * After a success it chains ViewInfo steps: it adds the mobile user session as an output target,
 * looks that session up, passes the response's version on, and ends with an Input status that has
 * no attempt.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using PlatformDomain = GarteNex.Platform.Domain;
using Shared = GarteNex.Mobile.App.Shared;
using PlatformMvu = GarteNex.Platform.Mvu;
using Authentication = GarteNex.Mobile.App.Shared.Authentication;
using AgreeToTermsAndConditionsCommand = GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand;
using MobileUserSession = GarteNex.Shared.MobileUserSession;
using MobileUserSessionT = GarteNex.T.MobileUserSession;
using ViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;
using AgreementResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response, string>;
using AgreementStamp = GarteNex.Platform.Domain.Stamp<Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Response, string>>;
using AgreementStatus = GarteNex.Platform.Mvu.CommandStatus<GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string>;
using AgreementInput = GarteNex.Platform.Mvu.InputCommandStatus<GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string>;
using AgreementAttempt = GarteNex.Platform.Mvu.InputCommandStatusAttempt<GarteNex.Mobile.App.Shared.Authentication.AgreeToTermsAndConditionsCommand.Request, string>;
using UserSessionEntity = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.Agreement
{
  public static partial class ViewModule
  {
    internal sealed partial class AgreementStatusOfCommand<a, b, c, g, d, e, f> : FSharpFunc<Unit, PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, g, AgreementStatus>>
    {
      /// <summary>
      /// Every branch wraps a Writer in a ViewInfo. The failure and no-outcome branches build an Ok
      /// result with an empty output, so those two never fill the g error channel themselves.
      /// </summary>
      public override PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, g, AgreementStatus> Invoke(Unit unitVar)
      {
        // Everything below depends on this command state, so the option is taken to hold a value.
        var commandState = commandStateOption.Item;
        var entityInfo = commandState.EntityInfo;
        var lastOk = entityInfo.LastOk;
        var lastError = entityInfo.LastError;

        // Merges the two separate stamps into one Result stamp, so the later code can branch on
        // success or failure only once.
        FSharpValueOption<AgreementStamp> latest;
        if (lastOk.IsSome && lastError.IsSome)
        {
          var okStamp = lastOk.Item;
          var errorStamp = lastError.Item;
          // The error wins only when its time is strictly later. For example, ok at 10:00 and
          // error at 10:05 compare below zero, so the error is kept. Equal times compare as 0, so
          // the success is kept.
          latest = FSharpValueOption<AgreementStamp>.NewValueSome(
            DateTimeOffset.Compare(okStamp.Time, errorStamp.Time) < 0
              ? new AgreementStamp(errorStamp.Time, AgreementResult.NewError(errorStamp.Item))
              : new AgreementStamp(okStamp.Time, AgreementResult.NewOk(okStamp.Item)));
        }
        else if (lastOk.IsSome)
        {
          var okStamp = lastOk.Item;
          latest = FSharpValueOption<AgreementStamp>.NewValueSome(new AgreementStamp(okStamp.Time, AgreementResult.NewOk(okStamp.Item)));
        }
        else if (lastError.IsSome)
        {
          var errorStamp = lastError.Item;
          latest = FSharpValueOption<AgreementStamp>.NewValueSome(new AgreementStamp(errorStamp.Time, AgreementResult.NewError(errorStamp.Item)));
        }
        else
        {
          // Neither stamp exists, so the command has not completed yet. This leads to the Submit
          // branch at the end.
          latest = FSharpValueOption<AgreementStamp>.ValueNone;
        }

        if (latest.IsSome)
        {
          var result = latest.Item.Item;
          // Success path. Everything built here is returned wrapped by AgreementStatusAfterSuccess together with
          // commandState.
          if (!result.IsError)
          {
            // The response is read only for its version field, which feeds the session-at-version
            // step further down.
            var response = result.ResultValue;

            // The target names the same session that the lookup step below receives.
            var sessionTarget = Shared.EntityTarget.NewT(Shared.T.EntityTarget.NewMobileUserSession(session));
            var emptyOutput = PlatformDomain.Monoid.Empty<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>>();
            // Copies every part of the empty output except the target list. The list is replaced
            // by a one-element list holding the session target.
            var targetOutput = new PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>(
              emptyOutput.Expiration,
              PlatformDomain.MList<Shared.EntityTarget>.NewMList(ImmutableList.Create<Shared.EntityTarget>(sessionTarget)),
              emptyOutput.ConnectivityIssues,
              emptyOutput.RedirectLocation,
              emptyOutput.Value);
            // F# represents the unit value as null, so this writer carries unit along with the
            // target output.
            var unitWriter = new PlatformDomain.Writer<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, Unit>(null, targetOutput);
            // Recasts the unit writer into the Result-shaped writer that ViewInfo steps need. The
            // value and the output carry over unchanged.
            var targetWriter = new PlatformDomain.Writer<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError>>(
              FSharpResult<Unit, ViewError>.NewOk(unitWriter.Value), unitWriter.Output);
            // This step only writes the target. It becomes the first ViewInfo that the session
            // lookup receives.
            var addTarget = new PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, ViewError, Unit>(
              ReturnWritten<a, b, c, d, e, f, FSharpResult<Unit, ViewError>>(targetWriter));

            // A plain Reader that pulls Shared.State out of the environment. AgreementStateStep
            // then lifts it into the Reader-of-Writer shape.
            var stateReader = new PlatformDomain.Reader<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, Shared.State>(AgreementStateOfEnvironment<a, b, c>.dng);
            var getState = new PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, ViewError, Shared.State>(
              new PlatformDomain.Reader<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformDomain.Writer<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, FSharpResult<Shared.State, ViewError>>>(
                new AgreementStateStep<a, b, c, d, e, f>(stateReader)));

            // The session lookup gets the session together with both earlier steps, the target
            // writer and the state reader. It yields the session's EntityInfo.
            var sessionInfo = new PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, ViewError, PlatformMvu.EntityInfo<string, UserSessionEntity>>(
              new PlatformDomain.Reader<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformDomain.Writer<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, FSharpResult<PlatformMvu.EntityInfo<string, UserSessionEntity>, ViewError>>>(
                new AgreementSessionLookup<a, b, c, d, e, f>(session, addTarget.ViewInfo, getState.ViewInfo)));

            // The version taken from the successful response is used later when the session entity
            // is read.
            var version = response.cou;

            // ListenOutput pairs the lookup's EntityInfo with a ViewOutput in the step's value.
            // ClearOutput then wraps that paired step.
            var sessionWithOutput = new PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, ViewError, (PlatformMvu.EntityInfo<string, UserSessionEntity>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>)>(
              ListenOutput<a, b, c, d, e, f>(sessionInfo.ViewInfo));

            var checkedSession = new PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, ViewError, (PlatformMvu.EntityInfo<string, UserSessionEntity>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>)>(
              ClearOutput<a, b, c, d, e, f>(sessionWithOutput.ViewInfo));

            // Consumes the checked session step and the response version, and produces the
            // versioned session entity.
            var sessionEntity = new PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, ViewError, UserSessionEntity>(
              new PlatformDomain.Reader<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformDomain.Writer<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, FSharpResult<UserSessionEntity, ViewError>>>(
                new AgreementSessionAtVersion<a, b, c, d, e, f>(version, checkedSession.ViewInfo)));

            // The status to show once the session step completes is Input with no attempt, so no
            // error from an earlier attempt is carried forward.
            var clearedStatus = AgreementStatus.NewInput(new AgreementInput(FSharpValueOption<AgreementAttempt>.ValueNone));
            // This step still uses ViewError as its error type. The outer wrapper below converts
            // it to the g-typed ViewInfo that Invoke returns.
            var statusInfo = new PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, ViewError, AgreementStatus>(
              new PlatformDomain.Reader<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformDomain.Writer<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, ViewError>>>(
                new AgreementStatusAfterSession<a, b, c, d, e, f>(clearedStatus, sessionEntity.ViewInfo)));

            // AgreementStatusAfterSuccess receives the command state as well as the status
            // pipeline. Its Reader runs the whole chain built above.
            return new PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, g, AgreementStatus>(
              new PlatformDomain.Reader<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformDomain.Writer<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>>>(
                new AgreementStatusAfterSuccess<a, b, c, g, d, e, f>(commandState, statusInfo.ViewInfo)));
          }

          // The failure reaches this point because the success branch has already returned.
          // ErrorValue is the string error of the stamped Result. It is stored with the original
          // request so the input can show what was attempted and why it failed.
          var attempt = FSharpValueOption<AgreementAttempt>.NewValueSome(new AgreementAttempt(commandState.Request, result.ErrorValue));
          var failedStatus = AgreementStatus.NewInput(new AgreementInput(attempt));
          // A failure writes no output. The status travels as an Ok value, so the error reaches
          // the view as data rather than as a ViewError.
          var failedWriter = new PlatformDomain.Writer<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>>(
            FSharpResult<AgreementStatus, g>.NewOk(failedStatus),
            PlatformDomain.Monoid.Empty<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>>());
          return new PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, g, AgreementStatus>(
            ReturnWritten<a, b, c, d, e, f, FSharpResult<AgreementStatus, g>>(failedWriter));
        }

        // Reached only when no stamp exists. The request stays in Submit so the view treats the
        // command as still in flight.
        var submitStatus = AgreementStatus.NewSubmit(new PlatformMvu.SubmitCommandStatus<AgreeToTermsAndConditionsCommand.Request>(commandState.Request));
        // Like the failure branch, this wraps an Ok status with an empty output. No target or
        // redirect is produced until a stamp exists.
        var submitWriter = new PlatformDomain.Writer<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, FSharpResult<AgreementStatus, g>>(
          FSharpResult<AgreementStatus, g>.NewOk(submitStatus),
          PlatformDomain.Monoid.Empty<PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>>());
        return new PlatformMvu.ViewInfo<PlatformMvu.ViewEnvironment<Shared.State, a, Shared.Identity, b, c>, PlatformMvu.ViewOutput<Shared.EntityTarget, d, Shared.AppViewOutputValue<e, f>>, g, AgreementStatus>(
          ReturnWritten<a, b, c, d, e, f, FSharpResult<AgreementStatus, g>>(submitWriter));
      }
    }
  }
}
