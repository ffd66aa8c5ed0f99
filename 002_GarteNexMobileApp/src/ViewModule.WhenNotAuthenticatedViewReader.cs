/*
 * Builds small function objects that compute parts of a view from an environment, inside the
 * Reader, Writer and Result types. An environment goes in, and a Writer comes out that pairs a
 * Result with accumulated output. The location readers take the Location from the environment and
 * return it as an Ok result with empty output. The action readers either wrap a computed
 * Actions.View result in ValueSome or return one fixed writer whatever the environment. The
 * stateless functions share one static instance each, and the others keep what they were built
 * with in public fields.
 */
using System;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;


namespace GarteNex.Mobile.App
{

  public static partial class ViewModule
  {

    [Serializable]
    internal sealed partial class WhenNotAuthenticatedViewReader : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, AppError>>> {
      /// <summary>
      /// Stored unchanged by the constructor, together with builder and reader; the class shown
      /// here only holds them.
      /// </summary>
      public ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueViewInfo;
      public ViewInfo.Builder builder;
      /// <summary>
      /// Its function has the same signature that LocationReaderToWriter implements: environment
      /// in, a writer of a Location result out.
      /// </summary>
      public Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Shared.Location, AppError>>> reader;

      internal WhenNotAuthenticatedViewReader(ViewInfo<AppEnvironment, AppOutput, AppError, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Shared.Location, AppError>>> reader) {
        this.valueViewInfo = valueViewInfo;
        this.builder = builder;
        this.reader = reader;
      }
    }

    [Serializable]
    internal sealed class EnvironmentLocationForNotAuthenticatedReader : FSharpFunc<AppEnvironment, Shared.Location> {
      internal EnvironmentLocationForNotAuthenticatedReader() {
      }

      /// <summary>
      /// Reads the Location straight from the environment with no check, so the result is whatever
      /// the environment holds, null included.
      /// </summary>
      public override Shared.Location Invoke(AppEnvironment viewEnvironment) {
        return viewEnvironment.Location;
      }

      /// <summary>
      /// The function keeps no state, so this single shared instance serves every caller.
      /// </summary>
      internal static readonly EnvironmentLocationForNotAuthenticatedReader Instance = new EnvironmentLocationForNotAuthenticatedReader();
    }

    [Serializable]
    internal sealed class LocationReaderToWriter : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<Shared.Location, AppError>>> {
      /// <summary>
      /// Its inner function only supplies a Location; Invoke turns that into a writer result.
      /// </summary>
      public Reader<AppEnvironment, Shared.Location> ma;

      internal LocationReaderToWriter(Reader<AppEnvironment, Shared.Location> ma) {
        this.ma = ma;
      }

      /// <summary>
      /// Lifts a plain location reader into the writer-result form so it can be combined with
      /// readers that may fail or emit output.
      /// </summary>
      public override Writer<AppOutput, FSharpResult<Shared.Location, AppError>> Invoke(AppEnvironment environment) {
        Shared.Location location = ma.Reader.Invoke(environment);
        // The result is always Ok, and the output is the monoid's empty value, so combining this
        // writer with others adds no output.
        return new Writer<AppOutput, FSharpResult<Shared.Location, AppError>>(FSharpResult<Shared.Location, AppError>.NewOk(location), Monoid.Empty<AppOutput>());
      }
    }

    [Serializable]
    internal sealed class ActionsViewValueSome : FSharpFunc<Actions.View, FSharpValueOption<Actions.View>> {
      internal ActionsViewValueSome() {
      }

      public override FSharpValueOption<Actions.View> Invoke(Actions.View item) {
        // Used as the mapping function below; it wraps every Ok value in ValueSome and never
        // yields ValueNone.
        return FSharpValueOption<Actions.View>.NewValueSome(item);
      }

      internal static readonly ActionsViewValueSome Instance = new ActionsViewValueSome();
    }

    [Serializable]
    internal sealed class ActionsViewToValueOption : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>>> {
      public Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Actions.View, AppError>>> ma;

      internal ActionsViewToValueOption(Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Actions.View, AppError>>> ma) {
        this.ma = ma;
      }

      /// <summary>
      /// Runs the inner reader once and changes only the success value, keeping the output as it
      /// is.
      /// </summary>
      public override Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>> Invoke(AppEnvironment environment) {
        Writer<AppOutput, FSharpResult<Actions.View, AppError>> writer = ma.Reader.Invoke(environment);
        // ResultModule.Map touches only Ok. For example, Ok v becomes Ok (ValueSome v), while
        // Error e passes through as the same Error e. Either way the accumulated writer.Output is
        // carried over.
        return new Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>>(Microsoft.FSharp.Core.ResultModule.Map<Actions.View, FSharpValueOption<Actions.View>, AppError>(ActionsViewValueSome.Instance, writer.Value), writer.Output);
      }
    }

    [Serializable]
    internal sealed class ConstantActionsViewWriter : FSharpFunc<AppEnvironment, Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>>> {
      public Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>> writer;

      internal ConstantActionsViewWriter(Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>> writer) {
        this.writer = writer;
      }

      /// <summary>
      /// Ignores the environment and returns the writer given at construction, the same instance on
      /// every call.
      /// </summary>
      public override Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>> Invoke(AppEnvironment environment) {
        return writer;
      }
    }

  }

}
