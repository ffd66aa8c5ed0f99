/*
 * Turns a sign-in result paired with a header output into a Writer whose result pairs a header
 * view with that same sign-in result. HeaderWithResultReader builds a header environment from the
 * header output and wraps the header module's view info as a reader over the app environment. It
 * hands that reader, the sign-in result and the builder to ReadHeaderThenPairWithSignInResult,
 * then runs the composed reader against the app environment captured when HeaderWithResultReader
 * was constructed. Outputs and errors keep the app-wide AppOutput and AppError types throughout.
 */
namespace GarteNex.Mobile.App;

using System;
using System.Diagnostics;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<
  GarteNex.Mobile.App.Shared.State,
  GarteNex.Mobile.App.Shared.Location,
  GarteNex.Mobile.App.Shared.Identity,
  System.DateTimeOffset,
  GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<
  GarteNex.Mobile.App.Shared.EntityTarget,
  GarteNex.Mobile.App.Shared.Location,
  GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<
  GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
  GarteNex.Platform.Mvu.EntityStatusView<string>,
  GarteNex.Platform.Mvu.EntityStatusView<string>,
  Microsoft.FSharp.Core.Unit,
  Microsoft.FSharp.Core.Unit>;
using AuthenticatedResult = Microsoft.FSharp.Core.FSharpResult<
  GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
  ErrorView>;
using ViewInfoBuilder = GarteNex.Platform.Mvu.ViewInfo.Builder;
using HeaderView = GarteNex.Mobile.App.Header.View;
using HeaderOutput = GarteNex.Mobile.App.Shared.Header.Output;
using HeaderEnvironment = GarteNex.Mobile.App.Shared.Header.Environment;
using HeaderViewModule = GarteNex.Mobile.App.Header.ViewModule;

public static partial class ViewModule
{
  internal sealed partial class ReadHeaderThenPairWithSignInResult : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<(HeaderView, AuthenticatedResult), AppError>>>
  {
    /// <summary>
    /// Stores the builder in dlx, alongside the sign-in result and the header reader that
    /// HeaderWithResultReader.Invoke supplies.
    /// </summary>
    [DebuggerNonUserCode]
    internal ReadHeaderThenPairWithSignInResult(
        ViewInfoBuilder builder,
        AuthenticatedResult result,
        Reader<AppEnvironment, Writer<AppOutput, FSharpResult<HeaderView, AppError>>> reader)
    {
      dlx = builder;
      this.result = result;
      this.reader = reader;
    }
  }

  /// <summary>
  /// An F# function value whose builder and environment are fixed at construction, while the tuple
  /// argument varies per call.
  /// </summary>
  [Serializable]
  internal sealed class HeaderWithResultReader : FSharpFunc<(AuthenticatedResult, HeaderOutput), Writer<AppOutput, FSharpResult<(HeaderView, AuthenticatedResult), AppError>>>
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public ViewInfoBuilder builder;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public AppEnvironment environment;

    [DebuggerNonUserCode]
    internal HeaderWithResultReader(ViewInfoBuilder builder, AppEnvironment environment)
    {
      this.builder = builder;
      this.environment = environment;
    }

    public override Writer<AppOutput, FSharpResult<(HeaderView, AuthenticatedResult), AppError>> Invoke((AuthenticatedResult, HeaderOutput) arguments)
    {
      var (result, output) = arguments;
      // Only cpw and cpx of the header output feed the header environment; no other member of the
      // output is read here.
      var headerEnvironment = new HeaderEnvironment(output.cpw, output.cpx);
      // The type arguments match the app's state, location, identity and time types, so the header
      // reader built below is typed over AppEnvironment.
      var headerInfo = HeaderViewModule.info<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, AppOutput, AppError>();
      var headerView = new ViewInfo<AppEnvironment, AppOutput, AppError, HeaderView>(
          new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<HeaderView, AppError>>>(
              new LocalHeaderEnvironment<EntityStatusView<string>, Unit, Unit, Unit, MVOption<Never>, Shared.Location>(headerEnvironment, headerInfo.ViewInfo)));
      // The header reader is not run here; it goes into ReadHeaderThenPairWithSignInResult with
      // result, so the composed reader's result type is (HeaderView, AuthenticatedResult).
      var headerWithResult = new ViewInfo<AppEnvironment, AppOutput, AppError, (HeaderView, AuthenticatedResult)>(
          new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<(HeaderView, AuthenticatedResult), AppError>>>(
              new ReadHeaderThenPairWithSignInResult(builder, result, headerView.ViewInfo)));
      // This is the only step in the method that evaluates the reader, applying it to the captured
      // environment; the Writer holds the app outputs and either the pair or an AppError.
      return headerWithResult.ViewInfo.Reader.Invoke(environment);
    }
  }
}
