/*
 * Serializable function objects built on F#'s FSharpFunc that read from one shared view
 * environment, which bundles view state, location, identity, a timestamp and an app value. Each
 * one either projects a value out of that environment or returns a Writer that pairs a Result with
 * accumulated view output. The location projection feeds the lifter, which turns a bare location
 * into a successful Writer with no output. The option mapper runs an inner reader and wraps a
 * successful action in ValueSome. The constant classes ignore the environment and hand back a
 * Writer they captured. The identified-view class only stores a builder, an authenticated identity
 * and a user-state reader for a later call.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using ActionView = GarteNex.Mobile.App.Actions.View;
using Identity = GarteNex.Mobile.App.Shared.Identity;
using ViewingLocation = GarteNex.Mobile.App.Shared.Location;
using ViewState = GarteNex.Mobile.App.Shared.State;
using VersionedUserState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class BuildIdentifiedView<TError1, TError2, TError3, TValue, TOutput, TReadIdentity>
        : FSharpFunc<
            ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Builder for the view info; it is kept unchanged alongside the identity and the reader.
        /// </summary>
        public ViewInfo.Builder builder;

        /// <summary>
        /// Identity this view is being built for; the result type pairs an OK view with an
        /// AuthenticatedIdentity through Identified.
        /// </summary>
        public AuthenticatedIdentity authenticatedIdentity;

        /// <summary>
        /// Reads the versioned mobile-user state from the environment; it can fail with the same
        /// ViewError shape as the final result, and it emits view output of the same type.
        /// </summary>
        public Reader<
            ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<VersionedUserState,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;

        internal BuildIdentifiedView(
            ViewInfo.Builder builder,
            AuthenticatedIdentity authenticatedIdentity,
            Reader<
                ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                    FSharpResult<VersionedUserState,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
        {
            this.builder = builder;
            this.authenticatedIdentity = authenticatedIdentity;
            this.reader = reader;
        }
    }

    /// <summary>
    /// Stateless projection from the environment to its location, used where a Reader of the
    /// location is needed.
    /// </summary>
    [Serializable]
    internal sealed class ReadLocation<TValue>
        : FSharpFunc<
            ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            ViewingLocation>
    {
        /// <summary>
        /// The class has no fields, so one shared instance per TValue serves every caller.
        /// </summary>
        internal static readonly ReadLocation<TValue> Instance = new ReadLocation<TValue>();

        internal ReadLocation()
        {
        }

        /// <summary>
        /// Reads only the Location member, so a change to state, identity or time never affects the
        /// result.
        /// </summary>
        public override ViewingLocation Invoke(
            ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> viewEnvironment) =>
            viewEnvironment.Location;
    }

    /// <summary>
    /// Lifts a plain location reader into the Writer-of-Result shape, so a location can be combined
    /// with steps that can fail and emit output.
    /// </summary>
    [Serializable]
    internal sealed class LiftLocation<TError1, TError2, TError3, TValue, TOutput, TReadIdentity>
        : FSharpFunc<
            ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<ViewingLocation,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Source reader; it cannot fail, and it produces no output of its own.
        /// </summary>
        public Reader<
            ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            ViewingLocation> ma;

        internal LiftLocation(
            Reader<
                ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                ViewingLocation> ma)
        {
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<ViewingLocation,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>
            Invoke(
                ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment)
        {
            // The inner function is reached through the Reader property and is called with the
            // same environment this step receives.
            var location = ma.Reader.Invoke(environment);
            // The result is always Ok, paired with the monoid's empty output, so combining it with
            // other steps adds nothing to their output. For example, location L gives (Ok L,
            // empty).
            return new(
                FSharpResult<ViewingLocation,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>.NewOk(location),
                Monoid.Empty<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>>());
        }
    }

    /// <summary>
    /// Wraps an action in ValueSome, turning a required action into an optional one.
    /// </summary>
    [Serializable]
    internal sealed class ToValueSome : FSharpFunc<ActionView, FSharpValueOption<ActionView>>
    {
        /// <summary>
        /// Holds no state, so a single shared instance is enough.
        /// </summary>
        internal static readonly ToValueSome Instance = new ToValueSome();

        internal ToValueSome()
        {
        }

        public override FSharpValueOption<ActionView> Invoke(ActionView item) =>
            FSharpValueOption<ActionView>.NewValueSome(item);
    }

    /// <summary>
    /// Runs a reader that yields a required action and turns its Ok value into ValueSome, so its
    /// result fits where an optional action is expected.
    /// </summary>
    [Serializable]
    internal sealed class MapToValueSome<TError1, TError2, TError3, TValue, TOutput, TReadIdentity>
        : FSharpFunc<
            ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<FSharpValueOption<ActionView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Inner step whose Result carries a bare ActionView; both its output and its errors flow
        /// through unchanged.
        /// </summary>
        public Reader<
            ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<ActionView,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma;

        internal MapToValueSome(
            Reader<
                ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                    FSharpResult<ActionView,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma)
        {
            this.ma = ma;
        }

        public override Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<FSharpValueOption<ActionView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>
            Invoke(
                ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment)
        {
            // The inner reader runs first with the same environment, so any output it writes is
            // captured in this writer.
            var writer = ma.Reader.Invoke(environment);
            // Result.Map changes only the Ok case, so Ok a becomes Ok (ValueSome a) and an Error e
            // stays Error e. writer.Output is passed on untouched, so mapping never drops or
            // duplicates logged output.
            return new(ResultModule.Map(ToValueSome.Instance, writer.Value), writer.Output);
        }
    }

    /// <summary>
    /// Ignores the environment and returns a Writer with an optional action that was fixed when the
    /// object was built.
    /// </summary>
    [Serializable]
    internal sealed class ConstantOptionalView<TError1, TError2, TError3, TValue, TOutput, TReadIdentity>
        : FSharpFunc<
            ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<FSharpValueOption<ActionView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Captured Writer; the same instance, value and output alike, is returned on every call.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
            FSharpResult<FSharpValueOption<ActionView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result;

        internal ConstantOptionalView(
            Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<FSharpValueOption<ActionView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// The environment is not read, so the answer does not depend on the state, location,
        /// identity or time it is called with.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<FSharpValueOption<ActionView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>
            Invoke(
                ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment) =>
            result;
    }

    /// <summary>
    /// Returns a fixed unit-valued Writer whatever the environment, for steps whose success or
    /// failure and output are known up front.
    /// </summary>
    [Serializable]
    internal sealed class FirstConstantUnitResult<TError1, TError2, TError3, TValue, TOutput, TReadIdentity>
        : FSharpFunc<
            ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Captured value; whether it holds Ok or Error was settled before any environment is
        /// supplied.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
            FSharpResult<Unit,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result;

        internal FirstConstantUnitResult(
            Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// The environment is ignored; the stored Writer is returned as is.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>
            Invoke(
                ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment) =>
            result;
    }

    /// <summary>
    /// Behaves exactly like the first constant unit result: it ignores the environment and returns
    /// a captured Writer of unit.
    /// </summary>
    [Serializable]
    internal sealed class SecondConstantUnitResult<TError1, TError2, TError3, TValue, TOutput, TReadIdentity>
        : FSharpFunc<
            ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
    {
        /// <summary>
        /// Captured unit-valued Writer, returned as is on every call.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
            FSharpResult<Unit,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result;

        internal SecondConstantUnitResult(
            Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// The environment is ignored, so every call returns the same value and output.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TReadIdentity, AppViewOutputValue<ActionView, TOutput>>,
                FSharpResult<Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>
            Invoke(
                ViewEnvironment<ViewState, ViewingLocation, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment) =>
            result;
    }

    [Serializable]
    internal sealed partial class ViewToIdentifiedResult
        : FSharpFunc<WhenNotAuthenticated.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>
    {
        /// <summary>
        /// Holds no fields; by its function type, the class maps a view shown when the user is not
        /// authenticated into a Result that is either an identified OK view or an ErrorView.
        /// </summary>
        internal ViewToIdentifiedResult()
        {
        }
    }
}
