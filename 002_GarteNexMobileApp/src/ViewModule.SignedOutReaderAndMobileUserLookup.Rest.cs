using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using MobileUserInfo = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Reads the location, then builds the not-signed-in screen for it (SignedOutScreenAtLocationForLocationReader).
    /// </summary>
    internal sealed partial class LocationReaderThenSignedOutScreen<d, e, f, a, c, b>
    {
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<Shared.State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), location => new SignedOutScreenAtLocationForLocationReader<d, e, f, a, c, b>(valueViewInfo, builder, environment).Invoke(location));
    }

    /// <summary>
    /// Writes the user's entity target (ma), reads the state (mb) and looks the user up in it.
    /// </summary>
    internal sealed partial class MobileUserFromStateLookup<d, e, f, a, c, b>
    {
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<MobileUserInfo, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<Shared.State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            LookupInState(ma.Reader.Invoke(environment), () => mb.Reader.Invoke(environment), state => EntityTargetModule.P.MobileUser.TStoredEntityTarget.EntityInfo__(key, state));
    }

    /// <summary>
    /// Writes an entity's target, then reads the state and looks the entity up in it.
    /// </summary>
    internal static Writer<TOutput, FSharpResult<TInfo, TError>> LookupInState<TOutput, TError, TInfo>(Writer<TOutput, FSharpResult<Unit, TError>> target, Func<Writer<TOutput, FSharpResult<Shared.State, TError>>> readState, Func<Shared.State, TInfo> lookup)
        where TOutput : IMonoid<TOutput> =>
        Then(target, _ => Then(readState(), state => new Writer<TOutput, FSharpResult<TInfo, TError>>(FSharpResult<TInfo, TError>.NewOk(lookup(state)), Monoid.Empty<TOutput>())));
}
