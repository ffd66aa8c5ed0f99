/*
 * Builds the view steps that run a value reader over the mobile app's view environment, pass its
 * value through a selector, and return a writer whose value is a nested result: the outer error
 * has type j and the inner result has type Result<k, b>. ContentErrorForTargetView takes an
 * optional target view and builds a first step. That step writes a view-switch request into the
 * output when a view is present, and writes an empty output otherwise. It then chains that step
 * with ContentErrorAfterUnitStep and runs the chain against the environment it holds.
 * DeferredContentValueAsError runs the value reader and the selector only when it is applied to
 * unit. The remaining classes hold the selector, value view info, builder and preceding reader so
 * that later stages can use them.
 */
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class DeferredContentValueAsError<c, d, e, f, g, h, i, j, a, k, b> : FSharpFunc<Unit, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>>>
    {
        /// <summary>
        /// The unit argument is ignored. Applying this function is what runs the value reader, and
        /// each application builds a new reader and runs it again.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>> Invoke(Unit unit)
        {
            // Only the reader inside valueViewInfo is needed. It is handed to ContentValueAsError together with
            // viewSelector, so the selector is applied to whatever value that reader produces.
            var valueReader = valueViewInfo.ViewInfo;
            var viewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, FSharpResult<k, b>>(
                new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>>>(
                    new ContentValueAsError<c, d, e, f, g, h, i, j, a, k, b>(viewSelector, valueReader)));
            // Unwraps the reader that was just built and applies its function to the environment
            // stored on this instance. The writer it produces is the whole result of this call.
            return viewInfo.ViewInfo.Reader.Invoke(environment);
        }
    }

    [System.Serializable]
    internal sealed partial class ContentErrorAfterUnitStep<c, d, e, f, g, h, i, j, a, k, b> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>>>
    {
        /// <summary>
        /// Maps the value read by valueViewInfo (type a) to b. The type b is the error type of the
        /// inner Result&lt;k, b&gt; that this step finally yields.
        /// </summary>
        public FSharpFunc<a, b> viewSelector;

        /// <summary>
        /// The value step whose reader produces a. Its error type j is shared with the unit reader,
        /// so both steps can fail with the same type.
        /// </summary>
        public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, a> valueViewInfo;

        /// <summary>
        /// Passed on from ContentErrorForTargetView unchanged. Like reader, it is hidden from
        /// debugger variable views.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewInfo.Builder builder;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<Unit, j>>> reader;

        /// <summary>
        /// ContentErrorForTargetView calls this with its own selector, value view info and builder,
        /// plus the unit reader it has just built. The values are stored as given, with no null
        /// checks.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal ContentErrorAfterUnitStep(FSharpFunc<a, b> viewSelector, GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, a> valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<Unit, j>>> reader)
        {
            this.viewSelector = viewSelector;
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
        }
    }

    /// <summary>
    /// Handles the optional target view produced by the preceding stage. Each Invoke builds a fresh
    /// chain for that particular view and runs it with the captured environment.
    /// </summary>
    [System.Serializable]
    internal sealed class ContentErrorForTargetView<c, d, e, f, g, h, i, j, a, k, b> : FSharpFunc<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>>>
    {
        public FSharpFunc<a, b> viewSelector;

        public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, a> valueViewInfo;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewInfo.Builder builder;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>> environment;

        /// <summary>
        /// Stores the four captured values as given. None of them is checked for null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal ContentErrorForTargetView(FSharpFunc<a, b> viewSelector, GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, a> valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>> environment)
        {
            this.viewSelector = viewSelector;
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.environment = environment;
        }

        /// <summary>
        /// Example: for ValueSome(v), the first step writes an output that equals the empty output
        /// except that its value part holds v in the view slot. For ValueNone, it writes
        /// Monoid.Empty. In both cases the first step's value is Ok unit.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>> Invoke(FSharpValueOption<GarteNex.Mobile.App.Actions.View> targetView)
        {
            GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, Unit> unitViewInfo;
            if (targetView.IsSome)
            {
                var view = targetView.Item;
                // Starting from the empty output value keeps every other field at its empty
                // setting. The only part this step adds is the requested view.
                var emptyValue = GarteNex.Mobile.App.Shared.AppViewOutputValue.empty<GarteNex.Mobile.App.Actions.View, i>();
                // Copies the six other fields of the empty value and replaces only the fourth,
                // which becomes an MVOption that wraps ValueSome(view).
                var outputValue = new GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>(
                    emptyValue.ctz,
                    emptyValue.cua,
                    emptyValue.cub,
                    GarteNex.Platform.Domain.MVOption<GarteNex.Mobile.App.Actions.View>.NewMVOption(FSharpValueOption<GarteNex.Mobile.App.Actions.View>.NewValueSome(view)),
                    emptyValue.cud,
                    emptyValue.cue,
                    emptyValue.cuf);
                var emptyOutput = GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>>();
                var output = new GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, outputValue);
                // The null value stands for the F# unit value. The writer's value is therefore
                // unit, and the view request is carried only in its output.
                var unitWriter = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, Unit>(null, output);
                // Lifts the unit writer into Ok with the same output. This writer holds Ok, never
                // Error j.
                var resultWriter = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<Unit, j>>(FSharpResult<Unit, j>.NewOk(unitWriter.Value), unitWriter.Output);
                // ContentViewRequestWriter wraps the fixed resultWriter. The reader is rebuilt on
                // every Invoke because its output depends on targetView.
                unitViewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, Unit>(
                    new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<Unit, j>>>(
                        new ContentViewRequestWriter<c, d, e, f, g, h, i, j>(resultWriter)));
            }
            else
            {
                // With no target view, the step is Ok unit with a completely empty output. Nothing
                // is requested, but the chain that follows still runs.
                var emptyWriter = new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<Unit, j>>(FSharpResult<Unit, j>.NewOk(null), GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>>());
                // This has the same shape as the view-present branch, so the code that follows
                // handles both cases alike.
                unitViewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, Unit>(
                    new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<Unit, j>>>(
                        new ContentNoViewRequestWriter<c, d, e, f, g, h, i, j>(emptyWriter)));
            }

            // Takes only the reader from the unit step, because that reader is what
            // ContentErrorAfterUnitStep stores as its reader field.
            var unitReader = unitViewInfo.ViewInfo;
            // The unit step runs first and the value step and selector follow, through ContentErrorAfterUnitStep. The
            // output of the switch request therefore comes before whatever valueViewInfo writes.
            // Reordering these steps would change how the outputs combine.
            var viewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, FSharpResult<k, b>>(
                new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>>>(
                    new ContentErrorAfterUnitStep<c, d, e, f, g, h, i, j, a, k, b>(viewSelector, valueViewInfo, builder, unitReader)));
            // Runs the composed chain against the environment captured at construction. The writer
            // it returns, with the outputs of both steps and the nested result, is the result of
            // this call.
            return viewInfo.ViewInfo.Reader.Invoke(environment);
        }
    }

    [System.Serializable]
    internal sealed partial class ContentErrorAfterTargetViewReader<c, d, e, f, g, h, i, j, a, k, b> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>>>
    {
        /// <summary>
        /// The same selector and valueViewInfo are passed down unchanged through ContentErrorAfterTargetViewReader, ContentErrorForTargetView and ContentErrorAfterUnitStep.
        /// Each stage only adds its own step in front of the value step.
        /// </summary>
        public FSharpFunc<a, b> viewSelector;

        /// <summary>
        /// Yields a value of type a for viewSelector. Its error type j is the same j used by the
        /// target-view reader, so every stage in the chain fails with one type.
        /// </summary>
        public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, a> valueViewInfo;

        /// <summary>
        /// Not used at this stage. It is kept so that it can be passed on to
        /// ContentErrorForTargetView and then to ContentErrorAfterUnitStep.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewInfo.Builder builder;

        /// <summary>
        /// Unlike ContentErrorAfterUnitStep, this reader yields an optional target view rather than Unit. Its value is the
        /// input ContentErrorForTargetView expects, which makes this class the stage that reads the target view before the
        /// switch request is built.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, j>>> reader;

        /// <summary>
        /// Stores the selector, the value view info, the builder and the target-view reader as
        /// given, with no checks, in the same way as the constructors of the other stages.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal ContentErrorAfterTargetViewReader(FSharpFunc<a, b> viewSelector, GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, a> valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, j>>> reader)
        {
            this.viewSelector = viewSelector;
            this.valueViewInfo = valueViewInfo;
            this.builder = builder;
            this.reader = reader;
        }
    }
}
