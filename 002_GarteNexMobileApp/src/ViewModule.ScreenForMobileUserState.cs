/*
 * Picks the mobile app's screen from a user's versioned profile state: when the mandatory fields
 * are filled it builds the app body view, and otherwise it builds the WhenProfileNotFilled view
 * fed with the current location. Each branch yields a ViewInfo whose Reader turns an environment
 * carrying an AuthenticatedIdentity into a Writer of output plus a result or error. The chosen
 * view is then wrapped into one that reads an Identity environment, and it runs at once against
 * environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    using AppEnvironment = ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
    using IdentityEnvironment = ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
    using AppOutput = ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>;
    using AppError = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>;
    using AppResult = FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>;
    using ProfileState = Versioned<Int64Version, P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;

    public static partial class ViewModule
    {
        internal sealed partial class AppBodyOrProfileFormForUserState : FSharpFunc<ProfileState, Writer<AppOutput, FSharpResult<AppResult, AppError>>>
        {
            /// <summary>
            /// The result is already computed when returned, because the readers are invoked here
            /// rather than handed back for later use.
            /// </summary>
            public override Writer<AppOutput, FSharpResult<AppResult, AppError>> Invoke(ProfileState profile)
            {
                // Item strips the Int64Version wrapper, and the version itself plays no part in
                // choosing the screen.
                var state = profile.Item;
                ViewInfo<AppEnvironment, AppOutput, AppError, AppResult> profileView;
                // This check alone decides the branch, and both branches give profileView the same
                // type so the wrapping below is shared.
                if (GarteNex.P.MobileUser.State.areMandatoryFieldsFilled<GarteNex.Shared.GeorgianAddress>(state))
                {
                    var builder = ViewInfoBuilder.viewInfo;
                    var bodyInfo = Body.ViewModule.info<DateTimeOffset, Unit, Location, MVOption<Never>, AppError>();
                    // ViewWithOutput adapts the body view so that its result is a pair of
                    // Body.View and the output it wrote.
                    var bodyWithShell = new ViewInfo<AppEnvironment, AppOutput, AppError, ValueTuple<Body.View, AppOutput>>(
                        new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<ValueTuple<Body.View, AppOutput>, AppError>>>(
                            new ViewWithOutput<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(bodyInfo.ViewInfo)));
                    // IdentifiedViewReader combines that pair with authenticatedIdentity through
                    // builder to produce the AppResult shape the caller expects.
                    var identifiedBody = new ViewInfo<AppEnvironment, AppOutput, AppError, AppResult>(
                        new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<AppResult, AppError>>>(
                            new IdentifiedViewReader<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(authenticatedIdentity, builder, bodyWithShell.ViewInfo)));
                    // The outermost layer of the filled branch also takes the unwrapped state,
                    // alongside the identified body view.
                    profileView = new ViewInfo<AppEnvironment, AppOutput, AppError, AppResult>(
                        new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<AppResult, AppError>>>(
                            new UsesGeslEnvironmentReader<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(state, identifiedBody.ViewInfo)));
                }
                else
                {
                    var notFilledInfo = WhenProfileNotFilled.ViewModule.info<Location, DateTimeOffset, AppViewEnvironmentValue<Unit>, Location, Actions.View, MVOption<Never>, AppError>();
                    var builder = ViewInfoBuilder.viewInfo;
                    // The location is selected from the environment itself, so it comes from
                    // whatever environment is passed in at the end.
                    var location = new Reader<AppEnvironment, Location>(LocationSelector<Unit>.Instance);
                    var locationInfo = new ViewInfo<AppEnvironment, AppOutput, AppError, Location>(
                        new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<Location, AppError>>>(
                            new LocationReader<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(location)));
                    // ViewWithLocation joins the not-filled view to the location view through
                    // builder.
                    profileView = new ViewInfo<AppEnvironment, AppOutput, AppError, AppResult>(
                        new Reader<AppEnvironment, Writer<AppOutput, FSharpResult<AppResult, AppError>>>(
                            new ViewWithLocation<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(notFilledInfo, builder, locationInfo.ViewInfo)));
                }

                // WithAuthenticatedIdentity bridges an Identity environment to the
                // AuthenticatedIdentity one that profileView needs, supplying
                // authenticatedIdentity.
                var view = new ViewInfo<IdentityEnvironment, AppOutput, AppError, AppResult>(
                    new Reader<IdentityEnvironment, Writer<AppOutput, FSharpResult<AppResult, AppError>>>(
                        new WithAuthenticatedIdentity<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(authenticatedIdentity, profileView.ViewInfo)));
                return view.ViewInfo.Reader.Invoke(environment);
            }
        }
    }
}
