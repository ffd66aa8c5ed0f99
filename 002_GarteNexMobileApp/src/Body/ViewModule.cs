/*
 * Builds the view for the app body as a chain of reader functions over a view environment whose
 * location slot holds the app Location. info reads the Location from the environment and lifts it
 * into an Ok result with the empty output. It then binds that result through Then into
 * RenderLocation, which picks the profile, recommendations or main page by the location's case.
 * Each page's view info runs on an environment rebuilt with that page's own location slot. The
 * matching Wrap class lifts the page view into the body View union, and the page's output passes
 * through unchanged.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using ActionsView = GarteNex.Mobile.App.Actions.View;

namespace GarteNex.Mobile.App.Body{
public static partial class ViewModule
{
    /// <summary>
    /// Returns a new ViewInfo on each call, and nothing is evaluated until its reader is invoked
    /// with an environment. At that point BindLocation runs the location step and then renders the
    /// chosen page. The location step always yields Ok, so any Error of PF comes from the rendered
    /// page or from Then.
    /// </summary>
    public static ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View> info<T, PSel, R, A, PF>()
    {
      // The builder is captured by BindLocation and handed on to each RenderLocation it creates.
      ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
      ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, Location> locationInfo;
      // GetLocation.Instance is a stateless singleton, so each closed generic type shares one
      // function object across all calls.
      Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Location> location = new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Location>(ViewModule.GetLocation<PSel, T>.Instance);
      // LocationResult turns the plain Location reader into the Reader-of-Writer shape that
      // ViewInfo expects, so the location can be bound like any other view step.
      locationInfo = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, Location>(new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<Location, PF>>>(new ViewModule.LocationResult<PSel, T, R, A, PF>(location)));
      // BindLocation works on the raw reader rather than the ViewInfo wrapper, so the reader is
      // taken out here.
      Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<Location, PF>>> reader = locationInfo.ViewInfo;
      // The returned reader takes the same environment type as its input. The Location slot is
      // swapped for each page's own location type only inside the Run classes.
      return new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View>(new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>(new ViewModule.BindLocation<PSel, T, R, A, PF>(builder, reader)));
    }
    /// <summary>
    /// Projects the Location out of the view environment and serves as the plain reader that
    /// LocationResult wraps.
    /// </summary>
    [Serializable]
    internal sealed class GetLocation<PSel, T> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Location>
    {
      internal GetLocation() { }
      public override Location Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> viewEnvironment)
      {
        return viewEnvironment.Location;
      }
      internal static readonly ViewModule.GetLocation<PSel, T> Instance = new ViewModule.GetLocation<PSel, T>();
    }
    /// <summary>
    /// Adapts a plain reader to the view-step shape: for an environment e it yields a Writer
    /// holding Ok of the read value and the empty output. For example, an environment whose
    /// Location is a recommendations location yields Ok of that same location, paired with
    /// Monoid.Empty for the output type.
    /// </summary>
    [Serializable]
    internal sealed class LocationResult<PSel, T, R, A, PF> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<Location, PF>>>
    {
      public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Location> ma;
      internal LocationResult(Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Location> ma) { this.ma = ma; }
      public override Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<Location, PF>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> environment)
      {
        // Reads the location from the environment; this step has no way to produce an Error.
        Location f = ma.Reader.Invoke(environment);
        // Monoid.Empty supplies the output, so the output of this step is the empty value for the
        // ViewOutput type and the result is always Ok.
        return new Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<Location, PF>>(FSharpResult<Location, PF>.NewOk(f), Monoid.Empty<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>>());
      }
    }
    /// <summary>
    /// Lifts a main-page view into the Main case of the body View; MapMainView passes it to
    /// ResultModule.Map.
    /// </summary>
    [Serializable]
    internal sealed class WrapMain : FSharpFunc<GarteNex.Mobile.App.Pages.Main.View, View>
    {
      internal WrapMain() { }
      public override View Invoke(GarteNex.Mobile.App.Pages.Main.View Item)
      {
        return View.NewMain(Item);
      }
      internal static readonly ViewModule.WrapMain Instance = new ViewModule.WrapMain();
    }
    /// <summary>
    /// Runs the main-page reader on the page-level environment and relabels its Ok value as a body
    /// View, keeping the page's Error and output as they are.
    /// </summary>
    [Serializable]
    internal sealed class MapMainView<PSel, T, R, A, PF> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>
    {
      public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Main.View, PF>>> ma;
      internal MapMainView(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Main.View, PF>>> ma) { this.ma = ma; }
      public override Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> environment)
      {
        Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Main.View, PF>> f = ma.Reader.Invoke(environment);
        // ResultModule.Map applies WrapMain only to an Ok value and passes an Error of PF through
        // unchanged. f.Output is carried over as is, so relabelling never alters the page's
        // output.
        return new Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>(Microsoft.FSharp.Core.ResultModule.Map<GarteNex.Mobile.App.Pages.Main.View, View, PF>(ViewModule.WrapMain.Instance, f.Value), f.Output);
      }
    }
    /// <summary>
    /// Adapts the main page, whose environment has a Unit location slot, to the body environment
    /// that carries the app Location.
    /// </summary>
    [Serializable]
    internal sealed class RunMainPage<PSel, T, R, A, PF> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>
    {
      public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> reader;
      internal RunMainPage(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> reader) { this.reader = reader; }
      public override Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> environment)
      {
        FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> h = this.reader.Reader;
        ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> g = environment;
        // State, Identity, Now and Value are copied from the incoming environment. The location
        // slot becomes null because F# represents unit as null, so the main page never sees the
        // app Location.
        return h.Invoke(new ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>(g.State, null, g.Identity, g.Now, g.Value));
      }
    }
    /// <summary>
    /// Same role as WrapMain, for the Profile case of the body View; MapProfileView uses it.
    /// </summary>
    [Serializable]
    internal sealed class WrapProfile : FSharpFunc<GarteNex.Mobile.App.Pages.Profile.View, View>
    {
      internal WrapProfile() { }
      public override View Invoke(GarteNex.Mobile.App.Pages.Profile.View Item)
      {
        return View.NewProfile(Item);
      }
      internal static readonly ViewModule.WrapProfile Instance = new ViewModule.WrapProfile();
    }
    /// <summary>
    /// Same as MapMainView, but for the profile page: an Ok profile view becomes the Profile case,
    /// while an error or the output passes through untouched.
    /// </summary>
    [Serializable]
    internal sealed class MapProfileView<PSel, T, R, A, PF> : FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>
    {
      public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Profile.View, PF>>> ma;
      internal MapProfileView(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Profile.View, PF>>> ma) { this.ma = ma; }
      public override Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>> Invoke(ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> environment)
      {
        Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Profile.View, PF>> f = ma.Reader.Invoke(environment);
        return new Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>(Microsoft.FSharp.Core.ResultModule.Map<GarteNex.Mobile.App.Pages.Profile.View, View, PF>(ViewModule.WrapProfile.Instance, f.Value), f.Output);
      }
    }
    /// <summary>
    /// Same as RunMainPage, but for the profile page, which also takes a Unit location slot.
    /// </summary>
    [Serializable]
    internal sealed class RunProfilePage<PSel, T, R, A, PF> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>
    {
      public Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> reader;
      internal RunProfilePage(Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> reader) { this.reader = reader; }
      public override Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> environment)
      {
        FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> h = this.reader.Reader;
        ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> g = environment;
        // As in RunMainPage, only the location slot changes, becoming null, the unit value; the
        // other four fields are copied.
        return h.Invoke(new ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>(g.State, null, g.Identity, g.Now, g.Value));
      }
    }
    /// <summary>
    /// Lifts a recommendations-page view into the Recommendations case of the body View.
    /// </summary>
    [Serializable]
    internal sealed class WrapRecommendations : FSharpFunc<GarteNex.Mobile.App.Pages.Recommendations.View, View>
    {
      internal WrapRecommendations() { }
      public override View Invoke(GarteNex.Mobile.App.Pages.Recommendations.View Item)
      {
        return View.NewRecommendations(Item);
      }
      internal static readonly ViewModule.WrapRecommendations Instance = new ViewModule.WrapRecommendations();
    }
    /// <summary>
    /// Same as MapMainView, except that the page environment's location slot is an optional
    /// recommendations sub-location instead of Unit.
    /// </summary>
    [Serializable]
    internal sealed class MapRecommendationsView<PSel, T, R, A, PF> : FSharpFunc<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>
    {
      public Reader<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Recommendations.View, PF>>> ma;
      internal MapRecommendationsView(Reader<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Recommendations.View, PF>>> ma) { this.ma = ma; }
      public override Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>> Invoke(ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> environment)
      {
        Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Recommendations.View, PF>> f = ma.Reader.Invoke(environment);
        return new Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>(Microsoft.FSharp.Core.ResultModule.Map<GarteNex.Mobile.App.Pages.Recommendations.View, View, PF>(ViewModule.WrapRecommendations.Instance, f.Value), f.Output);
      }
    }
    /// <summary>
    /// Unlike the other Run classes, this one captures the sub-location taken from the app Location
    /// at render time and places it in the page environment.
    /// </summary>
    [Serializable]
    internal sealed class RunRecommendationsPage<PSel, T, R, A, PF> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>
    {
      /// <summary>
      /// The optional sub-location from the RecommendationsPage case. A ValueNone is passed through
      /// as is, so the recommendations page itself decides what an absent sub-location means.
      /// </summary>
      public FSharpValueOption<RecommendationsPageLocation> location;
      public Reader<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> reader;
      internal RunRecommendationsPage(FSharpValueOption<RecommendationsPageLocation> location, Reader<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> reader)
      { this.location = location; this.reader = reader; }
      public override Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> environment)
      {
        FSharpFunc<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> h = this.reader.Reader;
        FSharpValueOption<RecommendationsPageLocation> g = location;
        ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> h2 = environment;
        // The environment's app Location is replaced by the captured sub-location, and everything
        // else is copied. For example, a RecommendationsPage case holding ValueSome x gives the
        // page an environment whose location slot is ValueSome x, with the same State, Identity,
        // Now and Value.
        return h.Invoke(new ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>(h2.State, g, h2.Identity, h2.Now, h2.Value));
      }
    }
    /// <summary>
    /// Maps a resolved Location to the writer of the page it names, evaluated against the
    /// environment captured when BindLocation ran.
    /// </summary>
    [Serializable]
    internal sealed class RenderLocation<PSel, T, R, A, PF> : FSharpFunc<Location, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>
    {
      public ViewInfo.Builder builder;
      /// <summary>
      /// The environment BindLocation received. The chosen page reader is run on it, so every page
      /// sees the same State, Identity, Now and Value as the location step.
      /// </summary>
      public ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> environment;
      internal RenderLocation(ViewInfo.Builder builder, ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> environment)
      { this.builder = builder; this.environment = environment; }
      public override Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>> Invoke(Location f)
      {
        ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View> info;
        // Dispatch is on the case of the ctr field. If ctr is null, both type tests below fail and
        // the main page is chosen.
        PageLocation page = f.ctr;
        // Profile case: builds the profile view info anew on each call, maps its view into the
        // body View, then adapts it to the Location environment.
        if (page is PageLocation._ProfilePage)
        {
          ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, GarteNex.Mobile.App.Pages.Profile.View> profileInfo = GarteNex.Mobile.App.Pages.Profile.ViewModule.info<Unit, T, AppViewEnvironmentValue<PSel>, R, ActionsView, A, PF>();
          Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Profile.View, PF>>> profileReader = profileInfo.ViewInfo;
          ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View> mapped = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View>(new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>(new ViewModule.MapProfileView<PSel, T, R, A, PF>(profileReader)));
          Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> ma = mapped.ViewInfo;
          info = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View>(new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>(new ViewModule.RunProfilePage<PSel, T, R, A, PF>(ma)));
        }
        else if (page is PageLocation.RecommendationsPage recommendationsPage)
        {
          // The sub-location is taken from the case here and captured by RunRecommendationsPage,
          // because the page environment is built only when the reader runs.
          FSharpValueOption<RecommendationsPageLocation> location = recommendationsPage.item;
          // As in the other branches, three layers are stacked: the page's own reader, a Map class
          // that relabels its view, and a Run class that rebuilds the environment.
          ViewInfo<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, GarteNex.Mobile.App.Pages.Recommendations.View> recommendationsInfo = GarteNex.Mobile.App.Pages.Recommendations.ViewModule.info<State, T, AppViewEnvironmentValue<PSel>, EntityTarget, R, ActionsView, A, PF>();
          Reader<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Recommendations.View, PF>>> recommendationsReader = recommendationsInfo.ViewInfo;
          ViewInfo<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View> mapped = new ViewInfo<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View>(new Reader<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>(new ViewModule.MapRecommendationsView<PSel, T, R, A, PF>(recommendationsReader)));
          Reader<ViewEnvironment<State, FSharpValueOption<RecommendationsPageLocation>, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> to = mapped.ViewInfo;
          info = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View>(new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>(new ViewModule.RunRecommendationsPage<PSel, T, R, A, PF>(location, to)));
        }
        else
        {
          // Every PageLocation case other than the profile and recommendations cases, and also a
          // null ctr, renders the main page.
          ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, GarteNex.Mobile.App.Pages.Main.View> mainInfo = GarteNex.Mobile.App.Pages.Main.ViewModule.info<Unit, AuthenticatedIdentity, T, PSel, EntityTarget, R, A, PF>();
          Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<GarteNex.Mobile.App.Pages.Main.View, PF>>> mainReader = mainInfo.ViewInfo;
          ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View> mapped = new ViewInfo<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View>(new Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>(new ViewModule.MapMainView<PSel, T, R, A, PF>(mainReader)));
          Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> by = mapped.ViewInfo;
          info = new ViewInfo<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, PF, View>(new Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>(new ViewModule.RunMainPage<PSel, T, R, A, PF>(by)));
        }
        // Whichever branch ran, info now takes the body environment, so all three pages are run
        // the same way.
        Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>> reader = info.ViewInfo;
        // Runs the page on the captured environment. The resulting writer holds either Ok with a
        // body View or an Error of PF, together with the page's output, and it is what the
        // continuation returns to Then.
        return reader.Reader.Invoke(environment);
      }
    }
    [Serializable]
    internal sealed partial class BindLocation<PSel, T, R, A, PF> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>>>
    {
      /// <summary>
      /// Handed to each RenderLocation this step creates.
      /// </summary>
      public ViewInfo.Builder builder;
      /// <summary>
      /// The location step built in info; it runs first on each invocation, before any page is
      /// chosen.
      /// </summary>
      public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<Location, PF>>> reader;
      internal BindLocation(ViewInfo.Builder builder, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>>, Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<Location, PF>>> reader)
      { this.builder = builder; this.reader = reader; }
      /// <summary>
      /// Runs the location step, then gives Then a continuation that renders the Location it yields
      /// against this same environment. This method does not combine outputs or handle an Error
      /// itself; that is left to Then.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, R, AppViewOutputValue<ActionsView, A>>, FSharpResult<View, PF>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, T, AppViewEnvironmentValue<PSel>> environment) =>
        GarteNex.Mobile.App.ViewModule.Then(reader.Reader.Invoke(environment), location => new RenderLocation<PSel, T, R, A, PF>(builder, environment).Invoke(location));
    }
  }
}
