/*
 * Defines two function objects for building a session screen view. One takes the view environment
 * and the other takes an Identity, and both yield a writer holding either a nested screen result
 * or a view error. Both capture a ViewInfo.Builder when constructed. The first also holds a
 * session key and a reader that yields versioned session state; the second holds the view
 * environment it was built with.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App {
  public static partial class ViewModule {
    internal sealed partial class SessionScreenFromStateReader<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {
      [DebuggerNonUserCode]
      internal SessionScreenFromStateReader(
            ViewInfo.Builder g,
            GarteNex.Shared.MobileUserSession.Key session,
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader
      ) {
        dhi = g;
        this.session = session;
        // The reader yields versioned session state, not a screen result, so its output type
        // differs from this function's own result type.
        this.reader = reader;
      }
    }

    [Serializable]
    internal sealed partial class SessionScreenForIdentity<d, e, f, a, c, b> : FSharpFunc<Identity, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {
      /// <summary>
      /// Both fields are public fields of a Serializable type, so any serialized copy of this
      /// function object includes the builder and the environment.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder dhj;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

      [DebuggerNonUserCode]
      internal SessionScreenForIdentity(
            ViewInfo.Builder g,
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>
            environment
      ) {
        // Neither constructor checks its arguments for null.
        dhj = g;
        this.environment = environment;
      }
    }
  }
}
