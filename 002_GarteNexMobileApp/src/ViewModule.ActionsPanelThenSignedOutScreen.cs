/*
 * Builds and adapts view functions that each read a ViewEnvironment and return a Writer pairing a
 * ViewOutput with a result. A WhenNotAuthenticated.View that would come back as success is turned
 * into ErrorView.WhenNotAuthenticated and placed inside the Ok of an outer result, while ViewError
 * failures and the accumulated output pass through unchanged. SignedOutScreenErrorView does that
 * per-value conversion, SignedOutScreenAsErrorResult lifts it over a whole reader, and
 * DeferredSignedOutScreen captures a ViewInfo and an environment so the adapted reader runs only
 * when it is invoked with unit. ActionsPanelThenSignedOutScreen holds a unit-result reader
 * alongside the not-authenticated ViewInfo.
 */
using System;
using System.Diagnostics;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class ConstantUnitForActionsPanelThenSignedOutScreen<d, e, f, T3, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>,
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Ignores the environment argument and returns the instance's a field, so every call
            /// yields that one Writer whatever environment is passed.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>
                Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> environment)
            {
                return this.a;
            }
        }

        /// <summary>
        /// Stateless FSharpFunc shared through del and used as the mapping function inside
        /// SignedOutScreenAsErrorResult.
        /// </summary>
        [Serializable]
        internal sealed class SignedOutScreenErrorView : FSharpFunc<WhenNotAuthenticated.View,
            FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>
        {
            [DebuggerNonUserCode]
            internal SignedOutScreenErrorView()
            {
            }

            /// <summary>
            /// Always produces the Error case, never Ok; for a view v the result is
            /// Error(ErrorView.WhenNotAuthenticated(v)), so a signed-out screen is reported as an
            /// ErrorView rather than as an identified OkView.
            /// </summary>
            public override FSharpResult<Identified<AuthenticatedIdentity,
                OkView>, ErrorView>
                Invoke(WhenNotAuthenticated.View view)
            {
                WhenNotAuthenticated.View notAuthenticatedView = view;
                return FSharpResult<Identified<AuthenticatedIdentity,
                    OkView>, ErrorView>.NewError(ErrorView.NewWhenNotAuthenticated(notAuthenticatedView));
            }

            /// <summary>
            /// The class holds no fields, so this one instance serves every mapping and no function
            /// object is allocated per call.
            /// </summary>
            internal static readonly ViewModule.SignedOutScreenErrorView del = new ViewModule.SignedOutScreenErrorView();
        }

        /// <summary>
        /// Wraps a reader whose success value is a WhenNotAuthenticated.View and retypes its
        /// success into the nested Identified-or-ErrorView result, leaving the Writer output and
        /// the ViewError type untouched.
        /// </summary>
        [Serializable]
        internal sealed class SignedOutScreenAsErrorResult<TViewError1, TViewError2, TViewError3, T3, TOutputAction,
            TOutputState> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset,
            AppViewEnvironmentValue<T3>>,
                Writer<ViewOutput<EntityTarget,
                    TOutputState, AppViewOutputValue<Actions.View, TOutputAction>
                >, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>>>
        {
            /// <summary>
            /// Source reader, set once in the constructor; Invoke runs it with the environment it
            /// is given.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset,
                AppViewEnvironmentValue<T3>>,
                Writer<ViewOutput<EntityTarget,
                    TOutputState, AppViewOutputValue<Actions.View,
                        TOutputAction>>, FSharpResult<WhenNotAuthenticated.View,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>
                >> ma;

            [DebuggerNonUserCode]
            internal SignedOutScreenAsErrorResult(Reader<ViewEnvironment<State, Location,
                    Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>,
                    Writer<ViewOutput<EntityTarget, TOutputState,
                        AppViewOutputValue<Actions.View, TOutputAction
                        >>, FSharpResult<WhenNotAuthenticated.View,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>
                    >>> ma)
            {
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget,
                TOutputState,
                    AppViewOutputValue<Actions.View, TOutputAction>
                >, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>>
                Invoke(ViewEnvironment<State,
                    Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>
                    environment)
            {
                // Runs the wrapped reader exactly once; both the Value and the Output used below
                // come from this single run, so they always describe the same evaluation.
                Writer<ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View,
                    TOutputAction>>, FSharpResult<WhenNotAuthenticated.View,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>>
                    writer = this.ma.Reader.Invoke(environment);
                // ResultModule.Map applies del only to an Ok value, so Ok(v) becomes
                // Ok(Error(ErrorView.WhenNotAuthenticated(v))) while Error(e) stays Error(e) with
                // its ViewError unchanged. writer.Output is passed on as is, so this step adds
                // nothing to and removes nothing from the view output.
                return new Writer<ViewOutput<EntityTarget, TOutputState,
                    AppViewOutputValue<Actions.View, TOutputAction>>,
                    FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>,
                        ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>>(
                    ResultModule.Map<WhenNotAuthenticated.View,
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>(
                    (FSharpFunc<WhenNotAuthenticated.View, FSharpResult<Identified<AuthenticatedIdentity,
                    OkView>, ErrorView>>)ViewModule.SignedOutScreenErrorView.del,
                    writer.Value),
                    writer.Output);
            }
        }

        /// <summary>
        /// Unit thunk: construction only captures the ViewInfo, builder and environment, and no
        /// reader runs until Invoke is called.
        /// </summary>
        [Serializable]
        internal sealed class DeferredSignedOutScreen<TViewError1, TViewError2, TViewError3, T3, TOutputAction,
            TOutputState> : FSharpFunc<Unit,
            Writer<ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputAction>
                >, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>>>
        {
            /// <summary>
            /// Supplies the reader whose success value is the WhenNotAuthenticated.View that Invoke
            /// converts into an ErrorView.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset,
                AppViewEnvironmentValue<T3>>, ViewOutput<EntityTarget,
                TOutputState, AppViewOutputValue<Actions.View, TOutputAction>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>,
                WhenNotAuthenticated.View>
                valueViewInfo;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder dem;

            /// <summary>
            /// Environment captured at construction; Invoke never takes another one, so each call
            /// evaluates against this same environment.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<State, Location, Identity, DateTimeOffset,
                AppViewEnvironmentValue<T3>> environment;

            [DebuggerNonUserCode]
            internal DeferredSignedOutScreen(ViewInfo<ViewEnvironment<State, Location,
                Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>,
                ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputAction>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>,
                WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder,
                ViewEnvironment<State, Location, Identity, DateTimeOffset,
                    AppViewEnvironmentValue<T3>> environment)
            {
                this.valueViewInfo = valueViewInfo;
                this.dem = builder;
                this.environment = environment;
            }

            public override Writer<ViewOutput<EntityTarget,
                TOutputState, AppViewOutputValue<Actions.View,
                    TOutputAction>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>>
                Invoke(Unit unit)
            {
                // Takes the raw reader out of the ViewInfo so it can be wrapped by the adapter
                // below.
                Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>,
                    Writer<ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputAction>>,
                        FSharpResult<WhenNotAuthenticated.View,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>>>
                    notAuthenticatedReader = this.valueViewInfo.ViewInfo;

                // Wraps the reader in SignedOutScreenAsErrorResult, then in a Reader and a
                // ViewInfo, so only the success type changes, from WhenNotAuthenticated.View to
                // the nested Identified-or-ErrorView result; error type and output type stay the
                // same.
                ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>,
                    ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputAction>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>,
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>
                    mappedViewInfo = new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>,
                        ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputAction>>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>,
                        FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
                        new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>,
                            Writer<ViewOutput<EntityTarget, TOutputState, AppViewOutputValue<Actions.View, TOutputAction>>,
                                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>>>(
                            new SignedOutScreenAsErrorResult<TViewError1, TViewError2, TViewError3, T3, TOutputAction, TOutputState>(notAuthenticatedReader)));

                // Runs the adapted reader with the captured environment right away; nothing is
                // cached, so each Invoke call repeats the full evaluation and its output.
                return mappedViewInfo.ViewInfo.Reader.Invoke(this.environment);
            }
        }

        [Serializable]
        internal sealed partial class ActionsPanelThenSignedOutScreen<TViewError1, TViewError2, TViewError3, T3, TOutputAction,
            TOutputState> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset,
            AppViewEnvironmentValue<T3>>,
                Writer<ViewOutput<EntityTarget,
                    TOutputState, AppViewOutputValue<
                        Actions.View, TOutputAction>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>,
                        ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>>>
        {
            /// <summary>
            /// Same ViewInfo shape as in DeferredSignedOutScreen: its reader yields a
            /// WhenNotAuthenticated.View on success or a ViewError on failure.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset,
                    AppViewEnvironmentValue<T3>>,
                ViewOutput<EntityTarget,
                    TOutputState, AppViewOutputValue<Actions.View, TOutputAction>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>,
                WhenNotAuthenticated.View>
                valueViewInfo;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder den;

            /// <summary>
            /// Reader sharing the environment, output and ViewError types of valueViewInfo's
            /// reader, but whose success carries only Unit, so it contributes output and possible
            /// errors rather than a value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset,
                AppViewEnvironmentValue<T3>>,
                Writer<ViewOutput<EntityTarget, TOutputState,
                    AppViewOutputValue<Actions.View, TOutputAction>>, FSharpResult<Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>>>
                reader;

            /// <summary>
            /// Stores the three arguments as given, with no checks and no evaluation of either
            /// reader.
            /// </summary>
            [DebuggerNonUserCode]
            internal ActionsPanelThenSignedOutScreen(ViewInfo<ViewEnvironment<State, Location, Identity,
                    DateTimeOffset, AppViewEnvironmentValue<T3>>, ViewOutput<EntityTarget, TOutputState,
                    AppViewOutputValue<Actions.View, TOutputAction>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>,
                    WhenNotAuthenticated.View> valueViewInfo,
                    ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset,
                    AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, TOutputState,
                    AppViewOutputValue<Actions.View, TOutputAction>>, FSharpResult<Unit,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TViewError1, TViewError2, TViewError3>>
                    >> reader)
            {
                this.valueViewInfo = valueViewInfo;
                this.den = builder;
                this.reader = reader;
            }
        }
    }
}
