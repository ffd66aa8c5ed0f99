/*
 * Chains two steps over one environment for the profile screen. The binder's reader runs first and
 * its value is ignored. Then a ProfileViewRunner built from valueViewInfo, builder and that same
 * environment produces the screen result. Because the chain goes through Then, an error from the
 * first step stops the second step, and the output written so far is kept.
 */
namespace GarteNex.Mobile.App;

using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using ViewEnv = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

public static partial class ViewModule
{
    /// <summary>
    /// Runs the unit step, then the profile sub-screen (ProfileViewRunner) against the same
    /// environment.
    /// </summary>
    internal sealed partial class ProfileViewBinder
    {
        /// <summary>
        /// ProfileViewRunner is invoked with null, which is how F# unit is represented in .NET. Its
        /// output is appended after the reader's output.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, AppError>> Invoke(ViewEnv environment) =>
            Then(reader.Reader.Invoke(environment), _ => new ProfileViewRunner(valueViewInfo, builder, environment).Invoke(null));
    }
}
