/*
 * Defines F# function objects that carry captured values into view code for the mobile app, each
 * taking one input and returning a Writer of view outputs with a nested result.
 * WithAuthenticatedIdentity adapts an environment that holds a general Identity into one holding a
 * fixed AuthenticatedIdentity, then runs a stored Reader over it. ViewWithLocation keeps a view
 * info, a builder and a Reader that yields a Location or a view error. OnMobileUserState keeps a
 * builder, an authenticated identity and the original environment, and takes a versioned mobile
 * user state as its input. Every field is public and is set only by its class's constructor.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App {
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class ViewWithLocation<TEntityError, TOutputError, TIdentityError, TModel, TMsg, TOutput>
            : FSharpFunc<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TModel>>,
                Writer<
                    ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>>>
        {
            /// <summary>
            /// View info typed to WhenProfileNotFilled.View, sharing this function's environment,
            /// output and error types, so it works with the same authenticated environment the
            /// function receives.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TModel>>,
                ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>,
                WhenProfileNotFilled.View> valueViewInfo;

            /// <summary>
            /// Builder kept with the view info and reader, set from the constructor argument.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;

            /// <summary>
            /// Runs over the authenticated environment and writes the same output type as this
            /// function, but succeeds with a Location rather than the nested OkView or ErrorView
            /// result this function returns.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TModel>>,
                Writer<
                    ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<
                        Location,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>>> reader;

            /// <summary>
            /// Stores the three captured values as given, with no checks or copying, so the caller
            /// decides their validity.
            /// </summary>
            [DebuggerNonUserCode]
            internal ViewWithLocation(
                ViewInfo<
                    ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TModel>>,
                    ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>,
                    WhenProfileNotFilled.View> valueViewInfo,
                ViewInfo.Builder builder,
                Reader<
                    ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TModel>>,
                    Writer<
                        ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>,
                        FSharpResult<
                            Location,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>>> reader)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Lets code written against an AuthenticatedIdentity environment run where only a general
        /// Identity environment is available, by substituting an identity captured beforehand.
        /// </summary>
        [Serializable]
        internal sealed class WithAuthenticatedIdentity<TEntityError, TOutputError, TIdentityError, TModel, TMsg, TOutput>
            : FSharpFunc<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TModel>>,
                Writer<
                    ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>>>
        {
            /// <summary>
            /// Identity that replaces whatever identity the incoming environment carries on every
            /// call.
            /// </summary>
            public AuthenticatedIdentity authenticatedIdentity;

            /// <summary>
            /// Its result type matches this class's result exactly, so Invoke can return the
            /// reader's Writer unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<
                ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TModel>>,
                Writer<
                    ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>>> reader;

            /// <summary>
            /// Captures the identity and reader as given; both are read on each Invoke.
            /// </summary>
            [DebuggerNonUserCode]
            internal WithAuthenticatedIdentity(
                AuthenticatedIdentity authenticatedIdentity,
                Reader<
                    ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TModel>>,
                    Writer<
                        ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>,
                        FSharpResult<
                            FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>>> reader)
            {
                this.authenticatedIdentity = authenticatedIdentity;
                this.reader = reader;
            }

            /// <summary>
            /// Rebuilds the environment with the captured identity and evaluates the reader against
            /// it; the incoming identity is never inspected.
            /// </summary>
            public override Writer<
                ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>,
                FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>> Invoke(
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TModel>> environment)
            {
                // Takes the underlying function out of the Reader wrapper so it can be applied
                // directly.
                var run = reader.Reader;
                var authenticatedEnvironment =
                    new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TModel>>(
                        environment.State,
                        environment.Location,
                        authenticatedIdentity,
                        environment.Now,
                        environment.Value);
                // No outputs are added and no errors are mapped here, so whatever the reader
                // writes and returns reaches the caller unchanged.
                return run.Invoke(authenticatedEnvironment);
            }
        }

        [Serializable]
        internal sealed partial class OnMobileUserState<TEntityError, TOutputError, TIdentityError, TModel, TMsg, TOutput>
            : FSharpFunc<
                Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                Writer<
                    ViewOutput<EntityTarget, TMsg, AppViewOutputValue<Actions.View, TOutput>>,
                    FSharpResult<
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TOutputError, TIdentityError>>>>
        {
            /// <summary>
            /// Builder captured for use when a mobile user state arrives.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;

            /// <summary>
            /// Identity kept alongside the environment, which by its type still holds only a
            /// general Identity.
            /// </summary>
            public AuthenticatedIdentity authenticatedIdentity;

            /// <summary>
            /// Environment kept with its general Identity type, not the authenticated variant.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TModel>> environment;

            /// <summary>
            /// Stores the builder, identity and environment exactly as passed in.
            /// </summary>
            [DebuggerNonUserCode]
            internal OnMobileUserState(
                ViewInfo.Builder builder,
                AuthenticatedIdentity authenticatedIdentity,
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TModel>> environment)
            {
                this.builder = builder;
                this.authenticatedIdentity = authenticatedIdentity;
                this.environment = environment;
            }
        }
    }
}
