/*
 * AuthenticatedViewFunc turns a rendered body, and the output written while rendering it, into the
 * signed-in screen. It does this by running BodyWithTabBarAndActions with the identity, builder
 * and environment it holds.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class AuthenticatedViewFunc<TStatusError, TDomainError, TAppError, TEnvironmentValue, TOutputValue, TIdentity>
    {
        /// <summary>
        /// The type arguments are reordered. TIdentity sits in ViewOutput's entity-message slot,
        /// which is the b of BodyWithTabBarAndActions&lt;d, e, f, a, b, c&gt;, and TOutputValue is
        /// its c. A new step is built on each call.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<Actions.View, TOutputValue>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TStatusError, TDomainError, TAppError>>> Invoke(ValueTuple<Body.View, ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<Actions.View, TOutputValue>>> bodyWithOutput) =>
            new BodyWithTabBarAndActions<TStatusError, TDomainError, TAppError, TEnvironmentValue, TIdentity, TOutputValue>(identity, builder, environment).Invoke(bodyWithOutput);
    }
}
