/*
 * Holds small function objects over the app's view environment, each turning a ViewEnvironment
 * into either a Location or a Writer that pairs a Result with accumulated ViewOutput. A location
 * can be read straight from the environment and lifted into a Writer as an Ok result with empty
 * output, so it chains with steps that may fail or emit output. A view-producing reader can be
 * rerun so that its successful view becomes ValueSome while errors and output pass through
 * unchanged. Other objects ignore the environment and return a writer fixed when they were built.
 * Every step shares one environment, output and error type, so their writers combine without
 * conversion.
 */
namespace GarteNex.Mobile.App;

using System;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;

public static partial class ViewModule
{
    /// Holds the inputs used to bind the authenticated user before generating a view.
    [Serializable]
    internal sealed partial class AuthenticatedUserView<TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg, TValue, TEntityMsg, TOutput>
        : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            >
        >
    {
        /// <summary>
        /// View information typed over the same environment, output and error as the closure, with
        /// WhenNotAuthenticated.View as its last type argument; it is stored exactly as passed to
        /// the constructor.
        /// </summary>
        public ViewInfo<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>,
            GarteNex.Mobile.App.WhenNotAuthenticated.View
        > valueViewInfo;

        /// <summary>
        /// Untyped ViewInfo builder captured alongside the typed view info; nothing in this class
        /// reads or changes it after construction.
        /// </summary>
        public ViewInfo.Builder builder;

        /// <summary>
        /// Reader that yields the current Location inside a Writer, using the same error type as
        /// this closure's own result, so a location lookup can sit in the same chain as the
        /// authenticated-user check.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    Location,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            >
        > reader;

        /// <summary>
        /// Captures the three values this closure works with; no argument is checked, so a null
        /// passed here is stored as is.
        /// </summary>
        internal AuthenticatedUserView(
            ViewInfo<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>,
                GarteNex.Mobile.App.WhenNotAuthenticated.View
            > valueViewInfo,
            ViewInfo.Builder builder,
            Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<
                    ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                    FSharpResult<
                        Location,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                    >
                >
            > reader
        )
        {
            // Each field is assigned straight from its parameter, with no copying or validation.
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
        }
    }

    /// Reads the current location from the view environment.
    [Serializable]
    internal sealed class EnvironmentLocation<TValue>
        : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Location
        >
    {
        /// <summary>
        /// Shared instance; the class keeps no state, so one object per TValue serves every call.
        /// </summary>
        internal static readonly EnvironmentLocation<TValue> Instance = new EnvironmentLocation<TValue>();

        internal EnvironmentLocation()
        {
        }

        /// <summary>
        /// Runs for any environment and never fails; the result depends only on the environment's
        /// Location property.
        /// </summary>
        public override Location Invoke(
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> viewEnvironment
        )
        {
            return viewEnvironment.Location;
        }
    }

    /// Lifts a location reader into a successful view result with empty output.
    [Serializable]
    internal sealed class LocationWriter<TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg, TValue, TEntityMsg, TOutput>
        : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    Location,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            >
        >
    {
        /// <summary>
        /// Reader whose function yields a Location from an environment, for example one built
        /// around EnvironmentLocation.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Location
        > ma;

        /// <summary>
        /// Stores the location reader; it is invoked only later, on each call to Invoke.
        /// </summary>
        internal LocationWriter(
            Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Location
            > ma
        )
        {
            this.ma = ma;
        }

        /// <summary>
        /// Lifts a plain location lookup into the Writer-of-Result shape, so it can be combined
        /// with steps that can fail or add output.
        /// </summary>
        public override Writer<
            ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
            FSharpResult<
                Location,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
            >
        > Invoke(
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment
        )
        {
            // The reader is run with the same environment this closure receives, so the Location
            // comes from that call's environment and nothing is cached between calls.
            var location = ma.Reader.Invoke(environment);

            // The result is always Ok and the output is the monoid's empty value; for an
            // environment at location L this returns Writer(Ok L, empty), so combining it with
            // other writers adds no output and cannot turn the chain into an error.
            return new Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    Location,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            >(
                FSharpResult<
                    Location,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >.NewOk(location),
                Monoid.Empty<
                    ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>
                >()
            );
        }
    }

    /// Wraps a view as a present optional value.
    [Serializable]
    internal sealed class ActionsViewAsValueSome
        : FSharpFunc<
            GarteNex.Mobile.App.Actions.View,
            FSharpValueOption<GarteNex.Mobile.App.Actions.View>
        >
    {
        /// <summary>
        /// Stateless, so one shared instance is reused wherever a view has to be wrapped.
        /// </summary>
        internal static readonly ActionsViewAsValueSome Instance = new ActionsViewAsValueSome();

        internal ActionsViewAsValueSome()
        {
        }

        /// <summary>
        /// Performs the Some step of the Map in OptionalViewWriter: the view is wrapped without any
        /// check, so the result is always ValueSome.
        /// </summary>
        public override FSharpValueOption<GarteNex.Mobile.App.Actions.View> Invoke(
            GarteNex.Mobile.App.Actions.View item
        )
        {
            // ValueSome is the struct form of the F# option, so wrapping allocates no option
            // object.
            return FSharpValueOption<GarteNex.Mobile.App.Actions.View>.NewValueSome(item);
        }
    }

