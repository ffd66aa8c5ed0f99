/*
 * Picks the screen for a mobile user from a versioned user state. If the state's mandatory fields
 * are filled, it composes the body view with its output and the authenticated identity. Otherwise
 * it composes the profile-completion view with the location read from the view environment. Either
 * branch yields a ViewInfo over an environment carrying an AuthenticatedIdentity. That ViewInfo is
 * wrapped with the instance's authenticatedIdentity, which widens the environment's identity type
 * to Shared.Identity, and then run against the instance's environment. The class is an FSharpFunc,
 * so Invoke is how F# applies it to the state.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
namespace GarteNex.Mobile.App;

public static partial class ViewModule {
    internal sealed partial class BodyOrProfileFormForUserState<d, e, f, a, b, c> : FSharpFunc<
        Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
        Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {

        public override Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>
            Invoke(Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>> versionedUserState) {
            // Only the state itself drives the choice below; the Int64Version wrapper is dropped
            // here.
            var userState = versionedUserState.Item;

            // Declared without an initializer because each branch assigns it; C# definite
            // assignment ensures it is set before it is used after the if.
            ViewInfo<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>> content;

            // The branch decision: filled mandatory fields lead to the body screen, and anything
            // missing leads to the profile form.
            if (GarteNex.P.MobileUser.State.areMandatoryFieldsFilled<GarteNex.Shared.GeorgianAddress>(userState)) {
                var builder = ViewInfoBuilder.viewInfo;
                // The body's ViewInfo is fixed to this class's error type, so it can be combined
                // with the readers below.
                var bodyView = Body.ViewModule.info<DateTimeOffset, a, b, c,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>().ViewInfo;

                // ViewWithOutput pairs the rendered Body.View with the ViewOutput it produced,
                // giving the tuple result type declared here.
                var bodyWithOutput = new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                    ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    ValueTuple<Body.View, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>>>(
                        new(new ViewWithOutput<d, e, f, a, b, c>(bodyView))).ViewInfo;

                // Turns the paired body result into the same nested FSharpResult type the other
                // branch produces, using the captured authenticatedIdentity and the builder.
                var identifiedView = new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                    ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>(
                        new(new IdentifiedViewReader<d, e, f, a, b, c>(authenticatedIdentity, builder, bodyWithOutput))).ViewInfo;

                // The nested constructors wrap the reader into the ViewInfo type declared for
                // content, with userState passed in alongside the identified view.
                content = new(new(new UsesGeslEnvironmentReader<d, e, f, a, b, c>(userState, identifiedView)));
            } else {
                var profileView = WhenProfileNotFilled.ViewModule.info<Shared.Location, DateTimeOffset, Shared.AppViewEnvironmentValue<a>, b, Actions.View, c,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
                var builder = ViewInfoBuilder.viewInfo;

                // A Reader that projects the current Shared.Location out of the view environment
                // through the shared LocationSelector instance.
                var location = new Reader<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                    Shared.Location>(LocationSelector<a>.Instance);

                // Lifts the plain location Reader into a ViewInfo with the same output and error
                // types, so it can be sequenced with the profile view.
                var locationView = new ViewInfo<
                    ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                    ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                    Shared.Location>(
                        new(new LocationReader<d, e, f, a, b, c>(location))).ViewInfo;

                // The profile view is combined with the location through the builder, giving the
                // same result type as the body branch.
                content = new(new(new ViewWithLocation<d, e, f, a, b, c>(profileView, builder, locationView)));
            }

            // The environment type changes here from AuthenticatedIdentity to the broader
            // Shared.Identity.
            var reader = new ViewInfo<
                ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
                ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>,
                FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>(
                    new(new WithAuthenticatedIdentity<d, e, f, a, b, c>(authenticatedIdentity, content.ViewInfo))).ViewInfo;

            // Runs the composed reader against the instance's environment and returns the
            // resulting Writer of view output and nested result.
            return reader.Reader.Invoke(environment);
        }
    }
}
