/*
 * Defines function objects that take a view environment (app state, location, identity, timestamp
 * and an app-specific value) and return a writer that pairs a Result with accumulated view output.
 * Some steps ignore the environment and return a writer fixed when they were built. Another reads
 * State from the environment and lifts it into an Ok result with empty output, so a plain reader
 * can be chained with steps that write output or fail. The lookup and screen classes keep their
 * sub-steps as fields: a Unit step and a State step plus an initiator key for the lookup, and a
 * location reader plus view info and a builder for the screen. Every failure is a ViewError, and
 * its generic slots d, e and f are carried unchanged through every class here.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using System;
using System.Diagnostics;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class LocationReaderThenSignedOutScreen<d,e,f,a,c,b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// View information built on this function's environment, output and error types, with
            /// WhenNotAuthenticated.View as its view type; it is set once, in the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;

            /// <summary>
            /// ViewInfo builder passed in at construction and kept next to valueViewInfo.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;

            /// <summary>
            /// Step that yields a Location or fails with the same ViewError type this function
            /// uses. Its Ok value is only a Location, while this function's Ok value is a nested
            /// result holding either an identified authenticated OkView or an ErrorView.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

            /// <summary>
            /// Stores the three parts as given, with no checks, so a null argument is kept as it
            /// is.
            /// </summary>
            [DebuggerNonUserCode]
            internal LocationReaderThenSignedOutScreen(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Step with a Unit result: it carries no value, only success or failure and the output
        /// written. Both are fixed by the writer given at construction.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnitForMobileUserLookup<d,e,f,T3,c,b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Prebuilt writer that every call to Invoke returns.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer;

            [DebuggerNonUserCode]
            internal ConstantUnitForMobileUserLookup(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// The environment is ignored. For example, if writer holds Ok(()) with empty output,
            /// every environment yields that same Ok(()) and empty output, and every environment
            /// also gets the same writer instance back.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
            {
                return writer;
            }
        }

        /// <summary>
        /// Reader body that picks State out of the environment. It has no fields, so one shared
        /// instance can serve every call.
        /// </summary>
        [Serializable]
        internal sealed class EnvironmentStateForMobileUserLookup<a> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, State>
        {
            /// <summary>
            /// Shared instance. The class holds no state, so reusing this instance instead of
            /// creating new ones changes no result.
            /// </summary>
            internal static readonly EnvironmentStateForMobileUserLookup<a> dfb = new EnvironmentStateForMobileUserLookup<a>();

            [DebuggerNonUserCode]
            internal EnvironmentStateForMobileUserLookup()
            {
            }

            /// <summary>
            /// A plain projection of the app state. It has no output and no failure case, which is
            /// why StateReaderAsStepForMobileUserLookup can wrap it as an always-Ok step.
            /// </summary>
            public override State Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> viewEnvironment)
            {
                return viewEnvironment.State;
            }
        }

        /// <summary>
        /// Adapts a plain State reader to the writer-and-result step shape, so its value can be
        /// sequenced with steps that write output or fail.
        /// </summary>
        [Serializable]
        internal sealed class StateReaderAsStepForMobileUserLookup<d,e,f,a,c,b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Source of the State. Invoke calls it once per call, with the same environment it
            /// received.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, State> ma;

            [DebuggerNonUserCode]
            internal StateReaderAsStepForMobileUserLookup(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, State> ma)
            {
                this.ma = ma;
            }

            /// <summary>
            /// Nothing in this method builds the Error case, so a failure can only come from an
            /// exception thrown inside ma.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
            {
                // The state is whatever ma yields for this environment, which lets any State
                // reader, such as EnvironmentStateForMobileUserLookup, be lifted into the writer shape.
                State state = ma.Reader.Invoke(environment);
                // The output is the empty value of the output monoid. Combining it with another
                // step's output therefore leaves that output as it was, so lifting State adds no
                // view output.
                return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(state), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
            }
        }

        [Serializable]
        internal sealed partial class MobileUserFromStateLookup<d,e,f,a,c,b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Initiator key held next to the two sub-steps. The lookup's Ok value is an EntityInfo
            /// with a string key around a versioned MobileUser state.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Initiator.Key key;

            /// <summary>
            /// Unit step: it contributes only success or failure and its output, never a value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;

            /// <summary>
            /// State step, with the same shape that StateReaderAsStepForMobileUserLookup produces
            /// from a plain State reader.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> mb;

            /// <summary>
            /// Stores the key and both steps as given; neither step runs during construction.
            /// </summary>
            [DebuggerNonUserCode]
            internal MobileUserFromStateLookup(Initiator.Key key, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> mb)
            {
                this.key = key;
                this.ma = ma;
                this.mb = mb;
            }
        }

        /// <summary>
        /// Constant step whose Ok value is a MobileUser state tagged with an Int64Version. This is
        /// the same Versioned type that MobileUserFromStateLookup wraps in its EntityInfo result.
        /// </summary>
        [Serializable]
        internal sealed class ConstantVersionedMobileUser<d,e,f,T3,c,b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Prebuilt writer holding either the versioned profile or a ViewError, plus any
            /// output, returned as is by Invoke.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer;

            /// <summary>
            /// Stores the writer without inspecting it, so an Error result inside it is returned
            /// later exactly as given.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantVersionedMobileUser(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// As in ConstantUnitForMobileUserLookup, the environment is discarded and the stored writer is returned unchanged.
            /// The versioned profile result and its outputs are therefore fixed at construction.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
            {
                return writer;
            }
        }

        /// <summary>
        /// A second Unit constant step with the same type shape as ConstantUnitForMobileUserLookup.
        /// Only the name tells the two apart, so either can stand where a fixed Unit step is
        /// needed.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnitForMobileUserEntityInfo<d,e,f,T3,c,b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Writer handed back unchanged by Invoke for every environment.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer;

            /// <summary>
            /// Keeps the supplied writer; no result or output is computed here.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantUnitForMobileUserEntityInfo(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// Behaves like ConstantUnitForMobileUserLookup: the stored writer comes back for any environment.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
            {
                return writer;
            }
        }
    }
}
