/*
 * Adapts plain environment readers into the view pipeline's Writer-of-Result shape for the Profile
 * page. The Get classes are stateless functions that pull either the whole app State or its Pages
 * part out of a ViewEnvironment. Each Lift class runs a captured Reader over that same environment
 * and wraps its value as Ok, paired with an empty ViewOutput, so a lifted step never fails or
 * emits output of its own. The pairing and commit classes only store readers, and in one case an
 * Initiator key, in constructor-set fields. ReturnWriter ignores the environment and hands back a
 * Writer fixed at construction.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.P.MobileUser;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.T.Domain;
using System;

namespace GarteNex.Mobile.App.Pages.Profile
{
  public static partial class ViewModule
  {
    internal sealed partial class LiftIdentity<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
      /// <summary>
      /// The constructor only captures the identity reader; nothing is evaluated until Invoke
      /// receives an environment, so one instance can be run against many environments.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      internal LiftIdentity (Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, AuthenticatedIdentity> ma)
      {
        this.ma = ma;
      }

      /// <summary>
      /// Always reports success: the error branch is never built here, so g and h stay
      /// unconstrained and this step composes with steps that can fail.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke (ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c> environment)
      {
        // The reader runs on every call with no caching, and any exception it throws leaves Invoke
        // uncaught rather than being turned into a ViewError.
        AuthenticatedIdentity identity = ma.Reader.Invoke(environment);
        // The identity is wrapped as Ok without any check on its contents, so whatever the reader
        // returns is passed on as success.
        FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>> result = FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewOk(identity);
        // The output half is the monoid's empty ViewOutput, so when this writer is combined in
        // sequence with others it adds no targets or values to their accumulated output.
        return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(result, Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
      }
    }

    /// <summary>
    /// A stateless projection from the environment to page-level state; because it has no fields, a
    /// single shared instance per generic instantiation is enough.
    /// </summary>
    [Serializable]
    internal sealed class GetPageState<a, b, c> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.Pages.State>
    {
      /// <summary>
      /// Static readonly in a generic class gives one instance for each closed combination of a, b
      /// and c, created when that closed type is first used.
      /// </summary>
      internal static readonly GetPageState<a, b, c> Instance = new GetPageState<a, b, c>();

      internal GetPageState()
      {
      }

      public override GarteNex.Mobile.App.Shared.Pages.State Invoke (ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c> viewEnvironment)
      {
        ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c> environment = viewEnvironment;
        // Narrows the environment to the Pages part of the app state; the identity and the other
        // type parameters play no part in the lookup.
        return environment.State.Pages;
      }
    }

    /// <summary>
    /// Lifts a reader of page state into the Writer/Result shape under the same rules as the
    /// identity lift: always Ok and always empty output.
    /// </summary>
    [Serializable]
    internal sealed class LiftPageState<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.Pages.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
      /// <summary>
      /// This reader is re-run on every Invoke with no caching, so each call sees whatever state
      /// the environment passed in that call holds.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.Pages.State> ma;

      [System.Diagnostics.DebuggerNonUserCode]
      internal LiftPageState (Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.Pages.State> ma)
      {
        this.ma = ma;
      }

      /// <summary>
      /// Evaluates ma for the given environment first, then wraps the value; the two steps share no
      /// state across calls.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.Pages.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke (ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c> environment)
      {
        GarteNex.Mobile.App.Shared.Pages.State i = ma.Reader.Invoke(environment);
        // For example, a reader returning page state P yields Writer(Ok(P), empty output) for that
        // environment.
        return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.Pages.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(FSharpResult<GarteNex.Mobile.App.Shared.Pages.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewOk(i), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
      }
    }

    /// <summary>
    /// Returns the whole app State carried by the environment, for steps that need more than the
    /// Pages part.
    /// </summary>
    [Serializable]
    internal sealed class GetAppState<a, b, c> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.State>
    {
      /// <summary>
      /// One shared instance per closed generic type, as with the page-state projection.
      /// </summary>
      internal static readonly GetAppState<a, b, c> Instance = new GetAppState<a, b, c>();

      internal GetAppState()
      {
      }

      public override GarteNex.Mobile.App.Shared.State Invoke (ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c> viewEnvironment)
      {
        // Nothing is read beyond the State member, so the other environment parameters do not
        // influence the result.
        return viewEnvironment.State;
      }
    }

    /// <summary>
    /// Lifts a reader of the full app State into the Writer/Result shape; like the other lifts, it
    /// cannot yield an error or contribute output.
    /// </summary>
    [Serializable]
    internal sealed class LiftAppState<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
      /// <summary>
      /// Stored reader run once per Invoke against the environment supplied to that call.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.State> ma;

      [System.Diagnostics.DebuggerNonUserCode]
      internal LiftAppState (Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.State> ma)
      {
        this.ma = ma;
      }

      public override Writer<ViewOutput<EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke (ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c> environment)
      {
        GarteNex.Mobile.App.Shared.State i = ma.Reader.Invoke(environment);
        // For example, a reader returning app state S yields Writer(Ok(S), empty output); nothing
        // here inspects S.
        return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>(FSharpResult<GarteNex.Mobile.App.Shared.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>.NewOk(i), Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
      }
    }

    [Serializable]
    internal sealed partial class PairIdentityWithPageState<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<ValueTuple<AuthenticatedIdentity, GarteNex.Mobile.App.Shared.Pages.State>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
      /// <summary>
      /// First stored reader, for the identity. Unlike the lift inputs, this reader already
      /// produces a Writer and a Result, so it can carry output or an error of its own.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>> ma;

      /// <summary>
      /// Second stored reader, yielding page state in the same Writer/Result shape; the class's
      /// declared result is a ValueTuple of the identity and the page state.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.Pages.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>> mb;

      /// <summary>
      /// Only stores both readers; neither one is run during construction.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      internal PairIdentityWithPageState (Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> ma, Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.Pages.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> mb)
      {
        this.ma = ma;
        this.mb = mb;
      }
    }

    [Serializable]
    internal sealed partial class CommitInitiatorThenLoadUser<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
      /// <summary>
      /// Initiator key stored alongside the two readers, set once by the constructor.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Shared.Initiator.Key key;

      /// <summary>
      /// Reader whose success value is Unit, so only its output and its Ok/Error outcome carry
      /// information.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>> ma;

      /// <summary>
      /// Reader yielding the app State in the Writer/Result shape; its error type matches ma's, so
      /// the two results share one ViewError type.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>> mb;

      /// <summary>
      /// Stores the key and both readers without running either reader.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      internal CommitInitiatorThenLoadUser (GarteNex.Shared.Initiator.Key key, Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> ma, Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<GarteNex.Mobile.App.Shared.State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> mb)
      {
        this.key = key;
        this.ma = ma;
        this.mb = mb;
      }
    }

    /// <summary>
    /// A constant function over environments: it wraps a prebuilt Writer so that it has the same
    /// environment-to-Writer shape as the other steps here.
    /// </summary>
    [Serializable]
    internal sealed class ReturnWriter<T0, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, T0, AuthenticatedIdentity, b, c>, Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
      /// <summary>
      /// The Writer handed back unchanged by every Invoke; its output and its Ok/Error outcome are
      /// fixed at construction.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute (System.Diagnostics.DebuggerBrowsableState.Never)]
      public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>> a;

      [System.Diagnostics.DebuggerNonUserCode]
      internal ReturnWriter (Writer<ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> a)
      {
        this.a = a;
      }

      /// <summary>
      /// _arg1 is ignored, so the result never depends on the environment. For example, a Writer
      /// built as Ok(()) with empty output is returned as exactly that for any environment.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke (ViewEnvironment<GarteNex.Mobile.App.Shared.State, T0, AuthenticatedIdentity, b, c> _arg1)
      {
        return a;
      }
    }
  }
}
