using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class RecordedActionStepThenProfileFormAsError<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>
    {
        /// <summary>
        /// Runs the unit step, then the profile form mapped to the error side (DeferredProfileFormAsErrorAfterRecordedAction).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            Then(reader.Reader.Invoke(environment), _ => new DeferredProfileFormAsErrorAfterRecordedAction<TError1, TError2, TError3, TEnvironmentValue, TOutputValue, TOutput>(valueViewInfo, builder, environment).Invoke(null));
    }
}
