/*
 * These types hold the pieces for pairing a location with an identity over the view environment
 * whose location is optional. LocationOptionView only stores a reader that yields an optional
 * location. LocationIdentityView stores a location step and an identity step, gives both the same
 * environment on Invoke, and combines their results with Pair into a (Location, Identity) tuple.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using ViewEnv = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Shared.Location>, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using ViewOut = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using ViewErr = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class LocationOptionView
    {
        /// <summary>
        /// Its result is a bare optional location: unlike the steps below, it carries no writer
        /// output and no error case.
        /// </summary>
        public Reader<ViewEnv, FSharpValueOption<Location>> ma;

        internal LocationOptionView(Reader<ViewEnv, FSharpValueOption<Location>> ma) => this.ma = ma;
    }

    /// <summary>
    /// Runs the location step, then the identity step, and pairs their values.
    /// </summary>
    internal sealed partial class LocationIdentityView
    {
        internal LocationIdentityView(Reader<ViewEnv, Writer<ViewOut, FSharpResult<Location, ViewErr>>> ma, Reader<ViewEnv, Writer<ViewOut, FSharpResult<Identity, ViewErr>>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }

        /// <summary>
        /// The result of mb is not computed here because it is wrapped in a lambda; Pair gets ma's
        /// finished writer and decides whether and when to call the lambda for the identity.
        /// </summary>
        public override Writer<ViewOut, FSharpResult<ValueTuple<Location, Identity>, ViewErr>> Invoke(ViewEnv environment) =>
            Pair(ma.Reader.Invoke(environment), () => mb.Reader.Invoke(environment));
    }
}
