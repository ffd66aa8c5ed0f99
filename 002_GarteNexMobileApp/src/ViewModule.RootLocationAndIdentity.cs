/*
 * Turns readers over the view environment into view functions, each an F# function object that
 * takes the environment and returns a Writer pairing a Result with view output. LocationOptionView
 * and IdentityView run their reader on the environment and return its value as Ok with empty
 * output. The two constant location views ignore the environment and replay a stored Writer.
 * RootIdentitySelector reads the identity straight from the environment, and LocationIdentityView
 * holds a location computation and an identity computation whose types line up to produce a
 * (Location, Identity) pair.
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
        : FSharpFunc<ViewEnv, Writer<ViewOut, FSharpResult<FSharpValueOption<Location>, ViewErr>>>
    {
        /// <summary>
        /// Never yields an Error: even ValueNone is returned as Ok, and nothing is written because
        /// the log is the monoid's empty ViewOut.
        /// </summary>
        public override Writer<ViewOut, FSharpResult<FSharpValueOption<Location>, ViewErr>> Invoke(ViewEnv environment)
        {
            FSharpValueOption<Location> location = ma.Reader.Invoke(environment);
            return new Writer<ViewOut, FSharpResult<FSharpValueOption<Location>, ViewErr>>(
                FSharpResult<FSharpValueOption<Location>, ViewErr>.NewOk(location),
                Monoid.Empty<ViewOut>()
            );
        }
    }

    /// <summary>
    /// Ignores the environment and returns the Writer captured at construction, so every call gives
    /// the same Result and the same output.
    /// </summary>
    [Serializable]
    internal sealed class ConstantLocationView1
        : FSharpFunc<ViewEnv, Writer<ViewOut, FSharpResult<Location, ViewErr>>>
    {
        public Writer<ViewOut, FSharpResult<Location, ViewErr>> result;

        internal ConstantLocationView1(Writer<ViewOut, FSharpResult<Location, ViewErr>> result)
        {
            this.result = result;
        }

        public override Writer<ViewOut, FSharpResult<Location, ViewErr>> Invoke(ViewEnv environment)
        {
            return result;
        }
    }

    /// <summary>
    /// Same contract as ConstantLocationView1: the environment is unused and the stored Writer is
    /// returned as is.
    /// </summary>
    [Serializable]
    internal sealed class ConstantLocationView2
        : FSharpFunc<ViewEnv, Writer<ViewOut, FSharpResult<Location, ViewErr>>>
    {
        public Writer<ViewOut, FSharpResult<Location, ViewErr>> result;

        internal ConstantLocationView2(Writer<ViewOut, FSharpResult<Location, ViewErr>> result)
        {
            this.result = result;
        }

        public override Writer<ViewOut, FSharpResult<Location, ViewErr>> Invoke(ViewEnv environment)
        {
            return result;
        }
    }

    [Serializable]
    internal sealed class RootIdentitySelector : FSharpFunc<ViewEnv, Identity>
    {
        /// <summary>
        /// One shared instance is enough because the selector keeps no state and only reads from
        /// its argument.
        /// </summary>
        internal static readonly RootIdentitySelector Instance = new RootIdentitySelector();

        internal RootIdentitySelector()
        {
        }

        public override Identity Invoke(ViewEnv viewEnvironment)
        {
            return viewEnvironment.Identity;
        }
    }

    [Serializable]
    internal sealed class IdentityView
        : FSharpFunc<ViewEnv, Writer<ViewOut, FSharpResult<Identity, ViewErr>>>
    {
        /// <summary>
        /// Reader whose value IdentityView wraps as a successful result.
        /// </summary>
        public Reader<ViewEnv, Identity> ma;

        internal IdentityView(Reader<ViewEnv, Identity> ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// The result is always Ok with empty output, so this view cannot fail on its own.
        /// </summary>
        public override Writer<ViewOut, FSharpResult<Identity, ViewErr>> Invoke(ViewEnv environment)
        {
            Identity identity = ma.Reader.Invoke(environment);
            return new Writer<ViewOut, FSharpResult<Identity, ViewErr>>(
                FSharpResult<Identity, ViewErr>.NewOk(identity),
                Monoid.Empty<ViewOut>()
            );
        }
    }

    [Serializable]
    internal sealed partial class LocationIdentityView
        : FSharpFunc<ViewEnv, Writer<ViewOut, FSharpResult<ValueTuple<Location, Identity>, ViewErr>>>
    {
        /// <summary>
        /// The location computation, whose Result and output come from the reader rather than being
        /// fixed here; mb below supplies the identity half of the pair.
        /// </summary>
        public Reader<ViewEnv, Writer<ViewOut, FSharpResult<Location, ViewErr>>> ma;

        public Reader<ViewEnv, Writer<ViewOut, FSharpResult<Identity, ViewErr>>> mb;
    }
}
