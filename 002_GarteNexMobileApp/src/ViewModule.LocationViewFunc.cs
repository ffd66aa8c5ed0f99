/*
 * Turns an optional location into a rendered view result for the current environment. It builds a
 * reader for the location outcome and one for the current identity, then pairs them. It hands that
 * pair to a continuation holding the view builder and runs the whole chain against the
 * environment. Results are writers, so any output they produce travels alongside the view or
 * error.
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
    internal sealed partial class LocationViewFunc : FSharpFunc<FSharpValueOption<Location>, ViewWriter>
    {
        /// <summary>
        /// The view result comes only from invoking the composed chain once at the end, with the
        /// environment as its input.
        /// </summary>
        public override ViewWriter Invoke(FSharpValueOption<Location> location)
        {
            ViewInfo<AppEnvironment, AppOutput, AppError, Location> locationInfo;
            // Both branches start with an empty output, so picking a branch changes only the
            // result, not anything written.
            if (location.IsSome)
            {
                var found = new LocationWriter(
                    FSharpResult<Location, AppError>.NewOk(location.Value),
                    Monoid.Empty<AppOutput>());
                locationInfo = new ViewInfo<AppEnvironment, AppOutput, AppError, Location>(
                    new Reader<AppEnvironment, LocationWriter>(new FoundLocationReader(found)));
            }
            else
            {
                // An absent location becomes a NotFound error with a null payload rather than a
                // thrown exception, so later stages see it as an ordinary error result.
                var missing = new LocationWriter(
                    FSharpResult<Location, AppError>.NewError(AppError.NewNotFound(null)),
                    Monoid.Empty<AppOutput>());
                locationInfo = new ViewInfo<AppEnvironment, AppOutput, AppError, Location>(
                    new Reader<AppEnvironment, LocationWriter>(new MissingLocationReader(missing)));
            }

            // The identity is read from the same environment that is later supplied to the whole
            // chain.
            var identityReader = new Reader<AppEnvironment, Identity>(CurrentIdentityFunc.Instance);
            var identityInfo = new ViewInfo<AppEnvironment, AppOutput, AppError, Identity>(
                new Reader<AppEnvironment, IdentityWriter>(new IdentityResultReader(identityReader)));

            // The combined value is a tuple with the location first and the identity second.
            var pairInfo = new ViewInfo<AppEnvironment, AppOutput, AppError, ValueTuple<Location, Identity>>(
                new Reader<AppEnvironment, PairWriter>(new LocationIdentityPair(locationInfo.ViewInfo, identityInfo.ViewInfo)));

            var viewInfo = new ViewInfo<AppEnvironment, AppOutput, AppError, View>(
                new Reader<AppEnvironment, ViewWriter>(new LocationViewContinuation(viewBuilder, pairInfo.ViewInfo)));

            // Invoking the outer reader is what runs the inner readers.
            return viewInfo.ViewInfo.Reader.Invoke(environment);
        }
    }
}
