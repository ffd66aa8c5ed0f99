/*
 * A deferred step: when called with Unit, it runs the sign-in screen against an environment
 * captured earlier in the partial class.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using ViewError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Runs the sign-in screen against the captured environment, as the Error case of the inner
        /// result.
        /// </summary>
        internal sealed partial class ValueViewInfoFunc
        {
            /// <summary>
            /// The unit argument is ignored; each call builds a new WhenNotAuthenticatedFunc from
            /// valueViewInfo.ViewInfo and runs it on the stored environment, so repeated calls
            /// repeat the work.
            /// </summary>
            public override Writer<ViewOutput, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError>> Invoke(Unit unit) =>
                new WhenNotAuthenticatedFunc(valueViewInfo.ViewInfo).Invoke(environment);
        }
    }
}
