/*
 * Function objects that adapt view readers to the mobile app's view environment, each deriving
 * from FSharpFunc so it can be used where an F# function is expected. PairWithOutput runs an inner
 * reader and, on success, pairs the body view with the output that reader wrote.
 * WithTabBarEnvironment replaces the last value slot of the environment with a fixed tab-bar
 * environment before calling its inner reader, and uses ReplaceWithTabBarEnvironment as a constant
 * function to do so. SignedInLocationSelector reads the location from a signed-in environment,
 * while SignedInLocationReader and MobileUserStateView hold readers whose results are shaped
 * differently from their own function types. Each type holds only the values passed to its
 * constructor, and SignedInLocationSelector holds none.
 */
using System;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
using Domain = GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  [Serializable]
  internal sealed partial class MobileUserStateView<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<d>>, Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<Domain.Versioned<Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>>>
  {
    /// <summary>
    /// Inner reader whose success value wraps the versioned mobile-user state in an EntityInfo with
    /// a string key, whereas this function's declared success value is the versioned state alone;
    /// both take an environment with a plain Identity rather than AuthenticatedIdentity.
    /// </summary>
    public Domain.Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<d>>, Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<EntityInfo<string, Domain.Versioned<Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>>> reader;

    internal MobileUserStateView(Domain.Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<d>>, Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<EntityInfo<string, Domain.Versioned<Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>>> reader) : base()
    {
      this.reader = reader;
    }
  }

  /// <summary>
  /// Turns a reader that yields a body view into one that yields the body view together with the
  /// view output the reader wrote, so later steps can read that output as part of the success
  /// value.
  /// </summary>
  [Serializable]
  internal sealed class PairWithOutput<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<d>>, Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>>>
  {
    /// <summary>
    /// The inner reader's environment type matches this function's input exactly, so Invoke passes
    /// the environment straight through.
    /// </summary>
    public Domain.Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<d>>, Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<Body.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>>> reader;

    internal PairWithOutput(Domain.Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<d>>, Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<Body.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>>> reader) : base()
    {
      this.reader = reader;
    }

    public override Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<d>> environment)
    {
      // The inner reader runs once, and both the result and the output below come from this single
      // call.
      var written = reader.Reader.Invoke(environment);
      var output = written.Output;
      // Builds a writer whose value is the (result, output) pair and whose output is that same
      // output, so the output is available both as data and as the writer's own output.
      var paired = new Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, ValueTuple<FSharpResult<Body.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>, ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>>>(new ValueTuple<FSharpResult<Body.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>, ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>>(written.Value, output), output);
      var pair = paired.Value;
      var result = pair.Item1;
      var pairOutput = pair.Item2;
      FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>> mapped;
      // Only an Ok result is paired with the output: Ok(view) with output o becomes Ok((view, o)),
      // while an Error yields no pair.
      if (!result.IsError)
      {
        Body.View value_ = result.ResultValue;
        mapped = FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>.NewOk(new ValueTuple<Body.View, ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>>(value_, pairOutput));
      }
      else
      {
        // The error value carries across unchanged, and only the success type differs.
        mapped = FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>.NewError(result.ErrorValue);
      }
      // The returned writer's output is the inner reader's output whether the result is Ok or
      // Error, so nothing written is dropped on failure.
      return new Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>>, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>>(mapped, paired.Output);
    }
  }

  /// <summary>
  /// Constant function: whatever argument it receives, it returns the tab-bar environment given at
  /// construction.
  /// </summary>
  [Serializable]
  internal sealed class ReplaceWithTabBarEnvironment<a> : FSharpFunc<a, Shared.TabBar.Environment>
  {
    public Shared.TabBar.Environment environment;

    internal ReplaceWithTabBarEnvironment(Shared.TabBar.Environment environment) : base()
    {
      this.environment = environment;
    }

    /// <summary>
    /// The argument is ignored, so the previous slot value never affects the result.
    /// </summary>
    public override Shared.TabBar.Environment Invoke(a _arg1)
    {
      return environment;
    }
  }

  /// <summary>
  /// Lets a reader that needs AppViewEnvironmentValue&lt;Shared.TabBar.Environment&gt; run in an
  /// environment whose last value slot has any type d, by putting a fixed tab-bar environment in
  /// that slot.
  /// </summary>
  [Serializable]
  internal sealed class WithTabBarEnvironment<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<d>>, Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<TabBar.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>>>
  {
    /// <summary>
    /// Fixed value placed in the cty slot of every environment handed to the inner reader.
    /// </summary>
    public Shared.TabBar.Environment tabBarEnvironment;

    public Domain.Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>, Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<TabBar.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>>> reader;

    internal WithTabBarEnvironment(Shared.TabBar.Environment tabBarEnvironment, Domain.Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>, Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<TabBar.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>>> reader) : base()
    {
      this.tabBarEnvironment = tabBarEnvironment;
      this.reader = reader;
    }

    public override Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<TabBar.View, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<d>> environment)
    {
      var view = reader.Reader;
      // State, location, identity and now are copied into the new environment as they are, and
      // only the value part changes.
      var state = environment.State;
      var location = environment.Location;
      var identity = environment.Identity;
      var now = environment.Now;
      var value = environment.Value;
      // A new constant function is built on each call, and its argument type is d so that it can
      // accept the old cty value.
      var replace = new ReplaceWithTabBarEnvironment<d>(tabBarEnvironment);
      // ctv, ctw and ctx keep their values and cty is replaced: for an environment whose cty holds
      // some d value x, the inner reader sees tabBarEnvironment instead of x. The inner reader's
      // writer, with its output and result, is returned as it is.
      return view.Invoke(new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>(state, location, identity, now, new AppViewEnvironmentValue<Shared.TabBar.Environment>(value.ctv, value.ctw, value.ctx, replace.Invoke(value.cty))));
    }
  }

  /// <summary>
  /// Projection that returns the location of a signed-in view environment and ignores every other
  /// part of it.
  /// </summary>
  [Serializable]
  internal sealed class SignedInLocationSelector<a> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location>
  {
    internal SignedInLocationSelector() : base()
    {
    }

    public override Location Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> viewEnvironment)
    {
      return viewEnvironment.Location;
    }

    /// <summary>
    /// One shared stateless instance exists for each type argument a, so callers need not allocate
    /// a selector each time.
    /// </summary>
    internal static readonly SignedInLocationSelector<a> Instance = new ViewModule.SignedInLocationSelector<a>();
  }

  [Serializable]
  internal sealed partial class SignedInLocationReader<a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<d>>, Domain.Writer<ViewOutput<EntityTarget, f, AppViewOutputValue<Actions.View, e>>, FSharpResult<Location, ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, a, b, c>>>>
  {
    /// <summary>
    /// Plain reader that maps the environment straight to a Location, with no writer or result
    /// around it, whereas this function's declared result is a Location inside a writer and a
    /// result.
    /// </summary>
    public Domain.Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<d>>, Location> reader;

    internal SignedInLocationReader(Domain.Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<d>>, Location> reader) : base()
    {
      this.reader = reader;
    }
  }
}
