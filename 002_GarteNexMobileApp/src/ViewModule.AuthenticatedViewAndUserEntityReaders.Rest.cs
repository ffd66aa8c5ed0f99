using Microsoft.FSharp.Core;
using System;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class AuthenticatedViewReader<TErrorA, TErrorB, TErrorC, TEnvValue, TOutput, TOutputValue>
        {
            /// <summary>
            /// Reads the location, then shows the sign-in screen with the actions panel a signed-out
            /// user may have open there (ValueViewInfoAtLocation).
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment) =>
                Then(reader.Reader.Invoke(environment), location => new ValueViewInfoAtLocation<TErrorA, TErrorB, TErrorC, TEnvValue, TOutput, TOutputValue>(valueViewInfo, builder, environment).Invoke(location));
        }

        internal sealed partial class UserEntityReader<TErrorA, TErrorB, TErrorC, TEnvValue, TOutput, TOutputValue>
        {
            /// <summary>
            /// The user's entity info, looked up as the entity target's own step does (LookupEntityInfo).
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>> environment) =>
                new EntityTargetModule.P.MobileUser.LookupEntityInfo<Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvValue>, TOutput, AppViewOutputValue<Actions.View, TOutputValue>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>(key, unitReader, stateReader).Invoke(environment);
        }
    }
}
