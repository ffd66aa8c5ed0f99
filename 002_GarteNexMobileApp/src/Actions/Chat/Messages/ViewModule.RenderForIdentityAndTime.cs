/*
 * Renders the chat messages view in two stages, first on an authenticated identity and then on the
 * current time. RenderForIdentity captures a view builder and a ViewEnvironment. Given an
 * identity, it takes the identity's initiator key and wraps a clock reader in a ViewInfo. It then
 * passes the builder, the key and that time reader to RenderWithCurrentTime, whose reader it runs
 * at once against the captured environment. RequireIdentity holds a builder and a reader that
 * yields the identity as a result or a ViewError, and every closure keeps its inputs as fields set
 * once in its constructor.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Actions.Chat.Messages
{
  public static partial class ViewModule
  {
    [Serializable]
    internal sealed partial class RenderWithCurrentTime<a, b, c, d, e, f, g, h> : FSharpFunc<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
      /// <summary>
      /// Builder captured at construction and used once the time is available.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;

      /// <summary>
      /// Key read from the authenticated identity in RenderForIdentity.Invoke.
      /// </summary>
      public Initiator.Key initiator;

      /// <summary>
      /// Reader over the same environment type that yields the current time as Ok or a ViewError,
      /// together with writer output.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, a, AuthenticatedIdentity,
          DateTimeOffset, b>,
          Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
              FSharpResult<DateTimeOffset,
                  ViewError<EntityStatusView<Unit>,
                      EntityStatusView<string>, f, g, h>>>> reader;

      /// <summary>
      /// Stores its arguments as given; RenderForIdentity.Invoke supplies the builder it captured,
      /// the identity's key and the time reader.
      /// </summary>
      [DebuggerNonUserCode]
      internal RenderWithCurrentTime(ViewInfo.Builder builder, Initiator.Key initiator, Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> reader)
      {
        this.builder = builder;
        this.initiator = initiator;
        this.reader = reader;
      }
    }

    /// <summary>
    /// Defers rendering until an identity is known: the builder and environment are fixed first,
    /// and the identity arrives through Invoke.
    /// </summary>
    [Serializable]
    internal sealed class RenderForIdentity<a, b, c, d, e, f, g, h> : FSharpFunc<AuthenticatedIdentity, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;

      /// <summary>
      /// Environment the composed view reader is run against in Invoke.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment;

      [DebuggerNonUserCode]
      internal RenderForIdentity(ViewInfo.Builder builder, ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b> environment)
      {
        this.builder = builder;
        this.environment = environment;
      }

      /// <summary>
      /// Builds two readers and runs the second. The time reader comes first because
      /// RenderWithCurrentTime takes it as a constructor argument, so the view reader cannot be
      /// built without it.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(AuthenticatedIdentity identity)
      {
        // Only this key is kept from the identity; the identity itself is not passed on.
        Initiator.Key initiator = identity.ctu;

        // Plain reader from the environment to a DateTimeOffset, with no output or error;
        // NowReader lifts it into the writer-and-result shape the ViewInfo needs.
        Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, DateTimeOffset> currentTime =
            new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, DateTimeOffset>(ViewModule.NowSelector<a, b>.Instance);

        ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, DateTimeOffset> timeInfo =
            new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, DateTimeOffset>(
                new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                    new ViewModule.NowReader<a, b, c, d, e, f, g, h>(currentTime)));

        // Extracts the lifted reader so RenderWithCurrentTime can capture it.
        Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> timeReader = timeInfo.ViewInfo;

        // This reader's result type is View rather than DateTimeOffset; the builder, key and time
        // reader all go into one closure.
        ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, View> viewInfo =
            new ViewInfo<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>, View>(
                new Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>(
                    new RenderWithCurrentTime<a, b, c, d, e, f, g, h>(builder, initiator, timeReader)));

        // Runs the view reader now with the captured environment, so the returned Writer carries
        // the view's output and either its Ok view or a ViewError.
        return viewInfo.ViewInfo.Reader.Invoke(environment);
      }
    }

    [Serializable]
    internal sealed partial class RequireIdentity<a, b, c, d, e, f, g, h> : FSharpFunc<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;

      /// <summary>
      /// Reader yielding the authenticated identity as Ok or a ViewError, over the same environment
      /// and output types as the other closures here.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>,
          Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>,
              FSharpResult<AuthenticatedIdentity,
                  ViewError<EntityStatusView<Unit>,
                      EntityStatusView<string>, f, g, h>>>> reader;

      [DebuggerNonUserCode]
      internal RequireIdentity(ViewInfo.Builder builder, Reader<ViewEnvironment<State, a, AuthenticatedIdentity, DateTimeOffset, b>, Writer<ViewOutput<EntityTarget, c, AppViewOutputValue<d, e>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> reader)
      {
        this.builder = builder;
        this.reader = reader;
      }
    }
  }
}
