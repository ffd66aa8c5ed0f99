/*
 * Adapts a view whose success value is a WhenNotAuthenticated.View so that one run reports the
 * signed-out case as a nested error, Error(ErrorView.WhenNotAuthenticated view), inside an outer
 * Ok. DeferredSignedOutAsError is a thunk over unit. When called, it wraps the reader held in its
 * ViewInfo in a SignedOutReaderAsErrorForDeferredResult, puts that in a new ViewInfo and runs it
 * against the environment it captured at construction. SignedOutReaderAsErrorForDeferredResult
 * runs the inner reader and maps only its Ok value through the stateless
 * SignedOutViewAsErrorForDeferredResult.Instance. It copies the writer's output unchanged, so a
 * ViewError from the inner view stays the outer error. ConstantUnitForDeferredResult answers any
 * environment with a writer taken from the instance, and UnitStepThenDeferredSignedOutAsError
 * holds a unit-valued reader together with the same kind of source ViewInfo.
 */
namespace GarteNex.Mobile.App {
    using Microsoft.FSharp.Core;
    
    using System;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using GarteNex.Mobile.App.Shared;
    
    public static partial class ViewModule {
        internal sealed partial class ConstantUnitForDeferredResult<d_, e_, f_, T3, b_, c_> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b_, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c_>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>>> {
            
            /// <summary>
            /// Invoke takes the view environment but never reads it, so the result depends only on
            /// the instance: calls with different state, location or identity give back whatever
            /// the instance holds at that moment. Its value type is Result&lt;Unit, ViewError&gt;,
            /// a step that either succeeds with no value or fails with a ViewError. The type
            /// parameters d_, e_, f_, T3, b_ and c_ fill the same slots as d, e, f, a, b and c in
            /// the classes below.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b_, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c_>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d_, e_, f_>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>> environment) {
                return this.a;
            }
        }
        
        /// <summary>
        /// A function object with no fields that turns a WhenNotAuthenticated.View into the error
        /// side of the inner result. Because it keeps no state, one shared Instance can serve every
        /// caller, and the reader wrapper below reaches it through that Instance.
        /// </summary>
        [Serializable]
        internal sealed class SignedOutViewAsErrorForDeferredResult : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Mobile.App.WhenNotAuthenticated.View, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>> {
            
            /// <summary>
            /// The constructor is internal and has nothing to set, because the class holds no
            /// fields. It is called once, for the static Instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SignedOutViewAsErrorForDeferredResult() {
            }
            
