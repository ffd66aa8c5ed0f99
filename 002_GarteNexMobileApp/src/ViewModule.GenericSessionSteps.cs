/*
 * Defines F# function objects (FSharpFunc subclasses) used as steps in building views around a
 * mobile user session. Most take the ViewEnvironment and return a Writer that pairs accumulated
 * ViewOutput with an FSharpResult holding either a value or a ViewError. Each captured value sits
 * in a readonly field assigned only by its constructor. EnvironmentValue extracts the
 * environment's Value, and EnvironmentValueResult lifts a plain reader into the Writer and Result
 * shape. The two constant-writer classes return a stored writer whatever environment they receive,
 * and SessionViewBuilder captures a session key, its versioned state, a view builder and the
 * environment.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using MobileUserSession = GarteNex.Shared.MobileUserSession;
using SessionVersionedState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;

namespace GarteNex.Mobile.App
{
  public static partial class ViewModule
  {
    [Serializable]
    internal sealed partial class SessionStateReader<TError1, TError2, TError3, TEnvironment, TAction, TPosition> : FSharpFunc<
        ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>,
        Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<SessionVersionedState, ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>>>
    {
      /// <summary>
      /// The wrapped step yields an EntityInfo keyed by string that carries the versioned session
      /// state, not the bare state that this function's declared result type holds.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public readonly Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<EntityInfo<string, SessionVersionedState>, ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>>> reader;

      /// <summary>
      /// Stores the reader as given, without invoking it, so no environment is read at construction
      /// time.
      /// </summary>
      [DebuggerNonUserCode]
      internal SessionStateReader(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<EntityInfo<string, SessionVersionedState>, ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>>> reader)
      {
        this.reader = reader;
      }
    }


    /// <summary>
    /// Projects a view environment onto its AppViewEnvironmentValue payload, for use where a step
    /// needs only that payload.
    /// </summary>
    [Serializable]
    internal sealed class EnvironmentValue<TEnvironment> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, AppViewEnvironmentValue<TEnvironment>>
    {
      /// <summary>
      /// Takes no arguments and captures nothing, so one shared Instance can serve every caller for
      /// a given TEnvironment.
      /// </summary>
      [DebuggerNonUserCode]
      internal EnvironmentValue() { }

      /// <summary>
      /// Reads only the environment's Value property and ignores the state, location, identity and
      /// timestamp parts.
      /// </summary>
      public override AppViewEnvironmentValue<TEnvironment> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> viewEnvironment)
      {
        return viewEnvironment.Value;
      }

      /// <summary>
      /// Static per closed generic type, so each TEnvironment gets its own single instance.
      /// </summary>
      internal static readonly ViewModule.EnvironmentValue<TEnvironment> Instance = new ViewModule.EnvironmentValue<TEnvironment>();
    }

    /// <summary>
    /// Adapts a reader that cannot fail into a step that has the Writer and Result shape, so it can
    /// be chained with steps that do report ViewErrors or write output.
    /// </summary>
    [Serializable]
    internal sealed class EnvironmentValueResult<TError1, TError2, TError3, TEnvironment, TAction, TPosition> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
      AppViewEnvironmentValue<TEnvironment>,
      ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>>>
    {
      /// <summary>
      /// The plain reader to run. It produces the environment value directly, with no output and no
      /// error case.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public readonly Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, AppViewEnvironmentValue<TEnvironment>> ma;

      [DebuggerNonUserCode]
      internal EnvironmentValueResult(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, AppViewEnvironmentValue<TEnvironment>> ma)
      {
        this.ma = ma;
      }

      /// <summary>
      /// Runs the wrapped reader once on the given environment and returns its value as Ok,
      /// together with empty output.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
      AppViewEnvironmentValue<TEnvironment>,
      ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
      {
        // The result of the reader's Invoke is taken as is. Any exception it throws propagates to
        // the caller, because nothing here converts it to a ViewError.
        AppViewEnvironmentValue<TEnvironment> value = this.ma.Reader.Invoke(environment);
        // Monoid.Empty supplies the empty ViewOutput, so combining this writer with the output of
        // other steps adds nothing to that output.
        return new Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
      AppViewEnvironmentValue<TEnvironment>,
      ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>>(FSharpResult<
      AppViewEnvironmentValue<TEnvironment>,
      ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>.NewOk(value),
          Monoid.Empty<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>>());
      }
    }

    /// <summary>
    /// A step that ignores its environment argument and always returns the writer it was built
    /// with, including that writer's output and its Ok or Error result.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriterFirst<TError1, TError2, TError3, TEnvironment, TAction, TPosition> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
        Unit,
        ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>>>
    {
      /// <summary>
      /// The precomputed writer to replay. Its Result carries Unit on success, so only the output
      /// and the success or failure matter to callers.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public readonly Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
        Unit,
        ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>> writer;

      /// <summary>
      /// Captures the writer without inspecting it. Either an Ok or an Error writer is accepted.
      /// </summary>
      [DebuggerNonUserCode]
      internal ConstantWriterFirst(Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
        Unit,
        ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>> writer)
      {
        this.writer = writer;
      }

      public override Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
        Unit,
        ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> _arg1)
      {
        // The same writer is returned on every call. Repeated invocations therefore yield its
        // output again each time rather than producing new output.
        return this.writer;
      }
    }

    /// <summary>
    /// Same behaviour as ConstantWriterFirst: a stored writer is returned for any environment. The
    /// two types differ only in name.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriterSecondHomeLike<TError1, TError2, TError3, TEnvironment, TAction, TPosition> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
        Unit,
        ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>>>
    {
      /// <summary>
      /// The writer returned on every invocation of this step.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public readonly Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
        Unit,
        ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>> writer;

      /// <summary>
      /// Stores the writer unchanged. No validation is done, so a null writer would simply be
      /// returned later.
      /// </summary>
      [DebuggerNonUserCode]
      internal ConstantWriterSecondHomeLike(Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
        Unit,
        ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>> writer)
      {
        this.writer = writer;
      }

      public override Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
        Unit,
        ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> _arg1)
      {
        // The _arg1 environment is deliberately unused, so the output is the same for every input.
        return this.writer;
      }
    }

    [Serializable]
    internal sealed partial class SessionViewBuilder<TError1, TError2, TError3, TEnvironment, TAction, TPosition> : FSharpFunc<AppViewEnvironmentValue<TEnvironment>, Writer<ViewOutput<EntityTarget, TPosition, AppViewOutputValue<Actions.View, TAction>>, FSharpResult<
      Unit,
      ViewError<
        EntityStatusView<Unit>,
        EntityStatusView<string>,
        TError1, TError2, TError3>>>>
    {
      /// <summary>
      /// Key of the mobile user session this builder produces a view for.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public readonly MobileUserSession.Key session;

      /// <summary>
      /// The session state paired with its Int64Version. Keeping the version here, next to the
      /// state, lets the view refer to the exact snapshot that was read.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public readonly SessionVersionedState sessionVersionedState;

      /// <summary>
      /// ViewInfo builder captured for assembling the view's information.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public readonly ViewInfo.Builder builder;

      /// <summary>
      /// The full view environment, kept so that parts other than the AppViewEnvironmentValue
      /// (state, location, identity, time) stay available. The function argument itself supplies
      /// only the AppViewEnvironmentValue.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public readonly ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment;

      /// <summary>
      /// Records the four captured values in the order given, without any checks or copying.
      /// </summary>
      [DebuggerNonUserCode]
      internal SessionViewBuilder(MobileUserSession.Key session, SessionVersionedState sessionVersionedState, ViewInfo.Builder builder, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<TEnvironment>> environment)
      {
        this.session = session;
        this.sessionVersionedState = sessionVersionedState;
        this.builder = builder;
        this.environment = environment;
      }
    }
  }
}
