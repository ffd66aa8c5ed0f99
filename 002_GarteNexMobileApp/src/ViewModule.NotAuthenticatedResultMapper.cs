/*
 * Turns a view whose success value is a WhenNotAuthenticated.View into one whose success value is
 * a nested result. In that nested result, the not-authenticated view becomes an ErrorView error.
 * NotAuthenticatedViewThunk wraps the inner view's reader in NotAuthenticatedResultMapper and runs
 * it against an environment captured when the thunk was built. The mapper runs the inner reader
 * and rewrites only its Ok value through the shared NotAuthenticatedResultToError instance. Outer
 * ViewError failures and the written ViewOutput pass through unchanged. NotAuthenticatedViewReader
 * holds a view info, a builder and a unit-returning reader for a later step.
 */
namespace GarteNex.Mobile.App
{
    using System;
    using System.Collections.Immutable;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using global::Microsoft.FSharp.Core;
    using global::GarteNex.Mobile.App.Shared;
    using global::GarteNex.Platform.Domain;
    using global::GarteNex.Platform.Mvu;
    
    public static partial class ViewModule
    {
        internal sealed partial class ConstantUnitBeforeNotAuthenticatedView<d, e, f, T3, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The _arg1 environment is never read, so every call returns the same stored writer,
            /// whatever State, Location or Identity it is given.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
            {
                return this.a;
            }
        }
        
        /// <summary>
        /// Stateless F# function value that turns a not-authenticated view into a failed inner
        /// result, so later code can treat it like any other ErrorView.
        /// </summary>
        [Serializable]
        internal sealed class NotAuthenticatedResultToError : FSharpFunc<WhenNotAuthenticated.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>
        {
            [DebuggerNonUserCode]
            internal NotAuthenticatedResultToError() : base()
            {
            }
        
            /// <summary>
            /// Never produces Ok. Any view passed in comes back as
            /// Error(ErrorView.WhenNotAuthenticated view), with the view object carried unchanged
            /// inside the case.
            /// </summary>
            public override FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> Invoke(WhenNotAuthenticated.View _arg5)
            {
                WhenNotAuthenticated.View view = _arg5;
                return FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenNotAuthenticated(view));
            }
        
            /// <summary>
            /// The class holds no fields, so this one instance is shared by every
            /// NotAuthenticatedResultMapper instead of allocating a function per call.
            /// </summary>
            internal static readonly NotAuthenticatedResultToError Instance = new NotAuthenticatedResultToError();
        }
        
        /// <summary>
        /// Reader body that adapts a not-authenticated view into the nested-result shape. Invoke is
        /// the only member that does work, and it touches nothing beyond the stored inner reader.
        /// </summary>
        [Serializable]
        internal sealed class NotAuthenticatedResultMapper<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Inner reader whose Ok value is the raw WhenNotAuthenticated.View. Its ViewError
            /// failures are the ones that remain failures after mapping.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;
        
            [DebuggerNonUserCode]
            internal NotAuthenticatedResultMapper(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma) : base()
            {
                this.ma = ma;
            }
        
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
            {
                // The inner view must run first, because both the value being mapped and the
                // output being kept come from its writer.
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> g = ma.Reader.Invoke(environment);
                // ResultModule.Map rewrites only the Ok case. For example, Ok(v) becomes
                // Ok(Error(WhenNotAuthenticated v)), while Error(e) stays Error(e) and the
                // converter is not called. g.Output is reused as-is, so whatever output the inner
                // view wrote still reaches the caller.
                return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(ResultModule.Map<WhenNotAuthenticated.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(ViewModule.NotAuthenticatedResultToError.Instance, g.Value), g.Output);
            }
        }
        
        /// <summary>
        /// Delayed computation of the mapped view. Nothing runs until Invoke is called with unit,
        /// and then the stored environment is used.
        /// </summary>
        [Serializable]
        internal sealed class NotAuthenticatedViewThunk<d, e, f, a, c, b> : FSharpFunc<Unit, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// View info for the inner view. Its reader is wrapped afresh on each Invoke.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;
        
            /// <summary>
            /// Builder supplied with the view info at construction.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;
        
            /// <summary>
            /// Environment fixed at construction. It is the only environment the mapped reader is
            /// ever run against, because Invoke receives just unit.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;
        
            [DebuggerNonUserCode]
            internal NotAuthenticatedViewThunk(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder g, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) : base()
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = g;
                this.environment = environment;
            }
        
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(Unit g)
            {
                var valueViewInfo = this.valueViewInfo;
                var builder = this.builder;
                var valueViewInfo2 = valueViewInfo;
                // Reader of the inner view, with WhenNotAuthenticated.View as its success type,
                // before any mapping.
                var innerReader = valueViewInfo2.ViewInfo;
                // Only the success type changes: the environment type, output type and ViewError
                // type stay the same as the inner reader's.
                var mappedReader = new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(new NotAuthenticatedResultMapper<d, e, f, a, c, b>(innerReader));
                // Re-wrapping gives a ViewInfo whose value type is the nested result, which
                // matches this thunk's declared return type.
                var mappedViewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(mappedReader);
                // Unwrapping straight away runs the mapper at once, which in turn runs the inner
                // reader. So each Invoke evaluates the inner view again rather than caching it.
                return mappedViewInfo.ViewInfo.Reader.Invoke(this.environment);
            }
        }
        
        [Serializable]
        internal sealed partial class NotAuthenticatedViewReader<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Same inner view info as the thunk holds, typed with WhenNotAuthenticated.View as its
            /// success value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo;
        
            /// <summary>
            /// Builder stored together with the view info, matching the pair kept by
            /// NotAuthenticatedViewThunk.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;
        
            /// <summary>
            /// Reader that yields Result&lt;Unit, ViewError&gt;. It shares its environment, output
            /// and error types with the inner view, so its failures and output fit the same writer
            /// shape.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;
        
            /// <summary>
            /// Stores all three values as given. The constructor parameter g becomes the builder
            /// field.
            /// </summary>
            [DebuggerNonUserCode]
            internal NotAuthenticatedViewReader(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder g, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader) : base()
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = g;
                this.reader = reader;
            }
        }
    }
}
