/*
 * Builds the view description for the fire recommendation page. It returns a ViewInfo whose
 * reader, given any environment, yields a writer carrying the page output and an Ok result holding
 * View.view. The only change from the empty defaults is the header, whose title slot holds "fire".
 * The value is first built as a Unit-valued ViewInfo and then mapped to View, so the environment
 * is never read and no Error is ever produced.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Fire;

public static class ViewModule
{
    public static ViewInfo<TEnvironment, ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, TError, View> info<TEnvironment, TState, TMessage, TAppState, TAppMessage, TError>()
    {
        Shared.Header.Output emptyHeader = Shared.Header.OutputModule.empty;
        // Keeps the empty header's Back value and replaces only the second argument with a present
        // value option containing "fire".
        Shared.Header.Output header = new Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("fire")));

        AppViewOutputValue<TAppState, TAppMessage> emptyAppOutput = AppViewOutputValue.empty<TAppState, TAppMessage>();
        // Rebuilds the empty app output field by field so that only the header differs; each other
        // argument is read back from the empty value, so the argument order must match the
        // constructor.
        AppViewOutputValue<TAppState, TAppMessage> appOutput = new AppViewOutputValue<TAppState, TAppMessage>(
            emptyAppOutput.IsPending,
            emptyAppOutput.NavigationItem,
            header,
            emptyAppOutput.Actions,
            emptyAppOutput.NotificationTokenUpdate,
            emptyAppOutput.UnreadOnlineMessages,
            emptyAppOutput.Toasts);

        // Starting from the monoid's empty ViewOutput leaves expiration, entity targets,
        // connectivity issues and redirect location at their empty values; only the app-specific
        // part is replaced.
        ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>> emptyOutput = Monoid.Empty<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>>();
        ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>> output = new ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>(
            emptyOutput.Expiration,
            emptyOutput.EntityTargets,
            emptyOutput.ConnectivityIssues,
            emptyOutput.RedirectLocation,
            appOutput);

        // null is how F# represents the unit value at runtime, so this writer pairs unit with the
        // page output.
        Writer<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, Unit> unitWriter = new Writer<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, Unit>(null, output);
        // Lifts unit into Ok and keeps the same output; nothing here creates an Error, so the
        // result is Ok on every path.
        Writer<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, FSharpResult<Unit, TError>> resultWriter = new Writer<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, FSharpResult<Unit, TError>>(FSharpResult<Unit, TError>.NewOk(unitWriter.Value), unitWriter.Output);

        // The converter discards its environment argument and returns the same writer instance
        // every time the reader runs.
        ViewInfo<TEnvironment, ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, TError, Unit> unitInfo = new ViewInfo<TEnvironment, ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, TError, Unit>(
            new Reader<TEnvironment, Writer<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, FSharpResult<Unit, TError>>>(
                FSharpFunc<TEnvironment, Writer<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, FSharpResult<Unit, TError>>>.FromConverter(_ => resultWriter)));

        Reader<TEnvironment, Writer<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, FSharpResult<Unit, TError>>> reader = unitInfo.ViewInfo;
        // Ignores its unit input, so mapping a Result with it turns Ok(()) into Ok(View.view).
        FSharpFunc<Unit, View> toView = FSharpFunc<Unit, View>.FromConverter(_ => View.view);

        return new ViewInfo<TEnvironment, ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, TError, View>(
            new Reader<TEnvironment, Writer<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, FSharpResult<View, TError>>>(
                FSharpFunc<TEnvironment, Writer<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, FSharpResult<View, TError>>>.FromConverter(environment =>
                {
                    Writer<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, FSharpResult<Unit, TError>> written = reader.Reader.Invoke(environment);
                    // Result mapping touches only the Ok value and the writer's output passes
                    // through unchanged, so the caller receives the output assembled above.
                    return new Writer<ViewOutput<TState, TMessage, AppViewOutputValue<TAppState, TAppMessage>>, FSharpResult<View, TError>>(ResultModule.Map<Unit, View, TError>(toView, written.Value), written.Output);
                })));
    }
}
