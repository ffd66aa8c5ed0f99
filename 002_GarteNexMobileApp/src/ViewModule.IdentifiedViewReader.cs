/*
 * Closure classes here implement F# functions that take a view environment and return a Writer
 * pairing accumulated view output with a Result. UsesGeslEnvironmentReader reads the mobile user's
 * UsesGesl option, stores it as a flag in the environment's value, and runs an inner reader
 * against that rewritten environment. LocationSelector and LocationReader lift the environment's
 * Location into an Ok result with empty output. OptionalActionReader runs an action reader and
 * wraps a successful action in ValueSome through ValueSomeMapper. IdentifiedViewReader and
 * ConstantSignedInOptionalActionsPanel hold the values handed to their constructors.
 */
namespace GarteNex.Mobile.App
{
  using System;
  using System.Diagnostics;
  using Microsoft.FSharp.Core;
  using GarteNex.Platform.Domain;
  using GarteNex.Platform.Mvu;
  
  public static partial class ViewModule
  {
    [Serializable]
    internal sealed partial class IdentifiedViewReader<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>> {
      /// <summary>
      /// Identity captured at construction and kept next to the builder and inner reader, so the
      /// closure has all three when it is applied.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Shared.AuthenticatedIdentity identity;
      
      /// <summary>
      /// Builder received through the constructor parameter g and stored under this name.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;
      
      /// <summary>
      /// Inner reader whose successful result pairs a Body.View with a ViewOutput, or else holds a
      /// ViewError.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<(Body.View, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>), Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>> reader;
      
      /// <summary>
      /// Only stores its three arguments and does no other work.
      /// </summary>
      [DebuggerNonUserCode]
      internal IdentifiedViewReader(Shared.AuthenticatedIdentity identity, ViewInfo.Builder g, Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<(Body.View, ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>), Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>> reader)
        : base()
      {
        this.identity = identity;
        builder = g;
        this.reader = reader;
      }
    }
    
    /// <summary>
    /// Runs the wrapped reader on a copy of the environment whose value carries the mobile user's
    /// Gesl flag, so downstream views can read that flag from the environment.
    /// </summary>
    [Serializable]
    internal sealed class UsesGeslEnvironmentReader<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>> {
      /// <summary>
      /// Mobile user state read on each Invoke, so the flag follows the state captured here and not
      /// anything in the incoming environment.
      /// </summary>
      public GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress> pMobileUserState;
      
      /// <summary>
      /// Inner reader that receives the rewritten environment, and whose Writer is returned
      /// unchanged.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>> reader;
      
      [DebuggerNonUserCode]
      internal UsesGeslEnvironmentReader(GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress> pMobileUserState, Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>> reader)
        : base()
      {
        this.pMobileUserState = pMobileUserState;
        this.reader = reader;
      }
      
      /// <summary>
      /// State, location, identity and time are passed through as they are; only the value
      /// component is rebuilt before the inner reader runs.
      /// </summary>
      public override
        Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>
        Invoke(ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>> environment)
      {
        // Takes the underlying function out of the Reader wrapper so it can be invoked directly
        // with the new environment.
        var envelope = reader.Reader;
        var env = environment;
        var copyOfStruct = env;
        var state = copyOfStruct.State;
        var location = copyOfStruct.Location;
        var identity = copyOfStruct.Identity;
        var now = copyOfStruct.Now;
        var value = copyOfStruct.Value;
        bool fst;
        // UsesGesl is an option, so there are two cases: when it is set, its boolean is used, and
        // when it is unset the flag is false.
        var usesGesl = pMobileUserState.UsesGesl;
        
        // For example, Some(true) gives true and Some(false) gives false; None takes the else
        // branch and gives false.
        if (usesGesl.IsSome)
        {
          var usesGesl_1 = usesGesl.Value;
          var accepted = usesGesl_1.Item;
          fst = accepted;
        }
        else fst = false;
        
        bool userUsesGesl = fst;
        var copyOfStruct_1 = value;
        var ctv = copyOfStruct_1.ctv;
        var ctx = copyOfStruct_1.ctx;
        var cty = copyOfStruct_1.cty;
        // ctv, ctx and cty are copied from the incoming value, and the computed flag goes in as
        // the second constructor argument. Whatever second component the incoming value had is not
        // read, so the flag always comes from pMobileUserState.
        var xvalue = new Shared.AppViewEnvironmentValue<a>(ctv, userUsesGesl, ctx, cty);
        // Builds a fresh environment rather than changing the incoming one, so the caller's
        // environment is left untouched.
        return envelope
          .Invoke(new ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>(state, location, identity, now, xvalue));
      }
    }
    