    /// Runs a view reader and wraps a successful view as a present optional value.
    [Serializable]
    internal sealed class OptionalViewWriter<TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg, TValue, TEntityMsg, TOutput>
        : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            >
        >
    {
        /// <summary>
        /// Reader yielding a Writer whose Ok value is a single actions view; Invoke reshapes that
        /// value into an optional view.
        /// </summary>
        public Reader<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    GarteNex.Mobile.App.Actions.View,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            >
        > ma;

        /// <summary>
        /// Stores the view reader; it runs only when Invoke is called, once per call.
        /// </summary>
        internal OptionalViewWriter(
            Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
                Writer<
                    ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                    FSharpResult<
                        GarteNex.Mobile.App.Actions.View,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                    >
                >
            > ma
        )
        {
            this.ma = ma;
        }

        /// <summary>
        /// Gives a view reader the optional-view result shape that ConstantOptionalViewWriter also
        /// returns, so both fit the same slot.
        /// </summary>
        public override Writer<
            ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
            FSharpResult<
                FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
            >
        > Invoke(
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment
        )
        {
            // The inner reader gets the same environment, so the view it builds sees the same
            // state, location, identity and time.
            var writer = ma.Reader.Invoke(environment);

            // Only the result is reshaped: Ok(view) becomes Ok(ValueSome(view)), and Error(e)
            // comes back as the same Error(e) because Map leaves errors unchanged. The output from
            // the inner writer is passed through as is, so no output is lost or added by this
            // step.
            return new Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            >(
                ResultModule.Map<
                    GarteNex.Mobile.App.Actions.View,
                    FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >(
                    ActionsViewAsValueSome.Instance,
                    writer.Value
                ),
                writer.Output
            );
        }
    }

    /// Returns the same optional view result for every environment.
    [Serializable]
    internal sealed class ConstantOptionalViewWriter<TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg, TValue, TEntityMsg, TOutput>
        : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            >
        >
    {
        /// <summary>
        /// Writer fixed at construction and returned by every call, whatever environment is passed.
        /// </summary>
        public Writer<
            ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
            FSharpResult<
                FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
            >
        > writer;

        /// <summary>
        /// Stores the writer; it is not copied, so each Invoke returns this same instance.
        /// </summary>
        internal ConstantOptionalViewWriter(
            Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            > writer
        )
        {
            this.writer = writer;
        }

        /// <summary>
        /// The environment parameter is unused; this adapts a precomputed result to the
        /// environment-function shape so it can stand where a reader of an optional view is
        /// expected.
        /// </summary>
        public override Writer<
            ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
            FSharpResult<
                FSharpValueOption<GarteNex.Mobile.App.Actions.View>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
            >
        > Invoke(
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment
        )
        {
            // Any result already in the writer, Ok or Error, and its output are returned unchanged
            // on every call.
            return writer;
        }
    }

    /// Returns the same unit result for every environment.
    [Serializable]
    internal sealed class SignedOutConstantUnitWriter<TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg, TValue, TEntityMsg, TOutput>
        : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            >
        >
    {
        /// <summary>
        /// Precomputed Writer with a Unit result; its output is repeated on every call to Invoke.
        /// </summary>
        public Writer<
            ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
            FSharpResult<
                Unit,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
            >
        > writer;

        /// <summary>
        /// Stores the writer as passed; nothing about its result or output is checked here.
        /// </summary>
        internal SignedOutConstantUnitWriter(
            Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            > writer
        )
        {
            this.writer = writer;
        }

        public override Writer<
            ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
            FSharpResult<
                Unit,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
            >
        > Invoke(
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>> environment
        )
        {
            // The environment is ignored, so the Unit result and output are the same for every
            // environment this closure is called with.
            return writer;
        }
    }

    [Serializable]
    internal sealed partial class UnitResultWriter<TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg, TValue, TEntityMsg, TOutput>
        : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TValue>>,
            Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            >
        >
    {
        /// <summary>
        /// Writer with a Unit result held by this closure; besides the constructor, nothing here
        /// reads or changes it.
        /// </summary>
        public Writer<
            ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
            FSharpResult<
                Unit,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
            >
        > writer;

        /// <summary>
        /// Captures a Unit-result writer with the same output and error types as the other closures
        /// in the class.
        /// </summary>
        internal UnitResultWriter(
            Writer<
                ViewOutput<EntityTarget, TEntityMsg, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, TOutput>>,
                FSharpResult<
                    Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TNotAuthenticatedMsg, TAuthenticateMsg, TConfigureMsg>
                >
            > writer
        )
        {
            // The writer is kept by reference, exactly as passed to the constructor.
            this.writer = writer;
        }
    }
}
