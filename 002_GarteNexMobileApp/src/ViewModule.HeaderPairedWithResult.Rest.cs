/*
 * Pairs the header view with a sign-in result that has already been computed.
 * ReadHeaderThenPairWithSignInResult runs its header reader on the environment. It then builds
 * PairHeaderWithSignInResult from its dlx field, its stored result and that same environment, and
 * invokes it with the header it read. The final Ok value is a tuple of the header view and the
 * sign-in result.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using AuthenticatedResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Mobile.App.OkView>, GarteNex.Mobile.App.ErrorView>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class PairHeaderWithSignInResult
    {
        /// <summary>
        /// Builder for the paired step. The call in ReadHeaderThenPairWithSignInResult supplies it
        /// from that class's dlx field.
        /// </summary>
        public ViewInfo.Builder builder;
        /// <summary>
        /// Sign-in result fixed when the step is built. It is carried into the second element of
        /// the pair, not computed here.
        /// </summary>
        public AuthenticatedResult result;
        /// <summary>
        /// Environment of the header read; the pairing step runs in that same environment.
        /// </summary>
        public AppEnvironment environment;

        /// <summary>
        /// Only stores the three values; the header is supplied later through Invoke.
        /// </summary>
        internal PairHeaderWithSignInResult(ViewInfo.Builder builder, AuthenticatedResult result, AppEnvironment environment)
        {
            this.builder = builder;
            this.result = result;
            this.environment = environment;
        }
    }

    /// <summary>
    /// Runs the header reader, then the header step (PairHeaderWithSignInResult) that pairs the header with the sign-in
    /// result.
    /// </summary>
    internal sealed partial class ReadHeaderThenPairWithSignInResult
    {
        /// <summary>
        /// A new PairHeaderWithSignInResult is built on each call with this call's environment, so
        /// the pairing never uses a stale environment.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<(Header.View, AuthenticatedResult), AppError>> Invoke(AppEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), header => new PairHeaderWithSignInResult(dlx, result, environment).Invoke(header));
    }
}
