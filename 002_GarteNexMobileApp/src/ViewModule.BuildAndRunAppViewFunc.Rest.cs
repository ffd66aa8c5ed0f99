/*
 * ConstantWriterFunc keeps a writer whose Ok value is Unit. RunAppViewFunc runs its reader and
 * drops the value. It then invokes BuildAppViewFunc, built per call from its value view info,
 * builder and environment, with null as the argument, so only the reader's output and any error it
 * ends with affect the result.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ConstantWriterFunc<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TAction, TViewValue>
    {
        /// <summary>
        /// The Ok value is Unit, so the writer carries only output and either success or one of the
        /// five error cases. TAction fills the entity-message slot and TViewValue the output value.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> a;

        internal ConstantWriterFunc(Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> a) => this.a = a;
    }

    internal sealed partial class RunAppViewFunc<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TAction, TViewValue>
    {
        /// <summary>
        /// Runs the reader, then the sign-in screen mapped to the main screen's result (BuildAppViewFunc).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TAction, AppViewOutputValue<Actions.View, TViewValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            Then(reader.Reader.Invoke(environment), _ => new BuildAppViewFunc<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TAction, TViewValue>(valueViewInfo, builder, environment).Invoke(null));
    }
}
