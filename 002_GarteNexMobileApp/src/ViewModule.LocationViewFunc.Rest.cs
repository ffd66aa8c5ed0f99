/*
 * Builds the root view at an optional location in an Identity environment. FoundLocationReader and
 * MissingLocationReader return their stored location writer without looking at the environment.
 * CurrentIdentityFunc reads the environment's identity, and IdentityResultReader wraps it as Ok
 * with nothing written. LocationIdentityPair runs a location step and an identity step against one
 * environment and pairs their values. LocationViewContinuation runs such a pair reader, renders
 * infoForViewContent at the pair's location, and maps the content into a view for the pair's
 * identity. LocationViewFunc only holds the builder and environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Shared.Location>, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
namespace GarteNex.Mobile.App;

using ViewWriter = Writer<AppOutput, FSharpResult<View, AppError>>;
using LocationWriter = Writer<AppOutput, FSharpResult<Location, AppError>>;
using IdentityWriter = Writer<AppOutput, FSharpResult<Identity, AppError>>;
using PairWriter = Writer<AppOutput, FSharpResult<ValueTuple<Location, Identity>, AppError>>;

public static partial class ViewModule
{
    internal sealed partial class LocationViewFunc
    {
        public ViewInfo.Builder viewBuilder;
        public AppEnvironment environment;

        internal LocationViewFunc(ViewInfo.Builder viewBuilder, AppEnvironment environment)
        {
            this.viewBuilder = viewBuilder;
            this.environment = environment;
        }
    }

    internal sealed class FoundLocationReader : FSharpFunc<AppEnvironment, LocationWriter>
    {
        public LocationWriter found;

        internal FoundLocationReader(LocationWriter found) => this.found = found;

        /// <summary>
        /// The environment is ignored, so the same prepared writer comes back on every call.
        /// </summary>
        public override LocationWriter Invoke(AppEnvironment environment) => found;
    }

    internal sealed class MissingLocationReader : FSharpFunc<AppEnvironment, LocationWriter>
    {
        public LocationWriter missing;

        internal MissingLocationReader(LocationWriter missing) => this.missing = missing;

        public override LocationWriter Invoke(AppEnvironment environment) => missing;
    }

    internal sealed class CurrentIdentityFunc : FSharpFunc<AppEnvironment, Identity>
    {
        /// <summary>
        /// The class has no state, so one shared instance serves every use.
        /// </summary>
        internal static readonly CurrentIdentityFunc Instance = new CurrentIdentityFunc();

        public override Identity Invoke(AppEnvironment environment) => environment.Identity;
    }

    internal sealed class IdentityResultReader : FSharpFunc<AppEnvironment, IdentityWriter>
    {
        public Reader<AppEnvironment, Identity> reader;

        internal IdentityResultReader(Reader<AppEnvironment, Identity> reader) => this.reader = reader;

        /// <summary>
        /// Reading the identity can't fail here, so the result is always Ok with an empty output.
        /// This lets a plain identity read sit in a chain of writers.
        /// </summary>
        public override IdentityWriter Invoke(AppEnvironment environment) =>
            new(FSharpResult<Identity, AppError>.NewOk(reader.Reader.Invoke(environment)), Monoid.Empty<AppOutput>());
    }

    /// <summary>
    /// Runs the location step, then the identity step, and pairs their values.
    /// </summary>
    internal sealed class LocationIdentityPair : FSharpFunc<AppEnvironment, PairWriter>
    {
        public Reader<AppEnvironment, LocationWriter> ma;
        public Reader<AppEnvironment, IdentityWriter> mb;

        internal LocationIdentityPair(Reader<AppEnvironment, LocationWriter> ma, Reader<AppEnvironment, IdentityWriter> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }

        /// <summary>
        /// Both steps get the same environment, and ma runs first. The final writer contributes an
        /// empty output. For a location L and an identity I, the value is Ok((L, I)).
        /// </summary>
        public override PairWriter Invoke(AppEnvironment environment) =>
            Then(ma.Reader.Invoke(environment), location => Then(mb.Reader.Invoke(environment), identity =>
                new PairWriter(FSharpResult<ValueTuple<Location, Identity>, AppError>.NewOk((location, identity)), Monoid.Empty<AppOutput>())));
    }

    /// <summary>
    /// The screen's content at the location (infoForViewContent, run by ContentAtRequestedLocation and ContentWithoutPendingActions), tagged with the identity.
    /// </summary>
    internal sealed class LocationViewContinuation : FSharpFunc<AppEnvironment, ViewWriter>
    {
        public ViewInfo.Builder viewBuilder;
        public Reader<AppEnvironment, PairWriter> reader;

        internal LocationViewContinuation(ViewInfo.Builder viewBuilder, Reader<AppEnvironment, PairWriter> reader)
        {
            this.viewBuilder = viewBuilder;
            this.reader = reader;
        }

        public override ViewWriter Invoke(AppEnvironment environment) =>
            Then(reader.Reader.Invoke(environment), pair =>
            {
                // The content ViewInfo is fetched on each call, with its error type arguments
                // fixed to EntityStatusView<string>, Unit and Unit to match AppError.
                var content = infoForViewContent<Unit, Location, MVOption<Never>, EntityStatusView<string>, Unit, Unit>().ViewInfo;
                // ContentAtRequestedLocation runs the content at pair.Item1, the location. The
                // inner reader's output has Actions.View in its first value slot, while
                // written.Output is used as AppOutput with MVOption<Never> there.
                // ContentWithoutPendingActions is where that slot changes type.
                var written = new ContentWithoutPendingActions(new Reader<AppEnvironment, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<ViewContent, AppError>>>(new ContentAtRequestedLocation(pair.Item1, content))).Invoke(environment);
                // ResultModule.Map applies ViewOfContentForIdentity, built from the identity in
                // pair.Item2, only to an Ok value. An error and the written output pass through
                // unchanged.
                return new ViewWriter(ResultModule.Map(new ViewOfContentForIdentity(pair.Item2), written.Value), written.Output);
            });
    }
}
