/*
 * Adapts readers that build the Instructions or ContactUs view so that they yield the shared
 * Actions.View and accept an environment located by ActionsLocation. mapViewResult runs an inner
 * reader and passes its Ok value through a union-case constructor. ignoreLocation then lets a
 * reader that expects a unit location run inside an ActionsLocation environment. Each mapToView
 * overload chains the two, and the compiler picks the overload from the reader's result type.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// The union-case constructor is wrapped once as an F# function so that ResultModule.Map can
    /// apply it to a successful view.
    /// </summary>
    private static readonly FSharpFunc<Actions.Instructions.View, Actions.View> instructionsToView =
        FSharpFunc<Actions.Instructions.View, Actions.View>.FromConverter(Actions.View.NewInstructions);

    private static readonly FSharpFunc<Actions.ContactUs.View, Actions.View> contactUsToView =
        FSharpFunc<Actions.ContactUs.View, Actions.View>.FromConverter(Actions.View.NewContactUs);

    /// <summary>
    /// Drops the location: the returned function copies State, Identity, Now and Value from the
    /// incoming environment and passes null as the location.
    /// </summary>
    private static FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, TResult>
    ignoreLocation<b, TResult>
    (
        Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<b>>, TResult>
            reader
    )
    {
        // F# represents unit as null at runtime, so null is the unit value the inner reader
        // expects in its location slot.
        return
            FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<b>>, TResult>.FromConverter(environment =>
                reader.Reader.Invoke(
                    new ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>(
                        environment.State, null, environment.Identity, environment.Now, environment.Value)));
    }

    /// <summary>
    /// The result is lazy: the inner reader runs only when the returned reader is invoked, and it
    /// receives that same environment.
    /// </summary>
    private static Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    mapViewResult<b, c, d, e, f, g, TView>
    (
        Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<b>>,
                Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>,
                FSharpResult<TView, ViewError<EntityStatusView<Unit>,
                EntityStatusView<string>, e, f, g>>>>
            reader,
        FSharpFunc<TView, Actions.View> toView
    )
    {
        return
            new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>,
                Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>,
                FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>(
                FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>,
                    Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>,
                    FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>.FromConverter(environment =>
                {
                    // The inner Writer carries the view result together with the output the inner
                    // view collected.
                    var writer = reader.Reader.Invoke(environment);
                    // ResultModule.Map applies toView only to an Ok value, so Ok(instructionsView)
                    // becomes Ok(Actions.View.Instructions(...)). An Error passes through
                    // unchanged because its ViewError type is the same on both sides, and the
                    // writer's output is kept as it is.
                    return new Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>,
                        FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>(
                        ResultModule.Map(toView, writer.Value), writer.Output);
                }));
    }

    /// <summary>
    /// Used when the reader produces an Instructions.View; the ContactUs overload below differs
    /// only in its result type.
    /// </summary>
    internal static FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    mapToView<b, c, d, e, f, g>
    (
        Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<b>>,
                Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>,
                FSharpResult<Actions.Instructions.View, ViewError<EntityStatusView<Unit>,
                EntityStatusView<string>, e, f, g>>>>
            reader
    )
    {
        // The order matters: mapViewResult still needs the unit-located reader type, while
        // ignoreLocation changes the environment type and so must be applied last.
        return
            ignoreLocation(mapViewResult(reader, instructionsToView));
    }

    internal static FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<b>>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
    mapToView<b, c, d, e, f, g>
    (
        Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset,
                AppViewEnvironmentValue<b>>,
                Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<Actions.View, d>>,
                FSharpResult<Actions.ContactUs.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>
                    , e, f, g>>>>
            reader
    )
    {
        // The same composition as the Instructions overload, with the ContactUs case constructor.
        return ignoreLocation(mapViewResult(reader, contactUsToView));
    }
}
