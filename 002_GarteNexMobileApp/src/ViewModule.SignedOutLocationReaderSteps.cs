/*
 * These classes are F# function objects used as steps in a view pipeline. Each one takes a
 * ViewEnvironment and returns either a plain value or a Writer that pairs a Result with
 * ViewOutput. EnvironmentLocationForLocationReaderSteps reads the Location out of the environment.
 * LocationReaderAsStepForLocationReaderSteps lifts a Location reader into a Writer step that
 * returns Ok with empty output. ActionReaderAsOptionalForLocationReaderSteps turns an action
 * step's Ok value into ValueSome. The constant classes ignore the environment and return a Writer
 * they were given. The stateless classes share one static instance, while the others keep
 * constructor arguments in public fields for Invoke to read.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using FSharpUnit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class LocationThenValueViewForLocationReaderSteps<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Stored exactly as passed to the constructor; its fourth type argument ties this view
            /// info to WhenNotAuthenticated.View while the other three match the step's
            /// environment, output and error types.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;
            /// <summary>
            /// Holds the constructor's builder argument; the field keeps the name dei even though
            /// the parameter is called builder.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ViewInfo.Builder dei;
            /// <summary>
            /// A step whose Writer carries either the Location on Ok or a ViewError, together with
            /// whatever ViewOutput the step produced.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>> reader;

            /// <summary>
            /// The constructor only assigns the three fields, with no checks, so null arguments are
            /// stored as they are.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal LocationThenValueViewForLocationReaderSteps(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>> reader)
            {
                this.valueViewInfo = valueViewInfo;
                this.dei = builder;
                this.reader = reader;
            }
        }


        /// <summary>
        /// A plain projection with no Writer or Result around it, so it cannot report an error or
        /// add view output.
        /// </summary>
        [Serializable]
        internal sealed class EnvironmentLocationForLocationReaderSteps<a>
            : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal EnvironmentLocationForLocationReaderSteps()
            {
            }

            /// <summary>
            /// For an environment whose Location is L, Invoke returns L itself; the State,
            /// Identity, DateTimeOffset and app value parts are never read.
            /// </summary>
            public override Location Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> viewEnvironment)
            {
                return viewEnvironment.Location;
            }

            /// <summary>
            /// EnvironmentLocationForLocationReaderSteps holds no state, so one shared instance is kept for each type argument a.
            /// </summary>
            internal static readonly EnvironmentLocationForLocationReaderSteps<a> dej = new EnvironmentLocationForLocationReaderSteps<a>();
        }

        /// <summary>
        /// Adapts a reader that yields a bare Location into the Writer-with-Result shape the other
        /// steps use, so it can be combined with steps that may fail.
        /// </summary>
        [Serializable]
        internal sealed class LocationReaderAsStepForLocationReaderSteps<d, e, f, a, c, b>
            : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The Location reader that is run on each Invoke; it is set once in the constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location> ma;

            [System.Diagnostics.DebuggerNonUserCode]
            internal LocationReaderAsStepForLocationReaderSteps(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location> ma)
            {
                this.ma = ma;
            }

            /// <summary>
            /// Each call runs ma against the given environment first and then wraps the result, so
            /// the Location always reflects the current environment and is never cached.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
            {
                Location location;
                location = ma.Reader.Invoke(environment);
                // The Result is always Ok, because this step has no error path of its own. An
                // exception from ma.Reader.Invoke is not caught here. The output is Monoid.Empty,
                // so adding it to another step's output leaves that output unchanged.
                return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<Location, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>.NewOk(location), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
            }
        }

        /// <summary>
        /// Wraps an action in ValueSome and never produces ValueNone, so any ValueNone seen
        /// downstream comes from another step.
        /// </summary>
        [Serializable]
        internal sealed class ActionAsValueSomeForLocationReaderSteps
            : FSharpFunc<Actions.View, FSharpValueOption<Actions.View>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ActionAsValueSomeForLocationReaderSteps()
            {
            }

            /// <summary>
            /// Stateless, which lets the single dek instance be reused by every
            /// ActionReaderAsOptionalForLocationReaderSteps.
            /// </summary>
            public override FSharpValueOption<Actions.View> Invoke(Actions.View Item)
            {
                return FSharpValueOption<Actions.View>.NewValueSome(Item);
            }

            /// <summary>
            /// ActionAsValueSomeForLocationReaderSteps holds no state, so one shared instance serves every call.
            /// </summary>
            internal static readonly ActionAsValueSomeForLocationReaderSteps dek = new ActionAsValueSomeForLocationReaderSteps();
        }

        /// <summary>
        /// Widens a step that yields one action into a step that yields an optional action. This
        /// lets it share a result type with ConstantOptionalActionForLocationReaderSteps, which may
        /// carry ValueNone.
        /// </summary>
        [Serializable]
        internal sealed class ActionReaderAsOptionalForLocationReaderSteps<d, e, f, a, c, b>
            : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The inner action step, run once per Invoke against the same environment that this
            /// step receives.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>> ma;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ActionReaderAsOptionalForLocationReaderSteps(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>> ma)
            {
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
            {
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>> writer;
                // For example, if the inner writer holds Error x with output o, this step returns
                // Error x with output o. If it holds Ok v with output o, this step returns Ok
                // (ValueSome v) with output o.
                writer = ma.Reader.Invoke(environment);
                // Result.Map applies ActionAsValueSomeForLocationReaderSteps.dek only to an Ok value, so Ok action becomes Ok
                // (ValueSome action) and an Error passes through unchanged. The output from the
                // inner writer is carried over as it is, so mapping the value never adds or drops
                // view output.
                return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>(ResultModule.Map<Actions.View, FSharpValueOption<Actions.View>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>(ActionAsValueSomeForLocationReaderSteps.dek, writer.Value), writer.Output);
            }
        }

        /// <summary>
        /// Ignores its environment and returns the Writer it was built with. Its type parameter is
        /// named T3 where the neighbouring classes use a, but the shape is the same.
        /// </summary>
        [Serializable]
        internal sealed class ConstantOptionalActionForLocationReaderSteps<d, e, f, T3, c, b>
            : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The fixed result. Because the same Writer instance is returned on every call, its
            /// Result and output repeat identically each time the step runs.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>> a;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ConstantOptionalActionForLocationReaderSteps(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>> a)
            {
                this.a = a;
            }

            /// <summary>
            /// The _arg1 environment is never read, so any environment passed in, including null,
            /// yields the stored Writer a.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
            {
                return a;
            }
        }

        /// <summary>
        /// Does the same as ConstantOptionalActionForLocationReaderSteps but with a unit Result,
        /// which can only say success or ViewError and carries no value beyond the stored output.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnitForLocationReaderSteps<d, e, f, T3, c, b>
            : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpUnit, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Set once by the constructor and returned unchanged by Invoke.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpUnit, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>> a;

            /// <summary>
            /// The constructor only stores the Writer; whatever Result and output it holds are
            /// fixed for the life of this instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal ConstantUnitForLocationReaderSteps(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpUnit, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>> a)
            {
                this.a = a;
            }

            /// <summary>
            /// The environment in _arg1 is discarded, so the outcome depends only on the Writer
            /// captured at construction.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpUnit, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
            {
                return a;
            }
        }

        [Serializable]
        internal sealed partial class ConstantUnitForActionsPanelThenSignedOutScreen<d, e, f, T3, c, b>
            : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpUnit, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Holds a Writer of the same type as ConstantUnitForLocationReaderSteps.a: a
            /// unit-or-ViewError Result with its ViewOutput.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpUnit, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>> a;

            /// <summary>
            /// As in the other constant classes, the constructor performs no validation and only
            /// assigns the field.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal ConstantUnitForActionsPanelThenSignedOutScreen(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpUnit, ViewError<EntityStatusView<FSharpUnit>, EntityStatusView<string>, d, e, f>>> a)
            {
                // Assigned once here and not reassigned by any code shown for this class.
                this.a = a;
            }
        }
    }
}
