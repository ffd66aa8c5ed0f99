/*
 * Turns a view builder whose success value is a WhenNotAuthenticated.View into one whose success
 * value is a nested result: either an Identified<AuthenticatedIdentity, OkView> or an ErrorView.
 * The builders are F# function objects over Reader and Writer. IdentifiedViewMapper is the
 * function for one environment: it builds the inner writer, keeps its output and converts only the
 * success value. DeferredIdentifiedView holds a view info, a builder and an environment; only when
 * applied to unit does it wrap the view info's reader in IdentifiedViewMapper and run it against
 * that environment. UnitViewReader and OptionalActionView hold the same kind of view info and
 * builder, together with a unit-result reader or an environment, and are applied to an environment
 * or to an optional Actions.View.
 */
using GarteNex.Mobile.App;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.WhenNotAuthenticated;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class IdentifiedViewMapper<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutput> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// The type parameters TErrorA through TOutput pass through unchanged, and only the
            /// success type widens from WhenNotAuthenticated.View to the nested
            /// Identified-or-ErrorView result. The mapper can therefore stand wherever a reader of
            /// the wider type is expected.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
            {
                // This writer belongs to the given environment. Its Value is either a
                // WhenNotAuthenticated.View or a ViewError, and its Output holds whatever was
                // emitted while the inner view was built.
                Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> writer = ma.Reader.Invoke(environment);
                // Map changes only the Ok branch: an inner ViewError passes through unchanged, and
                // only a successful View goes through WhenNotAuthenticatedToError. The inner writer's Output is carried
                // over as it is, so outputs emitted while building the view survive the mapping.
                return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(ResultModule.Map<WhenNotAuthenticated.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>(WhenNotAuthenticatedToError, writer.Value), writer.Output);
            }
        }

        /// <summary>
        /// A closure that delays the identified-view mapping until it is applied to unit. Each
        /// Invoke creates a new IdentifiedViewMapper, Reader and ViewInfo and runs them against the
        /// stored environment, so nothing is cached between calls.
        /// </summary>
        [Serializable]
        internal sealed class DeferredIdentifiedView<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutput> : FSharpFunc<Unit, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// The source view info. Its ViewInfo property supplies the reader whose success value
            /// is a WhenNotAuthenticated.View and whose failure is a ViewError.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, WhenNotAuthenticated.View> valueViewInfo;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;

            /// <summary>
            /// This is the environment set at construction. It is the only one Invoke runs against,
            /// because the unit argument carries no data.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment;

            /// <summary>
            /// Stores the three values exactly as given, with no checks. They are read only later,
            /// when Invoke is called.
            /// </summary>
            [DebuggerNonUserCode]
            internal DeferredIdentifiedView(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.environment = environment;
            }

            /// <summary>
            /// The unit argument is not read, so the returned writer depends only on the fields set
            /// by the constructor.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(Unit u)
            {
                // The reader is read from the ViewInfo property as a Reader value and becomes the
                // inner reader handed to IdentifiedViewMapper on the next line.
                Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader = valueViewInfo.ViewInfo;
                // Builds the chain mapper, then Reader, then a ViewInfo whose success type is the
                // nested Identified-or-ErrorView result. It reads back that ViewInfo's Reader and
                // invokes it with the stored environment. The whole chain is built and consumed
                // within this one call.
                return new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(new Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(new IdentifiedViewMapper<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutput>(reader))).ViewInfo.Reader.Invoke(environment);
            }
        }

        [Serializable]
        internal sealed partial class UnitViewReader<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutput> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// The same kind of source view info as in DeferredIdentifiedView, with
            /// WhenNotAuthenticated.View as its success type.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, WhenNotAuthenticated.View> valueViewInfo;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;

            /// <summary>
            /// This reader shares the environment and output types of the view info above, but its
            /// success value is Unit. It can therefore report only success or a ViewError, never a
            /// view payload.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader;

            /// <summary>
            /// Keeps the view info, the builder and the unit-result reader as given. Unlike
            /// DeferredIdentifiedView it stores a reader instead of an environment, because this
            /// function receives its environment as its argument.
            /// </summary>
            [DebuggerNonUserCode]
            internal UnitViewReader(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>> reader)
            {
                // Assigned without a null check, so a null view info is stored as it is.
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                // The unit-result reader is stored by reference, so the reader object is not
                // duplicated.
                this.reader = reader;
            }
        }

        [Serializable]
        internal sealed partial class OptionalActionView<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutput> : FSharpFunc<FSharpValueOption<Actions.View>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
        {
            /// <summary>
            /// The source view info whose success value is a WhenNotAuthenticated.View, of the same
            /// type as in the other two closures.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, WhenNotAuthenticated.View> valueViewInfo;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;

            /// <summary>
            /// The environment is fixed at construction because this function's argument is an
            /// optional Actions.View rather than an environment.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment;

            /// <summary>
            /// Stores the view info, the builder and the environment exactly as given, with no
            /// checks, for use when the closure is applied to a ValueSome or ValueNone action.
            /// </summary>
            [DebuggerNonUserCode]
            internal OptionalActionView(ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, WhenNotAuthenticated.View> valueViewInfo, ViewInfo.Builder builder, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment)
            {
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                // The environment is held by this instance for its lifetime, so every application
                // of the function sees the environment captured here.
                this.environment = environment;
            }
        }
    }
}