            /// <summary>
            /// The Ok case is never produced, whatever the input, so the
            /// Identified&lt;AuthenticatedIdentity, OkView&gt; type argument only fixes the shape
            /// of the result. A null view is wrapped as it is, without any check.
            /// </summary>
            public override Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView> Invoke(GarteNex.Mobile.App.WhenNotAuthenticated.View notAuthenticatedView) {
                GarteNex.Mobile.App.WhenNotAuthenticated.View view = notAuthenticatedView;
                // ErrorView.NewWhenNotAuthenticated tags the view as ErrorView's not-authenticated
                // case, and NewError places that tag on the error side. For example, a view v
                // becomes Error(WhenNotAuthenticated v).
                return Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenNotAuthenticated(view));
            }
            
            /// <summary>
            /// Shared by every SignedOutReaderAsErrorForDeferredResult call; SignedOutViewAsErrorForDeferredResult keeps no state that could differ between uses.
            /// </summary>
            internal static readonly SignedOutViewAsErrorForDeferredResult Instance = new SignedOutViewAsErrorForDeferredResult();
        }
        
        /// <summary>
        /// Reader-shaped function that runs a wrapped view and rewrites only its success value. The
        /// input is the full view environment. The output Writer's value is
        /// Result&lt;Result&lt;Identified&lt;AuthenticatedIdentity, OkView&gt;, ErrorView&gt;,
        /// ViewError&gt;: the outer layer says whether the view ran, and the inner layer says what
        /// it produced. Of the six type parameters, d, e and f fill ViewError's last three slots, a
        /// fills AppViewEnvironmentValue, b fills ViewOutput's middle slot and c fills
        /// AppViewOutputValue's second slot.
        /// </summary>
        [Serializable]
        internal sealed class SignedOutReaderAsErrorForDeferredResult<d, e, f, a, b, c> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> {
            
            /// <summary>
            /// The wrapped reader, whose Ok value is a WhenNotAuthenticated.View and whose Error
            /// value is the same ViewError type this class returns. Invoke reads this field on each
            /// call.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.WhenNotAuthenticated.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> ma;
            
            /// <summary>
            /// Only stores the reader; no view work is done until Invoke runs.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SignedOutReaderAsErrorForDeferredResult(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.WhenNotAuthenticated.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> ma) {
                this.ma = ma;
            }
            
            /// <summary>
            /// Runs once per call with the environment it is given, so one instance can serve
            /// different environments. The environment goes straight to the inner reader and is not
            /// inspected here.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment) {
                // ma.Reader is the function held inside the Reader wrapper. Calling it runs the
                // inner view and yields a writer: its Output is the view's accumulated ViewOutput,
                // and its Value is the Ok or ViewError result that is mapped next.
                GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.WhenNotAuthenticated.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> written = this.ma.Reader.Invoke(environment);
                // ResultModule.Map applies SignedOutViewAsErrorForDeferredResult only to an Ok value; a ViewError from the inner view
                // passes through unchanged. So Ok(v) becomes Ok(Error(WhenNotAuthenticated v)),
                // while Error(e) stays Error(e). The outer Ok means the view itself ran, and the
                // inner Error is the not-signed-in outcome. The writer's outputs are passed along
                // as they are, so nothing the inner view wrote is dropped.
                return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(Microsoft.FSharp.Core.ResultModule.Map<GarteNex.Mobile.App.WhenNotAuthenticated.View, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>(((FSharpFunc<GarteNex.Mobile.App.WhenNotAuthenticated.View, FSharpResult<Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>)(ViewModule.SignedOutViewAsErrorForDeferredResult.Instance)), written.Value), written.Output);
            }
        }
        
        /// <summary>
        /// Thunk over unit that adapts the held ViewInfo with
        /// SignedOutReaderAsErrorForDeferredResult and runs it against a stored environment.
        /// Because the input is unit, the caller decides when the view runs, and building the thunk
        /// does no view work. It uses the same six type parameters in the same slots, so it can
        /// construct SignedOutReaderAsErrorForDeferredResult&lt;d, e, f, a, b, c&gt; directly.
        /// </summary>
        [Serializable]
        internal sealed class DeferredSignedOutAsError<d, e, f, a, b, c> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> {
            
            /// <summary>
            /// The source ViewInfo. Its ViewInfo member yields the reader whose success value is a
            /// WhenNotAuthenticated.View, and that reader is what Invoke wraps.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo.Builder builder;
            
            /// <summary>
            /// Captured once and reused for every Invoke. Later changes to state or identity are
            /// not seen unless a new DeferredSignedOutAsError is built.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment;
            
            /// <summary>
            /// Stores its three arguments and nothing more; no reader is built or run before
            /// Invoke.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DeferredSignedOutAsError(GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment) {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                // With the environment fixed here and the view run only through the unit-taking
                // Invoke, the inputs are set at construction while the timing is set by the
                // caller.
                this.environment = environment;
            }
            
            /// <summary>
            /// Each call builds a fresh SignedOutReaderAsErrorForDeferredResult around the reader held in valueViewInfo and runs it at
            /// once. The result reflects that reader at call time.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(Microsoft.FSharp.Core.Unit unit) {
                // Declared first and assigned below. It ends up holding the reader of the newly
                // built ViewInfo, which is the adapting wrapper rather than the source reader.
                GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> resultReader;
                // Holds the adapted ViewInfo, whose value type is the nested result. It is local
                // to this call, so nothing built here carries over to the next Invoke.
                GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>> resultViewInfo;
                GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueInfo = this.valueViewInfo;
                // The source reader is passed on, not invoked. The inner view therefore runs only
                // once per call, inside the wrapper's Invoke reached through the final line.
                GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.WhenNotAuthenticated.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> valueReader = valueInfo.ViewInfo;
                // The new ViewInfo keeps the same environment, output and error types. Only the
                // value type changes, from WhenNotAuthenticated.View to the nested result built by
                // SignedOutViewAsErrorForDeferredResult.
                resultViewInfo = new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>(new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(new ViewModule.SignedOutReaderAsErrorForDeferredResult<d, e, f, a, b, c>(valueReader)));
                // Takes the reader back out of the new ViewInfo so that its function can be called
                // directly with an environment.
                resultReader = resultViewInfo.ViewInfo;
                // The unit argument plays no part. The environment used is the one captured by the
                // constructor, so two calls run the inner view twice against that same
                // environment.
                return resultReader.Reader.Invoke(environment);
            }
        }
        
        [Serializable]
        internal sealed partial class UnitStepThenDeferredSignedOutAsError<d, e, f, a, b, c> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> {
            
            /// <summary>
            /// Source ViewInfo whose reader yields a WhenNotAuthenticated.View. It shares the
            /// environment, output and error types with reader and differs only in its value type.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo.Builder builder;
            
            /// <summary>
            /// A reader whose success value is Unit. It either succeeds with nothing to pass on or
            /// fails with a ViewError using the same d, e and f as this class's own result, and in
            /// both cases it carries its writer output.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> reader;
            
            /// <summary>
            /// Stores the ViewInfo, the builder and the unit-valued reader without running either
            /// reader; any view work waits until the function is invoked.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UnitStepThenDeferredSignedOutAsError(GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder builder, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> reader) {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }
        }
    }
}
