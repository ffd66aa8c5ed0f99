/*
 * Function objects that run view computations over a view environment (state, location, identity,
 * current time and an app-specific value) and return a writer that holds accumulated view output
 * plus an Ok-or-Error result. Each type derives from FSharpFunc, so it can be passed wherever an
 * F# function is expected. The types with an Invoke take the environment, call a stored reader,
 * and reshape either its input or its result. One pairs a computed body view with the output
 * written so far, one replaces the app value's last field with a fixed tab bar environment before
 * calling an inner reader, and one reads the location.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using View = GarteNex.Mobile.App.Actions.View;
using MobileUserState = GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>;

namespace GarteNex.Mobile.App{
  public static partial class ViewModule
  {
    [Serializable]
    internal sealed partial class EntityStateReader<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// Reader whose Ok value wraps the versioned mobile user state in an EntityInfo keyed by a
      /// string. This type's own function signature yields the bare versioned state, so the
      /// EntityInfo layer is the difference between the two.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, MobileUserState>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

      /// <summary>
      /// Keeps the given reader as it is; no null check is made here.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EntityStateReader(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, MobileUserState>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
      {
        this.reader = reader;
      }
    }

    /// <summary>
    /// Runs a body-view reader and returns the view together with the output that the run wrote, so
    /// a caller gets both as one Ok value.
    /// </summary>
    [Serializable]
    internal sealed class ViewWithOutput<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// The wrapped computation. Its environment uses AuthenticatedIdentity rather than the plain
      /// Identity used by EntityStateReader.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Body.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ViewWithOutput(Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Body.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma)
      {
        this.ma = ma;
      }

      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
      {
        // Runs the wrapped reader exactly once. Every later step reads from tma, so the reader is
        // never run a second time.
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Body.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> tma = ma.Reader.Invoke(environment);
        // Pairs the result with the output and keeps that same output as the writer log. This is a
        // writer listen step, so both the result and the log can be read back out below.
        Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ValueTuple<FSharpResult<Body.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>> tuple = new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ValueTuple<FSharpResult<Body.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>>(new ValueTuple<FSharpResult<Body.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>(tma.Value, tma.Output), tma.Output);
        ValueTuple<FSharpResult<Body.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>> value = tuple.Value;
        FSharpResult<Body.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>> item = value.Item1;
        ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>> item2 = value.Item2;
        FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>> result;
        // On Ok the body view is paired with the output: Ok(view) with output O becomes Ok((view,
        // O)). On Error the same error value passes through. The output is then absent from the
        // result but is still kept in the returned writer's log.
        if (!item.IsError)
          result = FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(new ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>(item.ResultValue, item2));
        else
          result = FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewError(item.ErrorValue);
        // The log is tma.Output, unchanged. This step adds nothing to the output, so on Ok the
        // output appears both inside the result and as the log.
        return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<ValueTuple<Body.View, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(result, tma.Output);
      }
    }

    /// <summary>
    /// Constant function that returns the environment given at construction, whatever argument it
    /// receives. TabBarEnvironmentReader uses it to map the app value's last field.
    /// </summary>
    [Serializable]
    internal sealed class StoredTabBarEnvironment<a> : FSharpFunc<a, Shared.TabBar.Environment>
    {
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Shared.TabBar.Environment environment;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal StoredTabBarEnvironment(Shared.TabBar.Environment environment)
      {
        this.environment = environment;
      }

      /// <summary>
      /// The argument is ignored, so every input gives the same stored environment.
      /// </summary>
      public override Shared.TabBar.Environment Invoke(a _arg1)
      {
        return environment;
      }
    }

    /// <summary>
    /// Adapts a reader that needs a tab bar environment as its app value, so that it can run in an
    /// environment whose app value is of any type a. It does this by substituting a fixed tab bar
    /// environment.
    /// </summary>
    [Serializable]
    internal sealed class TabBarEnvironmentReader<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// Tab bar environment handed to the inner reader on every call, regardless of what the
      /// caller's app value holds.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Shared.TabBar.Environment environment0;

      /// <summary>
      /// Inner reader; it is the only reader that Invoke calls.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TabBarEnvironmentReader(Shared.TabBar.Environment environment0, Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
      {
        this.environment0 = environment0;
        this.reader = reader;
      }

      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
      {
        // Takes the underlying function out of the stored reader before the new environment is
        // built.
        FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<TabBar.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader = this.reader.Reader;
        ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> viewEnvironment1 = environment;
        // State, location, identity and time are unpacked here and later passed to the inner
        // reader unchanged.
        State state = viewEnvironment1.State;
        Location location = viewEnvironment1.Location;
        AuthenticatedIdentity identity = viewEnvironment1.Identity;
        DateTimeOffset now = viewEnvironment1.Now;
        AppViewEnvironmentValue<a> value = viewEnvironment1.Value;
        Shared.TabBar.Environment environment0 = this.environment0;
        AppViewEnvironmentValue<a> appEnvValue = value;
        // Wraps environment0 in a constant function, so applying it to cty below yields
        // environment0 no matter what cty contains.
        FSharpFunc<a, Shared.TabBar.Environment> toTabBarEnvironment = new ViewModule.StoredTabBarEnvironment<a>(environment0);
        AppViewEnvironmentValue<a> appViewEnvironmentValue = appEnvValue;
        // Rebuilds the environment. Fields ctv, ctw and ctx come from the caller's app value, and
        // cty's slot gets environment0. For example, an app value (v, w, x, y) becomes (v, w, x,
        // environment0). The inner reader's writer is returned directly, so its output and result
        // reach the caller untouched.
        return reader.Invoke(new ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<Shared.TabBar.Environment>>(state, location, identity, now, new AppViewEnvironmentValue<Shared.TabBar.Environment>(appViewEnvironmentValue.ctv, appViewEnvironmentValue.ctw, appViewEnvironmentValue.ctx, toTabBarEnvironment.Invoke(appViewEnvironmentValue.cty))));
      }
    }

    /// <summary>
    /// Projects the environment to its location and has no other effect.
    /// </summary>
    [Serializable]
    internal sealed class LocationGetter<a> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location>
    {
      /// <summary>
      /// One shared instance for each type argument a. The function holds no state, so a single
      /// instance can serve every call.
      /// </summary>
      internal static readonly LocationGetter<a> Instance = new LocationGetter<a>();

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal LocationGetter()
      {
      }

      public override Location Invoke(ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> viewEnvironment)
      {
        return viewEnvironment.Location;
      }
    }

    [Serializable]
    internal sealed partial class LocationResult<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// Reader that yields the environment's Location with no writer and no error. LocationGetter
      /// has the same environment-to-Location shape.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location> ma;

      /// <summary>
      /// Stores the reader exactly as given, without checks.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal LocationResult(Reader<ViewEnvironment<State, Location, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Location> ma)
      {
        this.ma = ma;
      }
    }
  }

}
