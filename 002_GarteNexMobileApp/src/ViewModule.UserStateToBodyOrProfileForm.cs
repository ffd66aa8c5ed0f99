/*
 * Picks which view to run for one versioned mobile user state and runs it at once. If
 * areMandatoryFieldsFilled is true for the user, the body view is used; otherwise the view from
 * WhenProfileNotFilled is used. Each branch is built as layered ViewInfo values over an
 * environment that carries an AuthenticatedIdentity, and the result is stored in profileView. That
 * view is wrapped once more so it can be read from an environment that carries a plain Identity,
 * and the wrapper is invoked with the instance's environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using ActionView = GarteNex.Mobile.App.Actions.View;
using BodyView = GarteNex.Mobile.App.Body.View;
using AppState = GarteNex.Mobile.App.Shared.State;
using MobileUserState = GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>;
using MobileUserStateModule = GarteNex.P.MobileUser.State;

namespace GarteNex.Mobile.App
{
  public static partial class ViewModule
  {
    internal sealed partial class BodyOrProfileFormForVersionedUser<d, e, f, a, c, b> : FSharpFunc<Versioned<Int64Version, MobileUserState>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// Only the Item of the versioned state is read, so the version value plays no part in which
      /// branch is taken.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(Versioned<Int64Version, MobileUserState> state)
      {
        MobileUserState user = state.Item;
        ViewInfo<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>> profileView;
        // Both branches must assign profileView with exactly the same ViewInfo type, so the single
        // wrapping step after the if/else can treat either result alike.
        if (MobileUserStateModule.areMandatoryFieldsFilled<GeorgianAddress>(user))
        {
          // The instance's authenticatedIdentity is copied to a local and then passed to
          // IdentifiedViewReader together with the shared viewInfo builder.
          AuthenticatedIdentity identity = authenticatedIdentity;
          ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
          // The body view info is instantiated with the same ViewError type used everywhere else,
          // so its error channel matches the outer Writer's result without any conversion.
          var bodyInfo = GarteNex.Mobile.App.Body.ViewModule.info<DateTimeOffset, a, b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
          // ViewWithOutput turns the body view into one whose value is a pair of BodyView and
          // ViewOutput, so the output written so far reaches the next layer next to the body.
          var bodyWithOutput = new ViewInfo<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, ValueTuple<BodyView, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>>>(
            new Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, FSharpResult<ValueTuple<BodyView, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
              new ViewWithOutput<d, e, f, a, b, c>(bodyInfo.ViewInfo)));
          // IdentifiedViewReader consumes that pair-producing view, the identity and the builder,
          // and yields the nested FSharpResult of Identified<AuthenticatedIdentity, OkView> or
          // ErrorView that both branches have to produce.
          var withIdentity = new ViewInfo<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
            new Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
              new IdentifiedViewReader<d, e, f, a, b, c>(identity, builder, bodyWithOutput.ViewInfo)));
          // The outer layer of this branch is UsesGeslEnvironmentReader, which also receives the
          // user state, so the body path depends on the user beyond the branch test.
          profileView = new ViewInfo<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
            new Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
              new UsesGeslEnvironmentReader<d, e, f, a, b, c>(user, withIdentity.ViewInfo)));
        }
        else
        {
          // The unfilled-profile view is given Location, DateTimeOffset and
          // AppViewEnvironmentValue<a> explicitly so that its type parameters line up with the
          // environment type used in this class.
          var notFilledInfo = GarteNex.Mobile.App.WhenProfileNotFilled.ViewModule.info<Location, DateTimeOffset, AppViewEnvironmentValue<a>, b, ActionView, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>();
          ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
          // LocationSelector reads the Location out of the environment; it is wrapped as a plain
          // Reader with no Writer output and no error case.
          var locationReader = new Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location>(LocationSelector<a>.Instance);
          // LocationReader lifts that plain reader into ViewInfo form, so reading the location
          // shares the same Writer output and error channel as the other views.
          var locationInfo = new ViewInfo<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, Location>(
            new Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
              new LocationReader<d, e, f, a, b, c>(locationReader)));
          // ViewWithLocation joins the unfilled-profile view with the location view through the
          // builder and produces the same result type as the filled branch.
          profileView = new ViewInfo<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
            new Reader<ViewEnvironment<AppState, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
              new ViewWithLocation<d, e, f, a, b, c>(notFilledInfo, builder, locationInfo.ViewInfo)));
        }
        // The views built above expect an AuthenticatedIdentity in the environment, but this
        // wrapper's environment holds an Identity; WithAuthenticatedIdentity, given
        // authenticatedIdentity, lets the chosen view run against it.
        var result = new ViewInfo<ViewEnvironment<AppState, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>>(
          new Reader<ViewEnvironment<AppState, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<ActionView, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>(
            new WithAuthenticatedIdentity<d, e, f, a, b, c>(authenticatedIdentity, profileView.ViewInfo)));
        // Invoking the reader with environment returns the Writer directly, so this function
        // yields the evaluated view result and not a ViewInfo to run later.
        return result.ViewInfo.Reader.Invoke(environment);
      }
    }
  }
}
