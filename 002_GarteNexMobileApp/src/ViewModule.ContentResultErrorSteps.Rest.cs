/*
 * Builds view steps that put a value step's result into the Error branch of an inner result, and
 * the first steps that run before it. ContentValueAsError runs its reader and maps an Ok value
 * through viewSelector into an inner Error. It keeps the outer error and the written output as
 * they are. DeferredContentValueAsError holds the selector, the value step's ViewInfo and an
 * environment, so the value step can run once an earlier step has finished.
 * ContentErrorAfterUnitStep and ContentErrorAfterTargetViewReader run such an earlier reader, then
 * build their deferred step from their captured fields and the same environment. The two request
 * writers are constant steps that hand back the writer they were built with.
 */
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [System.Serializable]
    internal sealed partial class DeferredContentValueAsError<c, d, e, f, g, h, i, j, a, k, b>
    {
        /// <summary>
        /// Turns the value step's result of type a into the error view b that goes into the inner
        /// result's Error case.
        /// </summary>
        public FSharpFunc<a, b> viewSelector;

        /// <summary>
        /// ViewInfo of the value step to run later. Its result type a is the input that
        /// viewSelector expects.
        /// </summary>
        public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, a> valueViewInfo;

        /// <summary>
        /// Environment of the earlier step, kept so that the deferred value step sees the same
        /// state, location, identity and time.
        /// </summary>
        public GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>> environment;

        /// <summary>
        /// Stores the three parts as given. Nothing here checks them or runs any step; the work
        /// happens only when the deferred step is invoked.
        /// </summary>
        internal DeferredContentValueAsError(FSharpFunc<a, b> viewSelector, GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, j, a> valueViewInfo, GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>> environment)
        {
            this.viewSelector = viewSelector;
            this.valueViewInfo = valueViewInfo;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the value step and passes its value through viewSelector as the Error of the screen's
    /// result.
    /// </summary>
    [System.Serializable]
    internal sealed class ContentValueAsError<c, d, e, f, g, h, i, j, a, k, b> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>>>
    {
        /// <summary>
        /// Selector applied to every Ok value that ma produces. It runs only on that path, not when
        /// ma returns an Error.
        /// </summary>
        public FSharpFunc<a, b> viewSelector;

        /// <summary>
        /// The value step. It yields a writer whose Value is FSharpResult&lt;a, j&gt;, where j is
        /// the outer view error.
        /// </summary>
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<a, j>>> ma;

        internal ContentValueAsError(FSharpFunc<a, b> viewSelector, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<a, j>>> ma)
        {
            this.viewSelector = viewSelector;
            this.ma = ma;
        }

        /// <summary>
        /// The inner result from this step is always an Error. The value is wrapped in NewError and
        /// never in NewOk, so type k is never produced here.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>> environment)
        {
            // The reader runs exactly once per call. Its Value is used for the result and its
            // Output is passed on unchanged.
            var written = ma.Reader.Invoke(environment);
            // For example, a Value of Ok(x) becomes Ok(Error(viewSelector(x))), while Error(e)
            // stays Error(e) without calling viewSelector. In both cases the writer keeps the same
            // Output the reader produced.
            return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>>(
                ResultModule.Map(FSharpFunc<a, FSharpResult<k, b>>.FromConverter(value => FSharpResult<k, b>.NewError(viewSelector.Invoke(value))), written.Value), written.Output);
        }
    }

    /// <summary>
    /// The step that records the requested view: the same writer in every environment.
    /// </summary>
    [System.Serializable]
    internal sealed class ContentViewRequestWriter<c, d, e, f, g, h, i, j>(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<Unit, j>> written) : ConstantStep<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<Unit, j>>>(written);

    /// <summary>
    /// The step that records nothing: the same empty writer in every environment.
    /// </summary>
    [System.Serializable]
    internal sealed class ContentNoViewRequestWriter<c, d, e, f, g, h, i, j>(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<Unit, j>> written) : ConstantStep<GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<Unit, j>>>(written);

    /// <summary>
    /// Runs the unit step, then the value step mapped through viewSelector (DeferredContentValueAsError).
    /// </summary>
    internal sealed partial class ContentErrorAfterUnitStep<c, d, e, f, g, h, i, j, a, k, b>
    {
        /// <summary>
        /// Runs the unit step first and then the value step through a new
        /// DeferredContentValueAsError. That deferred step is built from the environment of this
        /// call, so both steps see the same environment.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>> environment) =>
            Then(reader.Reader.Invoke(environment), unit => new DeferredContentValueAsError<c, d, e, f, g, h, i, j, a, k, b>(viewSelector, valueViewInfo, environment).Invoke(unit));
    }

    /// <summary>
    /// Runs the reader of the target view, then records it and runs the value step (ContentErrorForTargetView).
    /// </summary>
    internal sealed partial class ContentErrorAfterTargetViewReader<c, d, e, f, g, h, i, j, a, k, b>
    {
        /// <summary>
        /// Runs the target view reader first, then passes its view to a new
        /// ContentErrorForTargetView. That step also receives the builder and this call's
        /// environment, which it needs to record the target view before the value step.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<g, h, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, i>>, FSharpResult<FSharpResult<k, b>, j>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<c, GarteNex.Mobile.App.Shared.Location, d, e, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<f>> environment) =>
            Then(reader.Reader.Invoke(environment), targetView => new ContentErrorForTargetView<c, d, e, f, g, h, i, j, a, k, b>(viewSelector, valueViewInfo, builder, environment).Invoke(targetView));
    }
}
