/*
 * Fixes the generic body helpers to the app's concrete types. The environment has Location and a
 * Unit value, the output has Location and MVOption<Never>, and the error has
 * EntityStatusView<string> and two Unit slots. The five primary-constructor classes only pass
 * their arguments to a generic base with these six type arguments, so their behaviour comes from
 * those bases. AppPageEnvironmentLocation adds one shared instance. AppPageFromBodyAndOutput holds
 * the identity, builder and environment given to its constructor.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
  using Environment = ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Unit>>;
  using Output = ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>;
  using Error = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>;

  /// <summary>
  /// The app's own instantiation of the body's closures (BodyWithTabBarAndActions in ViewModule.BodyWithTabBarAndActions.cs): the tab bar
  /// (TabBarForBody), the location (CurrentLocationForBody, LocationViewForBody), the actions panel (ActionsPanelForBody), their pair (TabBarAndActionsForBody) and the OkView (OkViewForBody).
  /// </summary>
  public static partial class ViewModule
  {
    internal sealed partial class AppPageFromBodyAndOutput
    {
      public AuthenticatedIdentity identity;
      /// <summary>
      /// The builder is kept under the name dkn, as the constructor parameter is.
      /// </summary>
      public ViewInfo.Builder dkn;
      public Environment environment;

      internal AppPageFromBodyAndOutput(AuthenticatedIdentity identity, ViewInfo.Builder dkn, Environment environment)
      {
        this.identity = identity;
        this.dkn = dkn;
        this.environment = environment;
      }
    }

    /// <summary>
    /// The tab bar reader runs in an environment whose value is Shared.TabBar.Environment rather
    /// than Unit, which is why tabBarEnvironment is passed alongside the reader.
    /// </summary>
    internal sealed class AppPageTabBarReader(Shared.TabBar.Environment tabBarEnvironment, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>, Writer<Output, FSharpResult<TabBar.View, Error>>> reader)
      : TabBarForBody<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(tabBarEnvironment, reader);

    internal sealed class AppPageEnvironmentLocation : CurrentLocationForBody<Unit>
    {
      /// <summary>
      /// A single static instance; the class declares no fields of its own, so one object serves
      /// every use.
      /// </summary>
      internal static readonly AppPageEnvironmentLocation djg = new AppPageEnvironmentLocation();
    }

    internal sealed class AppPageLocationReader(Reader<Environment, Location> ma)
      : LocationViewForBody<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(ma);

    /// <summary>
    /// The reader yields the current Location, from which the base builds the actions panel with
    /// the builder.
    /// </summary>
    internal sealed class AppPageActionsPanelOfLocation(ViewInfo.Builder builder, Reader<Environment, Writer<Output, FSharpResult<Location, Error>>> reader)
      : ActionsPanelForBody<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(builder, reader);

    /// <summary>
    /// Pairs the tab bar reader with the reader of an optional actions panel. The resulting tuple
    /// of tab bar and optional panel is the value type that AppPageOkViewAfterTabBarAndActions
    /// reads.
    /// </summary>
    internal sealed class AppPageTabBarAndActionsPair(Reader<Environment, Writer<Output, FSharpResult<TabBar.View, Error>>> ma, Reader<Environment, Writer<Output, FSharpResult<FSharpValueOption<Actions.View>, Error>>> mb)
      : TabBarAndActionsForBody<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(ma, mb);

    /// <summary>
    /// Takes the identity, the body view and the reader of the tab bar and panel tuple, all passed
    /// unchanged to OkViewForBody.
    /// </summary>
    internal sealed class AppPageOkViewAfterTabBarAndActions(AuthenticatedIdentity identity, ViewInfo.Builder builder, Body.View body, Reader<Environment, Writer<Output, FSharpResult<ValueTuple<TabBar.View, FSharpValueOption<Actions.View>>, Error>>> reader)
      : OkViewForBody<EntityStatusView<string>, Unit, Unit, Unit, Location, MVOption<Never>>(identity, builder, body, reader);
  }
}
