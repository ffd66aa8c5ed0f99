/*
 * Adapts a view step whose success value is a WhenProfileNotFilled.View so that it fits a view
 * result whose inner Result is either an Identified OkView or an ErrorView.
 * ProfileFormReaderAsErrorView runs its stored Reader on the ViewEnvironment it is given, then
 * maps only the Ok case with the shared ProfileNotFilledToErrorView instance; a ViewError and the
 * writer's output pass through as they came. Two constant closures ignore their environment and
 * return a Writer fixed when they were built, with a Unit success value, and a third does the same
 * for an optional Actions.View. DeferredProfileFormAsErrorAfterActionsPanel captures a view info,
 * a builder and an environment for a function that takes only Unit.
 */
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        [Serializable]
        internal sealed partial class DeferredProfileFormAsErrorAfterActionsPanel<d, e, f, a, b, c> : FSharpFunc<Unit, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// ViewInfo over the app's view environment, output and error types, with
            /// WhenProfileNotFilled.View as its value type; it is stored exactly as passed to the
            /// constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, WhenProfileNotFilled.View> valueViewInfo;
            /// <summary>
            /// Filled from the constructor parameter g, not from a parameter named dcy, so code
            /// that reads this builder looks for dcy.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo.Builder dcy;
            /// <summary>
            /// Because this function's only input is Unit, the environment is captured here when
            /// the closure is built rather than supplied at call time.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment;

            /// <summary>
            /// Only copies its three arguments into fields, in the order valueViewInfo, builder,
            /// environment, and checks none of them.
            /// </summary>
            [DebuggerNonUserCode]
            internal DeferredProfileFormAsErrorAfterActionsPanel(GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, WhenProfileNotFilled.View> valueViewInfo, GarteNex.Platform.Mvu.ViewInfo.Builder g, GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
            {
                this.valueViewInfo = valueViewInfo;
                this.dcy = g;
                this.environment = environment;
            }
        }

        /// <summary>
        /// Function from a view environment to a writer whose value is a nested Result: the outer
        /// Error is a ViewError, and the inner Result separates an Identified OkView from an
        /// ErrorView. Its job is to lift a reader that yields WhenProfileNotFilled.View into that
        /// wider shape without running anything else.
        /// </summary>
        [Serializable]
        internal sealed class ProfileFormReaderAsErrorView<d, e, f, a, b, c> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Reader whose writer differs from this function's own result only in the Ok type,
            /// WhenProfileNotFilled.View instead of the nested Result; Invoke closes that gap.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<WhenProfileNotFilled.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> ma;

            /// <summary>
            /// Stores the reader as given; nothing is run until Invoke is called with an
            /// environment.
            /// </summary>
            [DebuggerNonUserCode]
            internal ProfileFormReaderAsErrorView(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<WhenProfileNotFilled.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> ma)
            {
                this.ma = ma;
            }

            /// <summary>
            /// Runs the reader once per call and builds a new Writer from its value and output, so
            /// each call reflects the environment passed in that time.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
            {
                // The environment goes to the stored reader unchanged. This is the only place in
                // ProfileFormReaderAsErrorView that reads it.
                GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<WhenProfileNotFilled.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> g = this.ma.Reader.Invoke(environment);

                // Result.Map changes only the Ok case. Traced: an Ok holding view v becomes
                // Ok(Error(ErrorView.WhenProfileNotFilled v)), so on this path the inner Result is
                // never Ok; an Error holding err stays Error err. g.Output goes into the new
                // Writer unchanged, so output produced by the reader is kept.
                return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(Microsoft.FSharp.Core.ResultModule.Map<WhenProfileNotFilled.View, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>(ProfileNotFilledToErrorView.dcx, g.Value), g.Output);
            }
        }

        /// <summary>
        /// Mapping function that ProfileFormReaderAsErrorView hands to Result.Map; it turns a
        /// WhenProfileNotFilled.View into the Error case of the Identified OkView or ErrorView
        /// result.
        /// </summary>
        [Serializable]
        internal sealed class ProfileNotFilledToErrorView : FSharpFunc<WhenProfileNotFilled.View, FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>>
        {
            /// <summary>
            /// One shared instance is enough because the class holds no state, and ProfileFormReaderAsErrorView hands this
            /// same instance to Result.Map on every call.
            /// </summary>
            internal static readonly ProfileNotFilledToErrorView dcx = new ProfileNotFilledToErrorView();

            /// <summary>
            /// Takes no arguments and sets nothing, which is why the single dcx instance serves
            /// every call shown here.
            /// </summary>
            [DebuggerNonUserCode]
            internal ProfileNotFilledToErrorView()
            {
            }

            /// <summary>
            /// Has no branch: whatever view comes in, the result is Error, never Ok.
            /// </summary>
            public override FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView> Invoke(WhenProfileNotFilled.View _arg5)
            {
                WhenProfileNotFilled.View a = _arg5;
                // The view is wrapped whole, first in ErrorView.WhenProfileNotFilled and then in
                // the Error case; none of its contents are read or checked.
                return FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenProfileNotFilled(a));
            }
        }

        /// <summary>
        /// Function that ignores the environment and returns a Writer fixed at construction, whose
        /// value is either Unit on success or a ViewError. T3 plays the part that a plays in the
        /// other closures, as the value type inside AppViewEnvironmentValue.
        /// </summary>
        [Serializable]
        internal sealed class ConstantNoActionsPanelBeforeProfileForm<d, e, f, T3, b, c> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The writer every Invoke call returns; it is assigned once, in the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> a;


            /// <summary>
            /// Stores the writer as given, whether its value is Ok or Error, without inspecting it.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantNoActionsPanelBeforeProfileForm(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> a)
            {
                this.a = a;
            }

            /// <summary>
            /// _arg1 is never read, so calls with different environments all give back the same
            /// stored writer, including its output and its Ok or Error state.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>> _arg1)
            {
                return this.a;
            }
        }

        /// <summary>
        /// This has the same shape and behaviour as ConstantNoActionsPanelBeforeProfileForm. It is a separate type so that each call
        /// site has its own closure class. The two are interchangeable in what they return.
        /// </summary>
        [Serializable]
        internal sealed class ConstantActionsPanelBeforeProfileForm<d, e, f, T3, b, c> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The writer returned on every call, set once in the constructor, with the same type
            /// as the field in ConstantNoActionsPanelBeforeProfileForm.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> a;

            /// <summary>
            /// Stores the writer as given; no environment is needed to build this closure.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantActionsPanelBeforeProfileForm(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> a)
            {
                this.a = a;
            }

            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>> _arg1)
            {
                // As in ConstantNoActionsPanelBeforeProfileForm, the environment is ignored and the stored writer is returned as is. An
                // Error held in it stays an Error on every call.
                return this.a;
            }
        }

        internal sealed partial class ConstantSignedInOptionalActionsPanel<d, e, f, T3, b, c> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Returns field a without reading the environment. Its Ok value is a ValueOption of
            /// Actions.View, so a ValueNone counts as a success that carries no actions view, which
            /// is a different case from an Error holding a ViewError.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>> _arg1)
            {
                return this.a;
            }
        }
    }
}
