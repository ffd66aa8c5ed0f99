using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class ValuePattern<T1, T2, T3, T4, T5, T6>
    {
        /// <summary>
        /// Runs the reader of the optional action, then writes the action and shows the signed-out
        /// view (RecordPickedActionThenSignedOut).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, T5, AppViewOutputValue<Actions.View, T6>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, T1, T2, T3>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T4>> environment) =>
            Then(reader.Reader.Invoke(environment), action => new RecordPickedActionThenSignedOut<T1, T2, T3, T4, T5, T6>(valueViewInfo, builder, environment).Invoke(action));
    }
}
