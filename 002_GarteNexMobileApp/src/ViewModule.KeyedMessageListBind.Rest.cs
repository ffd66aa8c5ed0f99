/*
 * Sequences message-list readers that share one environment with a Unit location.
 * ConstantUnitWriter only stores a finished writer whose success value is Unit.
 * KeyedMessageListBind hands key, ma and mb to the online-message-list LookupEntityInfo step. That
 * step's success value is the entity info for a versioned result set of message keys.
 * MessageSetBind runs ma and then mb through SequenceReaders. Both readers see the same
 * environment, and ma's Unit value is discarded, so the value comes from mb.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using AppState = GarteNex.Mobile.App.Shared.State;
using ActionView = GarteNex.Mobile.App.Actions.View;
using VersionedMessageSet = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class ConstantUnitWriter<TEntityError, TValueError, TReadError, TEnvironment, TOutput, TOutputValue>
        {
            /// <summary>
            /// a is a writer rather than a reader, so it already carries its output and Unit result
            /// and needs no environment.
            /// </summary>
            public Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> a;

            internal ConstantUnitWriter(Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> a) => this.a = a;
        }

        /// <summary>
        /// Runs ma, then looks the message list of the key up in the state that mb reads
        /// (EntityTargetModule.T.OnlineMessageList.LookupEntityInfo).
        /// </summary>
        internal sealed partial class KeyedMessageListBind<TEntityError, TValueError, TReadError, TEnvironment, TOutput, TOutputValue>
        {
            /// <summary>
            /// The type arguments put Unit in the location slot and
            /// AppViewOutputValue&lt;ActionView, TOutputValue&gt; as the output value, so
            /// LookupEntityInfo yields exactly this class's writer type. key selects which message
            /// list is looked up.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<EntityInfo<string, VersionedMessageSet>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> Invoke(ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
                new EntityTargetModule.T.OnlineMessageList.LookupEntityInfo<Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>, TOutput, AppViewOutputValue<ActionView, TOutputValue>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>(key, ma, mb).Invoke(environment);
        }

        internal sealed partial class MessageSetBind<TEntityError, TValueError, TReadError, TEnvironment, TOutput, TOutputValue>
        {
            /// <summary>
            /// The success value is the versioned set of message keys itself, without the
            /// EntityInfo wrapper that KeyedMessageListBind returns.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<ActionView, TOutputValue>>, FSharpResult<VersionedMessageSet, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TEntityError, TValueError, TReadError>>> Invoke(ViewEnvironment<AppState, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment) =>
                SequenceReaders(ma, mb, environment);
        }

        /// <summary>
        /// Runs ma for its output and its error, then mb, against the same environment.
        /// </summary>
        internal static Writer<TOutput, FSharpResult<TResult, TError>> SequenceReaders<TEnvironment, TOutput, TError, TResult>(Reader<TEnvironment, Writer<TOutput, FSharpResult<Unit, TError>>> ma, Reader<TEnvironment, Writer<TOutput, FSharpResult<TResult, TError>>> mb, TEnvironment environment)
            where TOutput : IMonoid<TOutput> =>
            Then(ma.Reader.Invoke(environment), _ => mb.Reader.Invoke(environment));
    }
}
