/*
 * Builds the small functions that a main-page view pipeline chains together, each taking the view
 * environment and yielding a Writer that pairs a Result with accumulated view output. get_state
 * and liftReader read main-page state from the environment and wrap it as a successful result with
 * no output. requestResult0 and requestResult run a given reader and reshape only its Ok value:
 * first an SOS view becomes the general View case, then that View becomes ValueSome. The return
 * and take helpers ignore the environment and hand back a Writer that is already built, so
 * finished results can sit in the same chain. Each mapping step passes the reader's output and any
 * Error through unchanged.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;

namespace GarteNex.Mobile.App.Pages.Main
{
  public static partial class ViewModule
  {
    /// <summary>
    /// Reads State.MainPage from whatever environment the returned function is invoked with, so the
    /// value reflects the environment at call time, not at construction time.
    /// </summary>
    public static FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, GarteNex.Mobile.App.Shared.MainPage.State> get_state<TAction, TInput, TOutput, TValue>() => FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, GarteNex.Mobile.App.Shared.MainPage.State>.FromConverter(((Converter<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, GarteNex.Mobile.App.Shared.MainPage.State>)(_e => _e.State.MainPage)));

    /// <summary>
    /// Adapts a reader that only yields main-page state to the chain's Writer-of-Result shape;
    /// TError stays free because this step never produces an Error.
    /// </summary>
    public static FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Shared.MainPage.State, TError>>> liftReader<TAction, TInput, TOutput, TValue, TViewAction, TViewInput, TViewValue, TError>(Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, GarteNex.Mobile.App.Shared.MainPage.State> ma) => FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Shared.MainPage.State, TError>>>.FromConverter(((Converter<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Shared.MainPage.State, TError>>>) (environment =>
    {
        // The wrapped reader runs against the same environment this function receives, and there
        // is no try/catch, so an exception it throws propagates instead of becoming an Error.
        GarteNex.Mobile.App.Shared.MainPage.State _state = ma.Reader.Invoke(environment);
        // The state is always wrapped in Ok and paired with Monoid.Empty for the output type, so
        // this step contributes nothing to the view output when combined with later steps.
        return new Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Shared.MainPage.State, TError>>(FSharpResult<GarteNex.Mobile.App.Shared.MainPage.State, TError>.NewOk(_state), Monoid.Empty<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>>());
    })));

    /// <summary>
    /// Lifts an already computed writer into an environment-taking function; the environment
    /// argument is ignored, so every invocation returns the same writer value passed in here.
    /// </summary>
    public static FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.Sos.View, TError>>> returnSosView<TAction, TInput, TOutput, TValue, TViewAction, TViewInput, TViewValue, TError>(Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.Sos.View, TError>> result) => FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.Sos.View, TError>>>.FromConverter(((Converter<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.Sos.View, TError>>>) (environment => result)));

    /// <summary>
    /// Widens an SOS-specific result to the general View type so it can be combined with results
    /// from other views; requestResult is the next step that wraps it in an option.
    /// </summary>
    public static FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.View, TError>>> requestResult0<TAction, TInput, TOutput, TValue, TViewAction, TViewInput, TViewValue, TError>(Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.Sos.View, TError>>> ma) => FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.View, TError>>>.FromConverter(((Converter<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.View, TError>>>) (environment =>
    {
        // The reader is run once per invocation of the returned function, against the environment
        // given to that call.
        Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.Sos.View, TError>> _writer = ma.Reader.Invoke(environment);
        // ResultModule.Map touches only the Ok case, so Ok(sosView) becomes
        // Ok(View.NewSos(sosView)) while Error e stays Error e. _writer.Output is reused as is, so
        // whatever the inner reader wrote is kept, with no output added or dropped.
        return new Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.View, TError>>(ResultModule.Map<GarteNex.Mobile.App.Actions.Sos.View, GarteNex.Mobile.App.Actions.View, TError>(FSharpFunc<GarteNex.Mobile.App.Actions.Sos.View, GarteNex.Mobile.App.Actions.View>.FromConverter(((Converter<GarteNex.Mobile.App.Actions.Sos.View, GarteNex.Mobile.App.Actions.View>)(item => GarteNex.Mobile.App.Actions.View.NewSos(item)))), _writer.Value), _writer.Output);
    })));

    /// <summary>
    /// Turns a View result into an optional one, matching the FSharpValueOption&lt;View&gt; input
    /// type of WriteSosOrCallActionView; chained after requestResult0, an SOS view ends up as
    /// Ok(ValueSome(View.Sos …)).
    /// </summary>
    public static FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, TError>>> requestResult<TAction, TInput, TOutput, TValue, TViewAction, TViewInput, TViewValue, TError>(Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.View, TError>>> ma) => FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, TError>>>.FromConverter(((Converter<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, TError>>>) (environment =>
    {
        Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<GarteNex.Mobile.App.Actions.View, TError>> _writer = ma.Reader.Invoke(environment);
        // This mapping only ever yields ValueSome for an Ok value; it never produces ValueNone.
        // Errors and _writer.Output pass through unchanged, as in requestResult0.
        return new Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, TError>>(ResultModule.Map<GarteNex.Mobile.App.Actions.View, FSharpValueOption<GarteNex.Mobile.App.Actions.View>, TError>(FSharpFunc<GarteNex.Mobile.App.Actions.View, FSharpValueOption<GarteNex.Mobile.App.Actions.View>>.FromConverter(((Converter<GarteNex.Mobile.App.Actions.View, FSharpValueOption<GarteNex.Mobile.App.Actions.View>>)(item => FSharpValueOption<GarteNex.Mobile.App.Actions.View>.NewValueSome(item)))), _writer.Value), _writer.Output);
    })));

    /// <summary>
    /// Constant function for the option-typed result: the environment is ignored and the given
    /// writer, whether it holds ValueSome, ValueNone or an Error, is returned as is. It can
    /// therefore feed a ValueNone into the chain, which requestResult never does.
    /// </summary>
    public static FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, TError>>> returnRequest<TAction, TInput, TOutput, TValue, TViewAction, TViewInput, TViewValue, TError>(Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, TError>> result) => FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, TError>>>.FromConverter(((Converter<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, TError>>>) (environment => result)));

    /// <summary>
    /// Same body as returnView: the environment is ignored and the given Unit-typed writer, with
    /// its Result and output, is returned unchanged on every call.
    /// </summary>
    public static FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<Unit, TError>>> takeResult<TAction, TInput, TOutput, TValue, TViewAction, TViewInput, TViewValue, TError>(Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<Unit, TError>> result) => FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<Unit, TError>>>.FromConverter(((Converter<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<Unit, TError>>>) (environment => result)));

    /// <summary>
    /// Lifts a finished Unit-typed writer into the environment-taking shape, so a step whose only
    /// effect is its recorded output can be chained with the other functions here.
    /// </summary>
    public static FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<Unit, TError>>> returnView<TAction, TInput, TOutput, TValue, TViewAction, TViewInput, TViewValue, TError>(Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<Unit, TError>> result) => FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<Unit, TError>>>.FromConverter(((Converter<ViewEnvironment<GarteNex.Mobile.App.Shared.State, TAction, TInput, TOutput, AppViewEnvironmentValue<TValue>>, Writer<ViewOutput<TViewAction, TViewInput, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TViewValue>>, FSharpResult<Unit, TError>>>) (environment => result)));

    internal sealed partial class WriteSosOrCallActionView<a, b, c, d, e, f, g, h> : FSharpFunc<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, Writer<ViewOutput<e, f, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, g>>, FSharpResult<Unit, h>>>
    {
      /// <summary>
      /// Function object from an optional View to a Writer with a Unit result; it closes over the
      /// builder and environment held in these two fields. Both fields are public and not readonly,
      /// so they can be reassigned after construction.
      /// </summary>
      public ViewInfo.Builder builder;

      /// <summary>
      /// The environment captured when the object is created; its type parameters a through d match
      /// the ViewEnvironment that the other functions in this class take.
      /// </summary>
      public ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c, AppViewEnvironmentValue<d>> environment;

      /// <summary>
      /// Only stores the two arguments, with no validation, so whatever values are passed, null
      /// included where the types allow it, are kept as given.
      /// </summary>
      internal WriteSosOrCallActionView(ViewInfo.Builder builder, ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, b, c, AppViewEnvironmentValue<d>> environment)
      {
        this.builder = builder;
        this.environment = environment;
      }
    }
  }
}