    /// <summary>
    /// Projects the Location out of the environment. It can be wrapped in a Reader and given to
    /// LocationReader.
    /// </summary>
    [Serializable]
    internal sealed class LocationSelector<a> : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Shared.Location> {
      [DebuggerNonUserCode]
      internal LocationSelector()
        : base()
      { }
      
      public override Shared.Location Invoke(ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>> viewEnvironment) { return viewEnvironment.Location; }
      
      /// <summary>
      /// Shared instance. Since it is a static field of a generic class, there is one per closed
      /// type argument a.
      /// </summary>
      internal static readonly ViewModule.LocationSelector<a> Instance = new ViewModule.LocationSelector<a>();
    }
    
    /// <summary>
    /// Lifts a location lookup into the Writer-of-Result form that the other readers in this module
    /// return.
    /// </summary>
    [Serializable]
    internal sealed class LocationReader<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Shared.Location, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>> {
      /// <summary>
      /// Reader that maps the environment to a Location, such as one built over LocationSelector.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Shared.Location> ma;
      
      [DebuggerNonUserCode]
      internal LocationReader(Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Shared.Location> ma)
        : base()
      {
        this.ma = ma;
      }
      
      public override
        Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Shared.Location, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>
        Invoke(ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>> environment)
      {
        // Runs the lookup directly on the environment; no rewriting of the environment happens
        // here.
        var location = ma.Reader.Invoke(environment);
        // The result is always Ok with the location, paired with the empty ViewOutput from
        // Monoid.Empty. This reader therefore adds no output entries and never produces a
        // ViewError.
        return new Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Shared.Location, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>(FSharpResult<Shared.Location, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>.NewOk(location), Monoid.Empty<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>>());
      }
    }
    
    /// <summary>
    /// Stateless mapper that OptionalActionReader uses to turn a plain action into a present
    /// optional action.
    /// </summary>
    [Serializable]
    internal sealed class ValueSomeMapper : FSharpFunc<Actions.View, FSharpValueOption<Actions.View>> {
      [DebuggerNonUserCode]
      internal ValueSomeMapper()
        : base()
      { }
      
      /// <summary>
      /// Always returns ValueSome and never ValueNone, for any action it is given.
      /// </summary>
      public override FSharpValueOption<Actions.View> Invoke(Actions.View Item) { return FSharpValueOption<Actions.View>.NewValueSome(Item); }
      
      /// <summary>
      /// Shared instance, so callers reuse it and do not allocate a mapper on each call.
      /// </summary>
      internal static readonly ViewModule.ValueSomeMapper Instance = new ViewModule.ValueSomeMapper();
    }
    
    /// <summary>
    /// Adapts a reader that must produce an action into one whose success type is an optional
    /// action, keeping the output it produced.
    /// </summary>
    [Serializable]
    internal sealed class OptionalActionReader<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>> {
      /// <summary>
      /// Wrapped reader. Both its Result and its accumulated output feed the Writer that Invoke
      /// returns.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>> ma;
      
      [DebuggerNonUserCode]
      internal OptionalActionReader(Reader<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>> ma)
        : base()
      {
        this.ma = ma;
      }
      
      public override
        Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>
        Invoke(ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>> environment)
      {
        // The wrapped reader runs exactly once, and its Value and Output are both read from this
        // single result.
        var result = ma.Reader.Invoke(environment);
        // ResultModule.Map applies the mapper only on Ok. For example, Ok(view) becomes
        // Ok(ValueSome view), while Error(err) is passed on unchanged. The output from the wrapped
        // reader is carried over as it is, whichever case occurs.
        return new Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>(ResultModule.Map<Actions.View, FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>(ValueSomeMapper.Instance, result.Value), result.Output);
      }
    }
    
    [Serializable]
    internal sealed partial class ConstantSignedInOptionalActionsPanel<d, e, f, T3, b, c> : FSharpFunc<ViewEnvironment<Shared.State, Shared.Location, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<T3>>, Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>>> {
      /// <summary>
      /// Precomputed Writer whose success type is an optional action, stored exactly as passed to
      /// the constructor.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>> a;
      
      /// <summary>
      /// Takes an already built Writer rather than a reader, so no environment is needed to create
      /// it.
      /// </summary>
      [DebuggerNonUserCode]
      internal ConstantSignedInOptionalActionsPanel(Writer<ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, Platform.Mvu.ViewError<Platform.Mvu.EntityStatusView<Unit>, Platform.Mvu.EntityStatusView<string>, d, e, f>>> a)
        : base()
      {
        // Stores the Writer without inspecting its Result or output.
        this.a = a;
      }
    }
  }
}
