using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class IdentityViewReader<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutputEntry>
    {
        /// <summary>
        /// The screen for the identity the reader yields (RootViewScreenForSessionOrUser).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutputEntry, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironmentValue>> environment) =>
            new RootViewScreenForSessionOrUser<TErrorA, TErrorB, TErrorC, TEnvironmentValue, TOutputValue, TOutputEntry>(builder, reader).Invoke(environment);
    }
}
