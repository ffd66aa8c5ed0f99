/*
 * Supplies helpers for the verification-code-entry view, each written as a Reader over a
 * ViewEnvironment that yields a Writer, which pairs an FSharpResult value with an accumulated
 * ViewOutput. returnWriter lifts a finished Writer so that it ignores the environment. getState
 * reads the State carried by the environment and writes nothing. listenMobileUserSession runs
 * another reader that loads the mobile user session entity and returns that reader's output
 * alongside the entity. The remaining type parameters are only passed through, and none of these
 * helpers reads dependencies, commands or events directly.
 */
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Authentication;
using GarteNex.Platform;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using State = GarteNex.Mobile.App.Shared.State;
using MobileUserSessionEntity = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry;

public static partial class ViewModule
{
    /// <summary>
    /// Lifts a finished Writer into Reader form so that it can be composed with steps that depend
    /// on the environment. The environment argument is discarded, so every environment gets back
    /// the same writer with its value and output unchanged.
    /// </summary>
    public static
        Reader<
            ViewEnvironment<State, TDependencies, Identity, TCommand, TEvent>,
            Writer<
                ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>,
                FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>
            >
        returnWriter<TDependencies, TCommand, TEvent, TAction, TLogMessage, TLogIndentation>(
            Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> writer) =>
        new Reader<
            ViewEnvironment<State, TDependencies, Identity, TCommand, TEvent>,
            Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>>
        (
            FuncConvert.FromFunc<
                ViewEnvironment<State, TDependencies, Identity, TCommand, TEvent>,
                Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>>
            (
                _ => writer
            )
        );

    /// <summary>
    /// Reads the app State from the view environment and returns it as Ok, so this step never
    /// produces an Error.
    /// </summary>
    public static
        Reader<
            ViewEnvironment<State, TDependencies, Identity, TCommand, TEvent>,
            Writer<
                ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>,
                FSharpResult<State, ViewError<object, object, object, object, Unit>>>
            >
        getState<TDependencies, TCommand, TEvent, TAction, TLogMessage, TLogIndentation>() =>
        new Reader<
            ViewEnvironment<State, TDependencies, Identity, TCommand, TEvent>,
            Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>, FSharpResult<State, ViewError<object, object, object, object, Unit>>>>
        (
            FuncConvert.FromFunc<
                ViewEnvironment<State, TDependencies, Identity, TCommand, TEvent>,
                Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>, FSharpResult<State, ViewError<object, object, object, object, Unit>>>>
            (
                vEnvironment =>
                {
                    State state = vEnvironment.State;
                    // The output is the monoid's empty value, so combining this step with others
                    // adds nothing to what they write.
                    return new Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>, FSharpResult<State, ViewError<object, object, object, object, Unit>>>(FSharpResult<State, ViewError<object, object, object, object, Unit>>.NewOk(state), Monoid.Empty<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>>());
                }
            )
        );

    /// <summary>
    /// Runs ma and, on success, pairs the session entity with the exact ViewOutput that ma wrote,
    /// so a caller can react to what loading the entity emitted. That output also stays in the
    /// returned Writer's log, so it still takes part when writers are later combined.
    /// </summary>
    public static
    Reader<
        ViewEnvironment<State, TDependencies, Identity, TCommand, TEvent>,
        Writer<
            ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>,
            FSharpResult<(MobileUserSessionEntity, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>), ViewError<object, object, object, object, Unit>>>
        >
        listenMobileUserSession<TDependencies, TCommand, TEvent, TAction, TLogMessage, TLogIndentation>(
            Reader<ViewEnvironment<State, TDependencies, Identity, TCommand, TEvent>, Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>, FSharpResult<MobileUserSessionEntity, ViewError<object, object, object, object, Unit>>>> ma) =>
        new Reader<
            ViewEnvironment<State, TDependencies, Identity, TCommand, TEvent>,
            Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>, FSharpResult<(MobileUserSessionEntity, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>), ViewError<object, object, object, object, Unit>>>>
        (
            FuncConvert.FromFunc<
                ViewEnvironment<State, TDependencies, Identity, TCommand, TEvent>,
                Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>, FSharpResult<(MobileUserSessionEntity, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>), ViewError<object, object, object, object, Unit>>>>
            (
                vEnvironment =>
                {
                    // ma runs once, against the same environment this reader receives. Its Value
                    // is the entity result and its Output is the view output it wrote.
                    var
                        result
                        = ma.Reader.Invoke(vEnvironment);

                    // This intermediate writer holds the result and the output together as its
                    // value and also keeps the output as its own log. The value tuple is what lets
                    // the output be handed back as data.
                    var
                        retVal
                        =
                        new Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>, (FSharpResult<MobileUserSessionEntity, ViewError<object, object, object, object, Unit>>, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>)>
                        (
                            (
                                result.Value,
                                result.Output
                            ),
                            result.Output
                        );

                    var
                        entityResult
                        = retVal.Value.Item1;

                    var
                        entityOutput
                        = retVal.Value.Item2;

                    // An Error from ma is passed on unchanged, and its output is dropped from the
                    // value but still travels in the log. Only Ok carries the entity with its
                    // output: Ok(session) with output O becomes Ok((session, O)).
                    var
                        listened
                        =
                        entityResult.IsError
                            ? FSharpResult<(MobileUserSessionEntity, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>), ViewError<object, object, object, object, Unit>>.NewError(entityResult.ErrorValue)
                            : FSharpResult<(MobileUserSessionEntity, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>), ViewError<object, object, object, object, Unit>>.NewOk((entityResult.ResultValue, entityOutput));

                    // retVal.Output is ma's output, so the returned writer's log equals what ma
                    // wrote in both the Ok and the Error case.
                    return
                        new Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>, FSharpResult<(MobileUserSessionEntity, ViewOutput<EntityTarget, TAction, AppViewOutputValue<TLogMessage, TLogIndentation>>), ViewError<object, object, object, object, Unit>>>
                        (
                            listened,
                            retVal.Output
                        );
                }
            )
        );
}
