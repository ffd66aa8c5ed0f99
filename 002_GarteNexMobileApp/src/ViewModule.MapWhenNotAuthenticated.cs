/*
 * Adapts view functions that run against a view environment and return a Writer, which pairs
 * accumulated view output with a result. MapWhenNotAuthenticated runs a not-authenticated view and
 * turns its success value into an inner error, so it fits where an authenticated view result is
 * expected. Always lifts a fixed Writer into such a function.
 */
using System;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;

using Unit = Microsoft.FSharp.Core.Unit;
using ViewEnv = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App {
  public static partial class ViewModule {
    /// <summary>
    /// Built once and shared by every call; it wraps the view in ErrorView.NewWhenNotAuthenticated
    /// and always returns it as the Error case, never as Ok.
    /// </summary>
    private static readonly FSharpFunc<WhenNotAuthenticated.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> WhenNotAuthenticatedToError =
      FuncConvert.FromFunc<WhenNotAuthenticated.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
        view => FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenNotAuthenticated(view)));

    /// <summary>
    /// The environment argument is ignored, so every call returns the same output instance.
    /// </summary>
    internal static FSharpFunc<ViewEnv, Writer<AppViewOutput, FSharpResult<Unit, AppViewError>>> Always(Writer<AppViewOutput, FSharpResult<Unit, AppViewError>> output) =>
      FuncConvert.FromFunc<ViewEnv, Writer<AppViewOutput, FSharpResult<Unit, AppViewError>>>(_ => output);

    internal static FSharpFunc<ViewEnv, Writer<AppViewOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppViewError>>> MapWhenNotAuthenticated(Reader<ViewEnv, Writer<AppViewOutput, FSharpResult<WhenNotAuthenticated.View, AppViewError>>> valueView) =>
      FuncConvert.FromFunc<ViewEnv, Writer<AppViewOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppViewError>>>(environment => {
        // Runs the wrapped reader exactly once, with the caller's environment.
        Writer<AppViewOutput, FSharpResult<WhenNotAuthenticated.View, AppViewError>> valueOutput = valueView.Reader.Invoke(environment);
        // Only the Ok case is mapped, so Ok(view) becomes Ok(Error(WhenNotAuthenticated view)),
        // while an outer AppViewError passes through unchanged; the accumulated Output is carried
        // over as is.
        return new Writer<AppViewOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppViewError>>(
          ResultModule.Map(WhenNotAuthenticatedToError, valueOutput.Value),
          valueOutput.Output);
      });
  }
}
