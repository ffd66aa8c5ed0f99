using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SignedOutLocationAsOk<d, e, f, a, c, b>
    {
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location> ma;

        internal SignedOutLocationAsOk(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location> ma) => this.ma = ma;
    }

    internal sealed partial class SignedOutReaderAsErrorResult<d, e, f, a, c, b>
    {
        /// <summary>
        /// Runs the signed-out view once and maps its Ok value to the error side of the screen
        /// result (SignedOutViewAsErrorView); a ViewError and the output pass through unchanged.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            var written = ma.Reader.Invoke(environment);
            return new(ResultModule.Map(SignedOutViewAsErrorView.dec, written.Value), written.Output);
        }
    }
}
