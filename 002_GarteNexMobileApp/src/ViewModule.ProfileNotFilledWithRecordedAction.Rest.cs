using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class OptionalActionReaderThenProfileForm<d, e, f, a, c, b>
    {
        /// <summary>
        /// Runs the reader of the optional action, then writes the action and shows the profile
        /// form (RecordActionThenProfileForm).
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(reader.Reader.Invoke(environment), action => new RecordActionThenProfileForm<d, e, f, a, c, b>(valueViewInfo, builder, environment).Invoke(action));
    }
}
