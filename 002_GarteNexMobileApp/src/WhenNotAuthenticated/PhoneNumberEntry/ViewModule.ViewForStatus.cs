/*
 * Turns the status of the phone number entry command into a View, together with the view output
 * written alongside it. viewForStatus chooses the output by status: a Submit status writes an
 * output whose value marks the view as pending, and any other status writes the empty output. That
 * writer is wrapped as a reader that ignores its environment. mapToView then runs the reader and
 * replaces the Ok unit result with a View built from the same status. ofStatusWriter lifts a ready
 * writer into a function of the environment in the same way.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

using State = GarteNex.Mobile.App.Shared.State;
using Request = GarteNex.Mobile.App.Shared.Authentication.EnterPhoneNumberCommand.Request;

public static partial class ViewModule
{
    /// <summary>
    /// Whatever environment is passed, the returned function gives back the same writer instance,
    /// so nothing is read from the environment at call time.
    /// </summary>
    internal static FSharpFunc<
            ViewEnvironment<State, TResponse, Identity, TProperty, TPropertyValue>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<CommandStatus<Request, string>, TError>>>
        ofStatusWriter<TResponse, TProperty, TPropertyValue, TError, TOutput, TEvent, TEventValue>(
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<CommandStatus<Request, string>, TError>> writer)
        => FSharpFunc<
                ViewEnvironment<State, TResponse, Identity, TProperty, TPropertyValue>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<CommandStatus<Request, string>, TError>>>
            .FromConverter(_ => writer);

    /// <summary>
    /// Runs the given reader and keeps its output as it is, replacing only an Ok unit value with a
    /// View of the given status.
    /// </summary>
    internal static FSharpFunc<
            ViewEnvironment<State, TResponse, Identity, TProperty, TPropertyValue>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<View, TError>>>
        mapToView<TResponse, TProperty, TPropertyValue, TError, TOutput, TEvent, TEventValue>(
            CommandStatus<Request, string> status,
            Reader<
                ViewEnvironment<State, TResponse, Identity, TProperty, TPropertyValue>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<Unit, TError>>> reader)
        => FSharpFunc<
                ViewEnvironment<State, TResponse, Identity, TProperty, TPropertyValue>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<View, TError>>>
            .FromConverter(environment =>
            {
                var written = reader.Reader.Invoke(environment);
                // Map applies the converter only to Ok, so Ok(unit) becomes Ok(View(status)) while
                // Error e stays Error e with the same error.
                var view = ResultModule.Map<Unit, View, TError>(
                    FSharpFunc<Unit, View>.FromConverter(_ => new View(status)),
                    written.Value);
                // The reader's output is passed on untouched, so a pending value written by the
                // step survives the mapping.
                return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<View, TError>>(
                    view,
                    written.Output);
            });

    /// <summary>
    /// For each status, builds the writer, wraps it in a ViewInfo step, maps it to a View and
    /// evaluates it straight away against the environment captured here, not one supplied later.
    /// </summary>
    internal static FSharpFunc<
            CommandStatus<Request, string>,
            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<View, TError>>>
        viewForStatus<TResponse, TProperty, TPropertyValue, TError, TOutput, TEvent, TEventValue>(
            ViewInfo.Builder dna,
            ViewEnvironment<State, TResponse, Identity, TProperty, TPropertyValue> environment)
        => FSharpFunc<
                CommandStatus<Request, string>,
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<View, TError>>>
            .FromConverter(status =>
            {
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<Unit, TError>> written;
                // Only the Submit case is matched by type, and every other status falls through to
                // the default branch.
                switch (status)
                {
                    case CommandStatus<Request, string>.Submit _:
                        {
                            // While a submission is in flight the output carries a pending value
                            // of true, which is its only difference from the empty output.
                            var isPending = AppViewOutputValue.ofIsPending<TEvent, TEventValue>(true);
                            var empty = Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>>();
                            // Every field except the value is copied from the monoid's empty
                            // output, so expiration, entity targets, connectivity issues and
                            // redirect location keep their neutral values.
                            var output = new ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>(
                                empty.Expiration, empty.EntityTargets,
                                empty.ConnectivityIssues, empty.RedirectLocation, isPending);
                            // From C#, F# unit is represented as null, so this null is the unit
                            // value that then becomes the Ok payload.
                            var told = new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, Unit>(null, output);
                            written = new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<Unit, TError>>(
                                FSharpResult<Unit, TError>.NewOk(told.Value),
                                told.Output);
                            break;
                        }
                    default:
                        {
                            // A status other than Submit writes nothing beyond Ok unit and the
                            // monoid's empty output.
                            written = new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<Unit, TError>>(
                                FSharpResult<Unit, TError>.NewOk(null),
                                Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>>());
                            break;
                        }
                }

                // The step's reader ignores its environment and always yields the writer chosen
                // above.
                var step = new ViewInfo<
                    ViewEnvironment<State, TResponse, Identity, TProperty, TPropertyValue>,
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>,
                    TError,
                    Unit>(
                    new Reader<
                        ViewEnvironment<State, TResponse, Identity, TProperty, TPropertyValue>,
                        Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<Unit, TError>>>(
                        FSharpFunc<
                            ViewEnvironment<State, TResponse, Identity, TProperty, TPropertyValue>,
                            Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<Unit, TError>>>
                            .FromConverter(_ => written)));

                // The mapped reader is wrapped in a second ViewInfo, which gives a View-typed
                // value whose reader is evaluated below.
                var viewInfo = new ViewInfo<
                    ViewEnvironment<State, TResponse, Identity, TProperty, TPropertyValue>,
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>,
                    TError,
                    View>(
                    new Reader<
                        ViewEnvironment<State, TResponse, Identity, TProperty, TPropertyValue>,
                        Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TEvent, TEventValue>>, FSharpResult<View, TError>>>(
                        mapToView<TResponse, TProperty, TPropertyValue, TError, TOutput, TEvent, TEventValue>(status, step.ViewInfo)));

                // Evaluates against the captured environment; mapToView hands it to the step
                // reader, which ignores it, so the result depends only on the status.
                return viewInfo.ViewInfo.Reader.Invoke(environment);
            });
}
