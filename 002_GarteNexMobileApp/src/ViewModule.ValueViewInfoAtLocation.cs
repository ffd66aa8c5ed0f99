/*
 * Maps a Location to the view-building step for that location, as an F# function value whose
 * Invoke runs for each location passed to it. The location's cts part selects at most one screen
 * description: the terms-and-conditions screen or the language screen. Every other case, including
 * an absent cts, yields none. Either way the choice is turned into a view info whose reader yields
 * an optional Actions.View, so both paths share one type. That step is passed, together with the
 * valueViewInfo and viewInfoBuilder members, to OptionalActionThenSignedOutView, and the composed
 * reader is run against the environment member to produce the returned writer.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ValueViewInfoAtLocation<D, E, F, A, B, C>
        : FSharpFunc<Location,
            Writer<
                ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>>>>
    {
        /// <summary>
        /// The returned writer pairs the accumulated ViewOutput with a nested result. Its outer
        /// error is a ViewError, and its inner result holds either an identified OkView or an
        /// ErrorView.
        /// </summary>
        public override Writer<
                ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>>>
            Invoke(Location location)
        {
            // Holds the screen description chosen for this location, or ValueNone when the
            // location maps to no such screen.
            FSharpValueOption<
                    ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset,
                            AppViewEnvironmentValue<A>>,
                        ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>,
                        Actions.View>>
                info;

            // With no cts part there is nothing to select, so no screen description is produced.
            if (location.cts.IsNone)
            {
                info = FSharpValueOption<
                    ViewInfo<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset,
                            AppViewEnvironmentValue<A>>,
                        ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>,
                        Actions.View>>.ValueNone;
            }
            else
            {
                ActionsLocation actionsLocation = location.cts.Value;

                // Only these two ActionsLocation cases have a screen here, and the final else
                // covers all the remaining cases.
                if (actionsLocation.IsTermsAndConditions)
                {
                    // Asks the Actions view module for the terms-and-conditions screen
                    // description, typed with this module's environment, output and error types.
                    info = FSharpValueOption<
                        ViewInfo<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset,
                                AppViewEnvironmentValue<A>>,
                            ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>,
                            Actions.View>>.NewValueSome(
                        Actions.ViewModule.infoWhenTermsAndConditions<
                            State, Location, Identity, DateTimeOffset,
                            AppViewEnvironmentValue<A>,
                            ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>>());
                }
                else if (actionsLocation.IsLanguage)
                {
                    // Asks the Actions view module for the language screen description, typed with
                    // this module's output and error types.
                    info = FSharpValueOption<
                        ViewInfo<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset,
                                AppViewEnvironmentValue<A>>,
                            ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>,
                            Actions.View>>.NewValueSome(
                        Actions.ViewModule.infoWhenLanguage<
                            State, Location, Identity, DateTimeOffset,
                            A,
                            ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>>());
                }
                else
                {
                    // Any other ActionsLocation case falls through to no screen, the same outcome
                    // as an absent cts.
                    info = FSharpValueOption<
                        ViewInfo<
                            ViewEnvironment<State, Location, Identity, DateTimeOffset,
                                AppViewEnvironmentValue<A>>,
                            ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>,
                            Actions.View>>.ValueNone;
                }
            }

            // Has the same shape as info, but its reader succeeds with an optional Actions.View. A
            // missing screen therefore becomes a successful ValueNone rather than a separate case
            // for later steps to handle.
            ViewInfo<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset,
                        AppViewEnvironmentValue<A>>,
                    ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>,
                    FSharpValueOption<Actions.View>>
                optionalInfo;

            if (info.IsSome)
            {
                // Reader from the environment to a writer whose result is either the chosen
                // Actions.View or a ViewError.
                Reader<
                        ViewEnvironment<State, Location, Identity, DateTimeOffset,
                            AppViewEnvironmentValue<A>>,
                        Writer<
                            ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                            FSharpResult<Actions.View,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>>>>
                    viewReader = info.Value.ViewInfo;

                // Lifts the chosen screen's reader so its result becomes FSharpValueOption<Actions.View>.
                // That gives it the same type as the no-screen branch below.
                optionalInfo = new(new(new ActionReaderAsOptionalForValueViewInfo<D, E, F, A, B, C>(viewReader)));
            }
            else
            {
                // With no screen, the step is a fixed writer that succeeds with ValueNone and
                // carries the monoid's empty output. Because of that empty output, combining this
                // writer adds nothing to the accumulated ViewOutput.
                Writer<
                        ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                        FSharpResult<FSharpValueOption<Actions.View>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>>>
                    noView = new(
                        FSharpResult<FSharpValueOption<Actions.View>,
                                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>>
                            .NewOk(FSharpValueOption<Actions.View>.ValueNone),
                        Monoid.Empty<ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>>());

                // Wraps the fixed writer in a view info of the same type as the branch above, so
                // the next step receives one uniform input.
                optionalInfo = new(new(new ConstantOptionalActionForValueViewInfo<D, E, F, A, B, C>(noView)));
            }

            // Combines the optional action step with the valueViewInfo and viewInfoBuilder
            // members. The resulting reader yields the identified-or-error view result inside the
            // same writer and error types.
            ViewInfo<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset,
                        AppViewEnvironmentValue<A>>,
                    ViewOutput<EntityTarget, B, AppViewOutputValue<Actions.View, C>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, D, E, F>,
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>
                identifiedInfo = new(new(new OptionalActionThenSignedOutView<D, E, F, A, B, C>(
                    valueViewInfo, viewInfoBuilder, optionalInfo.ViewInfo)));

            // Runs the composed reader against the environment member. The writer it returns,
            // holding both the output and the nested result, is this function's answer for the
            // given location.
            return identifiedInfo.ViewInfo.Reader.Invoke(environment);
        }
    }
}
