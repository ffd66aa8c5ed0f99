/*
 * Closure classes, each an F# function value, carry captured values for view code whose result is
 * a Writer of view output wrapping a nested result or a ViewError. AuthenticatedEnvironmentClosure
 * turns an environment typed with a general Identity into one typed with an AuthenticatedIdentity
 * captured at construction, then runs a captured Reader on it. LocationViewClosure takes the
 * authenticated environment, and MobileUserStateClosure takes a versioned mobile user state. Both
 * return the same Writer type. Every closure stores its captured values in public fields that its
 * constructor assigns once, so a closure can be built and then invoked repeatedly with the same
 * captures.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class LocationViewClosure<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>
            : FSharpFunc<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        {
            /// <summary>
            /// View info typed over the authenticated environment, the view output, the view error
            /// and the WhenProfileNotFilled.View value, stored exactly as passed to the
            /// constructor.
            /// </summary>
            public ViewInfo<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
                WhenProfileNotFilled.View> valueViewInfo;

            /// <summary>
            /// Shared view-info builder, kept as given.
            /// </summary>
            public ViewInfo.Builder builder;

            /// <summary>
            /// This reader's Writer carries a Location or a ViewError. The closure's own result
            /// type is the nested OkView/ErrorView result, so the two result shapes differ.
            /// </summary>
            public Reader<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;

            /// <summary>
            /// Only copies the three arguments into fields and runs no other logic.
            /// </summary>
            internal LocationViewClosure(
                ViewInfo<
                    ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>,
                    WhenProfileNotFilled.View> valueViewInfo,
                ViewInfo.Builder builder,
                Reader<
                    ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                    Writer<
                        ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                        FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Adapts a function over the authenticated environment into one over the general-identity
        /// environment, swapping in a fixed identity.
        /// </summary>
        internal sealed class AuthenticatedEnvironmentClosure<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>
            : FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        {
            /// <summary>
            /// Identity written into every environment handed to Invoke, whatever identity the
            /// incoming environment holds.
            /// </summary>
            public AuthenticatedIdentity authenticatedIdentity;

            /// <summary>
            /// Already produces exactly the Writer type this closure returns, so Invoke hands its
            /// result back without adding output or mapping errors.
            /// </summary>
            public Reader<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;

            /// <summary>
            /// Stores the identity and reader; neither is checked here.
            /// </summary>
            internal AuthenticatedEnvironmentClosure(
                AuthenticatedIdentity authenticatedIdentity,
                Reader<
                    ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>,
                    Writer<
                        ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                        FSharpResult<
                            FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
            {
                this.authenticatedIdentity = authenticatedIdentity;
                this.reader = reader;
            }

            /// <summary>
            /// Runs the captured reader against a copy of the environment in which only the
            /// identity has been replaced.
            /// </summary>
            public override Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
            {
                // State, Location, Now and Value are copied in constructor order, and the incoming
                // identity is dropped. For example, an environment holding some Identity X and
                // Location L yields a new environment with the captured authenticatedIdentity and
                // the same Location L.
                var authenticatedEnvironment =
                    new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>(
                        environment.State,
                        environment.Location,
                        authenticatedIdentity,
                        environment.Now,
                        environment.Value);

                // Calls the function wrapped by the Reader directly on the rebuilt environment, so
                // any Writer output comes only from that function.
                return reader.Reader.Invoke(authenticatedEnvironment);
            }
        }

        internal sealed partial class MobileUserStateClosure<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>
            : FSharpFunc<
                Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>,
                    FSharpResult<
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        {
            /// <summary>
            /// Builder captured for building view info.
            /// </summary>
            public ViewInfo.Builder builder;

            /// <summary>
            /// Authenticated identity captured separately from the environment below, whose
            /// identity field keeps the general Identity type.
            /// </summary>
            public AuthenticatedIdentity authenticatedIdentity;

            /// <summary>
            /// Environment still typed with the general Identity, stored unchanged rather than
            /// rebuilt with the authenticated identity.
            /// </summary>
            public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment;

            /// <summary>
            /// Assigns the builder, identity and environment to their fields, with no validation.
            /// </summary>
            internal MobileUserStateClosure(
                ViewInfo.Builder builder,
                AuthenticatedIdentity authenticatedIdentity,
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
            {
                this.builder = builder;
                this.authenticatedIdentity = authenticatedIdentity;
                this.environment = environment;
            }
        }
    }
}
