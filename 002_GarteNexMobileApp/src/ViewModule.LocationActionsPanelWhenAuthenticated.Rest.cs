/*
 * Builds the actions panel for an authenticated location. LocationView first checks whether the
 * location has actions. If it does, it chains a reader of the actions location into
 * ActionsViewStep, adapts that to the authenticated environment through RunWithActionsLocation,
 * and makes the result optional with OptionalView. If not, it uses a prepared Ok ValueNone writer
 * with an empty output. Either way the reader is built for the call and run once against the
 * captured environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using ActionsEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AuthenticatedEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    /// <summary>
    /// Reads the actions location, then shows the panel for it (the actions' ViewReaderClosure).
    /// </summary>
    internal sealed partial class ActionsViewStep
    {
        /// <summary>
        /// A new ViewReaderClosure is built on each call from builder and the actions-location
        /// reader and gets the environment unchanged. Its type arguments must agree with AppOutput
        /// and AppError.
        /// </summary>
        public override Writer<AppOutput, FSharpResult<Actions.View, AppError>> Invoke(ActionsEnvironment environment) =>
            new Actions.ViewModule.ViewReaderClosure<Unit, Location, Actions.View, MVOption<Never>, EntityStatusView<string>, Unit, Unit>(builder, reader).Invoke(environment);
    }

    /// <summary>
    /// The actions panel of the location, if it has one, as ValueSome; else ValueNone with nothing
    /// written.
    /// </summary>
    internal sealed partial class LocationView
    {
        /// <summary>
        /// The environment kept here is the one Invoke runs its chosen reader against, whichever
        /// branch is taken.
        /// </summary>
        internal LocationView(ViewInfo.Builder builder, AuthenticatedEnvironment environment)
        {
            this.builder = builder;
            this.environment = environment;
        }

        public override Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>> Invoke(Location location)
        {
            Reader<AuthenticatedEnvironment, Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>>> optional;
            // location.Actions.Value is read only inside this branch, where IsSome guarantees it
            // is present.
            if (location.Actions.IsSome)
            {
                // ActionsLocationSelector is a plain Reader from the actions environment to an
                // ActionsLocation. ActionsLocationReaderView lifts it into a reader that yields a
                // writer, which is the form ActionsViewStep takes.
                var actionsLocation = new Reader<ActionsEnvironment, Writer<AppOutput, FSharpResult<ActionsLocation, AppError>>>(
                    new ActionsLocationReaderView<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(new Reader<ActionsEnvironment, ActionsLocation>(ActionsLocationSelector<Unit>.Instance)));
                var actions = new Reader<ActionsEnvironment, Writer<AppOutput, FSharpResult<Actions.View, AppError>>>(new ActionsViewStep(builder, actionsLocation));
                // RunWithActionsLocation, given this location's actions, adapts the actions reader
                // so it takes AuthenticatedEnvironment. OptionalView then changes its success type
                // from Actions.View to an optional view.
                optional = new Reader<AuthenticatedEnvironment, Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>>>(
                    new OptionalView(new Reader<AuthenticatedEnvironment, Writer<AppOutput, FSharpResult<Actions.View, AppError>>>(new RunWithActionsLocation(location.Actions.Value, actions))));
            }
            else
            {
                // With no actions the result is Ok ValueNone with an empty output, so nothing is
                // added to the page. ConstantView wraps that prepared writer as a reader so both
                // branches have the same type.
                optional = new Reader<AuthenticatedEnvironment, Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>>>(
                    new ConstantView(new Writer<AppOutput, FSharpResult<FSharpValueOption<Actions.View>, AppError>>(FSharpResult<FSharpValueOption<Actions.View>, AppError>.NewOk(FSharpValueOption<Actions.View>.ValueNone), Monoid.Empty<AppOutput>())));
            }
            // Both branches meet here, so the chosen reader runs exactly once, against the
            // environment captured at construction.
            return optional.Reader.Invoke(environment);
        }
    }
}
