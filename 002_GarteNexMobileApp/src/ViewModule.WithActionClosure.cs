/*
 * Turns an optional view action into the written output and nested result of a view, evaluated
 * against an environment fixed when the closure is built. The closure captures a view info, a
 * builder and an environment. On each call it first builds a unit-valued view info for the action:
 * with an action it writes an output whose only non-empty field is that action, and without one it
 * writes the empty output. It then passes that view info's reader, together with the captured view
 * info and builder, into a combined reader. That reader is run against the captured environment,
 * and its Writer is the call's result.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// F# function value over three public fields and no other state; each Invoke builds new
        /// Writers, readers and view infos from them, so one instance can be invoked with different
        /// actions.
        /// </summary>
        internal sealed class WithActionClosure<TErrorA, TErrorB, TErrorC, TEnvironment, TTarget, TOutput>
            : FSharpFunc<
                FSharpValueOption<Actions.View>,
                Writer<
                    ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<
                        FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                    >
                >
            >
        {
            /// <summary>
            /// Handed unchanged to the combined reader in Invoke; its value type is
            /// WhenNotAuthenticated.View, unlike the unit-valued view info built for the action.
            /// </summary>
            public ViewInfo<
                ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>,
                ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                WhenNotAuthenticated.View
            > valueViewInfo;

            /// <summary>
            /// Handed unchanged to the combined reader alongside the captured view info.
            /// </summary>
            public ViewInfo.Builder builder;

            /// <summary>
            /// The environment the combined reader is invoked with at the end of Invoke; it is
            /// fixed at construction rather than supplied per call.
            /// </summary>
            public ViewEnvironment<
                Shared.State,
                Shared.Location,
                Shared.Identity,
                DateTimeOffset,
                Shared.AppViewEnvironmentValue<TEnvironment>
            > environment;

            /// <summary>
            /// Stores the three arguments as given, with no checks.
            /// </summary>
            internal WithActionClosure(
                ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>,
                    ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                    WhenNotAuthenticated.View
                > valueViewInfo,
                ViewInfo.Builder builder,
                ViewEnvironment<
                    Shared.State,
                    Shared.Location,
                    Shared.Identity,
                    DateTimeOffset,
                    Shared.AppViewEnvironmentValue<TEnvironment>
                > environment)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.environment = environment;
            }

            /// <summary>
            /// Builds the action step, combines it with the captured view info and builder, and
            /// runs the combination; the result nests an Ok or ErrorView result inside the
            /// ViewError result.
            /// </summary>
            public override Writer<
                ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                FSharpResult<
                    FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                >
            > Invoke(FSharpValueOption<Actions.View> action)
            {
                // Unit-valued view info for the action step alone; each branch below assigns it
                // exactly once.
                ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>,
                    ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                    Unit
                > actionViewInfo;

                // An action present is recorded in the output; ValueNone leaves the output empty.
                if (action.IsSome)
                {
                    // Starting from the empty app output keeps every other field at its empty
                    // value, so only the action field differs.
                    var emptyValue = Shared.AppViewOutputValue.empty<Actions.View, TOutput>();
                    // Copies six fields from emptyValue in constructor order and puts the action,
                    // rewrapped as ValueSome inside MVOption, in the fourth position; changing the
                    // argument order would place the action in another field.
                    var value = new Shared.AppViewOutputValue<Actions.View, TOutput>(
                        emptyValue.IsPending,
                        emptyValue.NavigationItem,
                        emptyValue.HeaderOutput,
                        MVOption<Actions.View>.NewMVOption(FSharpValueOption<Actions.View>.NewValueSome(action.Item)),
                        emptyValue.NotificationTokenUpdate,
                        emptyValue.UnreadOnlineMessages,
                        emptyValue.Toasts);
                    // The monoid empty supplies the expiration, entity targets, connectivity
                    // issues and redirect, so the only non-empty part of this output is the action
                    // value.
                    var emptyOutput = Monoid.Empty<ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>>();
                    var output = new ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>(
                        emptyOutput.Expiration,
                        emptyOutput.EntityTargets,
                        emptyOutput.ConnectivityIssues,
                        emptyOutput.RedirectLocation,
                        value);
                    // Null is the compiled form of F# unit, so this Writer carries no real value,
                    // only the output.
                    var written = new Writer<
                        ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                        Unit
                    >(null, output);
                    // Re-wraps the same value and output with the value lifted into Ok, which
                    // gives the Result-typed Writer the reader needs; this branch builds no error
                    // case.
                    var result = new Writer<
                        ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>
                    >(
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(written.Value),
                        written.Output);
                    // Wraps the prepared Writer in FirstConstantUnit, that in a Reader over the
                    // view environment, and the Reader in the view info.
                    actionViewInfo = new ViewInfo<
                        ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>,
                        ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                        Unit
                    >(
                        new Reader<
                            ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>,
                            Writer<
                                ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>
                            >
                        >(new FirstConstantUnit<TErrorA, TErrorB, TErrorC, TEnvironment, TTarget, TOutput>(result)));
                }
                else
                {
                    // Same shape as the Some branch, except that Ok carries unit as null and the
                    // output is the monoid empty, so nothing about an action is written.
                    var result = new Writer<
                        ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>
                    >(
                        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(null),
                        Monoid.Empty<ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>>());
                    // Built like the Some branch, but with SecondConstantUnit wrapping this
                    // Writer.
                    actionViewInfo = new ViewInfo<
                        ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>,
                        ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                        Unit
                    >(
                        new Reader<
                            ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>,
                            Writer<
                                ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>
                            >
                        >(new SecondConstantUnit<TErrorA, TErrorB, TErrorC, TEnvironment, TTarget, TOutput>(result)));
                }

                // The combined step takes only the reader of the action view info, not the view
                // info itself.
                var actionReader = actionViewInfo.ViewInfo;
                // Combines the captured view info, the builder and the action reader into one
                // reader. The value of this reader is the Ok/ErrorView result.
                var viewModelInfo = new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>,
                    ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>,
                    FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>
                >(
                    new Reader<
                        ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>,
                        Writer<
                            ViewOutput<Shared.EntityTarget, TTarget, Shared.AppViewOutputValue<Actions.View, TOutput>>,
                            FSharpResult<
                                FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>
                            >
                        >
                    >(new RecordedPanelStepThenSignedOutAsError<TErrorA, TErrorB, TErrorC, TEnvironment, TTarget, TOutput>(valueViewInfo, builder, actionReader)));
                // Unwraps the combined view info back to its reader.
                var viewModelReader = viewModelInfo.ViewInfo;
                // Runs the combined reader against the captured environment and returns its Writer
                // unchanged.
                return viewModelReader.Reader.Invoke(environment);
            }
        }
    }
}
