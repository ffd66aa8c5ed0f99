/*
 * Small function objects that each take a ViewEnvironment and, apart from the plain Location
 * projection and the action wrapper, return a Writer that pairs a ViewOutput with a Result whose
 * error side is ViewError. One projects the Location out of the environment, and another lifts any
 * environment-to-Location reader into a successful step with empty output. One turns an action
 * step's Ok value into ValueSome while passing errors and output through, and two Constant classes
 * ignore the environment and return a Writer fixed at construction. The stateless helpers are
 * shared through static instances, and every other class keeps only read-only values passed to its
 * constructor.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class LocationThenValueViewForOptionalActionSteps<d_, e_, f_, a_, b_, c_> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>> {
            /// <summary>
            /// Captures three values for a step whose success value nests a Result of an identified
            /// ok view or an error view inside the ViewError result; the constructor only stores
            /// them and evaluates nothing.
            /// </summary>
            [DebuggerNonUserCode]
            internal LocationThenValueViewForOptionalActionSteps(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>, Mobile.App.WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder das, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Location, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>> reader)
            {
                this.valueViewInfo = valueViewInfo;
                this.das = das;
                this.reader = reader;
            }

            /// <summary>
            /// Uses the same environment, output and error types as the outer function; only the
            /// view type it carries differs.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>, WhenNotAuthenticated.View> valueViewInfo { get; }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder das { get; }
            /// <summary>
            /// Has the same environment, output and error types as the outer function, but its
            /// success value is a Location instead of the nested view result.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Location, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>> reader { get; }
        }

        /// <summary>
        /// Projection from the environment to its Location field, with no Writer wrapping, no
        /// output and no error case.
        /// </summary>
        [Serializable]
        internal sealed class EnvironmentLocationForOptionalActionSteps<a_> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, Location>
        {
            [DebuggerNonUserCode]
            internal EnvironmentLocationForOptionalActionSteps()
            {
            }

            /// <summary>
            /// Reads the field directly, so the result is whatever Location the environment was
            /// built with; nothing is computed or checked here.
            /// </summary>
            public override Location Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>> viewEnvironment) =>
                viewEnvironment.Location;

            /// <summary>
            /// Holds no state, so one instance can serve every caller; as a static field of a
            /// generic class it exists once per closed type, for example one for each distinct a_.
            /// </summary>
            internal static readonly EnvironmentLocationForOptionalActionSteps<a_> dat = new EnvironmentLocationForOptionalActionSteps<a_>();
        }

        /// <summary>
        /// Lifts a reader that cannot fail and writes nothing into the full step shape, so it can
        /// be sequenced with steps that do write output and can fail.
        /// </summary>
        [Serializable]
        internal sealed class LocationReaderAsStepForOptionalActionSteps<d_, e_, f_, a_, b_, c_> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Location, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>>
        {
            /// <summary>
            /// ma is the only state; the constructor stores it without running it.
            /// </summary>
            [DebuggerNonUserCode]
            internal LocationReaderAsStepForOptionalActionSteps(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, Location> ma)
            {
                this.ma = ma;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, Location> ma { get; }

            public override Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Location, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>> environment)
            {
                // Runs the wrapped reader against the same environment it was given; there is no
                // error branch, so anything it throws leaves this method unchanged.
                var ma = this.ma.Reader.Invoke(environment);

                // The value is always wrapped as Ok and the output is the monoid's empty value, so
                // combined with other steps' output it adds nothing; for a reader returning
                // location L the step yields Ok L with empty output.
                return new Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Location, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>(FSharpResult<Location, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>.NewOk(ma), Monoid.Empty<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>>());
            }
        }

        /// <summary>
        /// Stateless mapper that marks an action as present by wrapping it in ValueSome; it never
        /// produces ValueNone.
        /// </summary>
        [Serializable]
        internal sealed class ActionAsValueSomeForOptionalActionSteps : FSharpFunc<Actions.View, FSharpValueOption<Actions.View>>
        {
            [DebuggerNonUserCode]
            internal ActionAsValueSomeForOptionalActionSteps()
            {
            }

            public override FSharpValueOption<Actions.View> Invoke(Actions.View Item) =>
                FSharpValueOption<Actions.View>.NewValueSome(Item);

            /// <summary>
            /// Shared instance passed to Result.Map below, so no new mapper is allocated on each
            /// call.
            /// </summary>
            internal static readonly ActionAsValueSomeForOptionalActionSteps dau = new ActionAsValueSomeForOptionalActionSteps();
        }

        /// <summary>
        /// Turns an action step into an optional-action step, so code expecting a ValueOption
        /// result can take a step that, whenever it succeeds, always carries an action.
        /// </summary>
        [Serializable]
        internal sealed class ActionReaderAsOptionalForActionsTag<d_, e_, f_, a_, b_, c_> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>>
        {
            /// <summary>
            /// Only stores ma; the wrapped step is not run until Invoke.
            /// </summary>
            [DebuggerNonUserCode]
            internal ActionReaderAsOptionalForActionsTag(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Actions.View, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>> ma)
            {
                this.ma = ma;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>>, Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Actions.View, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>> ma { get; }

            public override Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a_>> environment)
            {
                // Runs the wrapped step exactly once; g carries both its Result and the output it
                // wrote.
                var g = ma.Reader.Invoke(environment);

                // Result.Map touches only Ok: Ok view becomes Ok (ValueSome view), while Error e
                // stays Error e with the same e. The output is passed through unchanged, so
                // nothing the wrapped step wrote is dropped or repeated.
                return new Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>(ResultModule.Map(ActionAsValueSomeForOptionalActionSteps.dau, g.Value), g.Output);
            }
        }

        /// <summary>
        /// Step that ignores the environment and returns the Writer given at construction, the same
        /// instance on every call, with its result and output exactly as stored.
        /// </summary>
        [Serializable]
        internal sealed class ConstantOptionalActionForActionsTag<d_, e_, f_, T3, b_, c_> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>>
        {
            /// <summary>
            /// Stores the Writer as is; neither its Result nor its output is inspected or changed.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantOptionalActionForActionsTag(Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>> a)
            {
                this.a = a;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>> a { get; }

            /// <summary>
            /// _arg1 is never read, so any two environments yield the same result and the same
            /// output.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1) =>
                a;
        }

        /// <summary>
        /// Same constant behaviour as the class above, but for a step whose success value is Unit,
        /// so it carries no data on success and matters only through the output it writes or the
        /// error it holds.
        /// </summary>
        [Serializable]
        internal sealed class ConstantUnitForOptionalActionSteps<d_, e_, f_, T3, b_, c_> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>>
        {
            /// <summary>
            /// Stores the Writer as is; Invoke hands back this same instance.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantUnitForOptionalActionSteps(Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>> a)
            {
                this.a = a;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>> a { get; }

            /// <summary>
            /// Ignores the environment entirely; if the stored Result is an Error, every call
            /// yields that same error.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1) =>
                a;
        }

        [Serializable]
        internal sealed partial class ConstantUnitForDeferredResult<d_, e_, f_, T3, b_, c_> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>>
        {
            /// <summary>
            /// Stores a Writer with a Unit result under the same types as
            /// ConstantUnitForOptionalActionSteps; the constructor only captures it.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantUnitForDeferredResult(Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>> a)
            {
                this.a = a;
            }

            /// <summary>
            /// Read-only after construction, so every use of this instance sees the same Writer.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, b_, AppViewOutputValue<Actions.View, c_>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>> a { get; }
        }
    }
}
