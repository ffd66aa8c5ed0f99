/*
 * Function objects in the partial ViewModule class that adapt chat-message view computations, each
 * taking a ViewEnvironment and yielding a Writer whose Value is a nested Result and whose Output
 * is a ViewOutput. The mapping adapters invoke an inner reader, use ResultModule.Map to transform
 * only the Ok side of its Value, and build a new Writer that reuses the inner Output, so mapping
 * never changes the collected output. InitiatorMessagesReaderAsOk places a messages view into the
 * inner Result, while MapWhenPending uses the stateless ToWhenPendingError singleton to route a
 * pending view into the inner Error branch. The two constant-writer classes ignore the environment
 * and return a stored Writer, and DelayedReader holds a reader that already has the nested-result
 * shape.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
  internal sealed partial class InitiatorMessagesReaderAsOk<b, e, f, g, c, d> : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<b>>, Writer<ViewOutput<Shared.EntityTarget, c, Shared.AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>>
  {
    /// <summary>
    /// Runs ma's Reader on the environment, then maps the Ok value through czg to get the nested
    /// inner Result. An Error holding a ViewError passes through Map unchanged, and czg is not
    /// called for it.
    /// </summary>
    public override Writer<ViewOutput<Shared.EntityTarget, c, Shared.AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<b>> environment)
    {
      // Here the Value is a single-level Result; the return type needs one more Result nested
      // inside Ok, which the Map below supplies.
      Writer<ViewOutput<Shared.EntityTarget, c, Shared.AppViewOutputValue<Actions.View, d>>, FSharpResult<Actions.Chat.Messages.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>> written = ma.Reader.Invoke(environment);
      // The mapped result becomes the new Value, and written.Output is passed on as is, so this
      // adapter adds nothing to the accumulated output.
      return new Writer<ViewOutput<Shared.EntityTarget, c, Shared.AppViewOutputValue<Actions.View, d>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>>(
        ResultModule.Map<Actions.Chat.Messages.View, FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, e, f, g>>(
          (FSharpFunc<Actions.Chat.Messages.View, FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>>)InitiatorMessagesViewAsOk.czg,
          written.Value),
        written.Output);
    }
  }

  /// <summary>
  /// Stateless function that turns a pending-messages view into the Error branch of the inner
  /// Result: a view p becomes Error(MessagesErrorView.WhenPending p). It never produces Ok.
  /// </summary>
  [Serializable]
  internal sealed class ToWhenPendingError : FSharpFunc<Actions.Chat.Messages.WhenPending.View, FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>>
  {
    /// <summary>
    /// Shared single instance. The class holds no fields, so MapWhenPending reuses this object on
    /// every call instead of allocating a new one.
    /// </summary>
    internal static readonly ToWhenPendingError Instance = new ToWhenPendingError();

    internal ToWhenPendingError()
    {
    }

    /// <summary>
    /// Only the inner Result is built here. The outer Result is decided by ResultModule.Map in
    /// MapWhenPending, which calls this only when the outer Value is Ok.
    /// </summary>
    public override FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView> Invoke(Actions.Chat.Messages.WhenPending.View view) =>
      FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>.NewError(Actions.Chat.MessagesErrorView.NewWhenPending(view));
  }

  /// <summary>
  /// Adapts a reader whose Ok value is a WhenPending view into the nested Result shape used by the
  /// other classes here. This lets a pending state be reported as an inner error without turning it
  /// into an outer ViewError.
  /// </summary>
  [Serializable]
  internal sealed class MapWhenPending<TEnvironment, TError1, TError2, TError3, TOutput, TValue> : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
  {
    /// <summary>
    /// Inner computation, set once by the constructor and invoked with the same environment each
    /// time Invoke runs.
    /// </summary>
    public Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<Actions.Chat.Messages.WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;

    internal MapWhenPending(Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<Actions.Chat.Messages.WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
    {
      this.reader = reader;
    }

    /// <summary>
    /// Traced: if the inner Value is Ok(p), the result is Ok(Error(WhenPending p)); if it is
    /// Error(err), the result is Error(err) unchanged and ToWhenPendingError is not called. In both
    /// cases the inner Output is carried over.
    /// </summary>
    public override Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>> environment)
    {
      Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<Actions.Chat.Messages.WhenPending.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> written = reader.Reader.Invoke(environment);
      // Map is generic over the pending view, the nested Result and the ViewError, so only the Ok
      // type changes between the inner and outer Writer.
      return new Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(
        ResultModule.Map<Actions.Chat.Messages.WhenPending.View, FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>(
          ToWhenPendingError.Instance,
          written.Value),
        written.Output);
    }
  }

  /// <summary>
  /// Lifts a ready-made Writer into the function shape that takes an environment, so a fixed result
  /// can be used wherever an environment-dependent view computation is expected.
  /// </summary>
  [Serializable]
  internal sealed class ConstantMessagesResultWriter<TEnvironment, TError1, TError2, TError3, TOutput, TValue> : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
  {
    /// <summary>
    /// Returned by reference on every Invoke; never replaced after construction.
    /// </summary>
    public Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> writer;

    internal ConstantMessagesResultWriter(Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> writer)
    {
      this.writer = writer;
    }

    /// <summary>
    /// The environment argument is discarded, so the state, identity, time and environment value it
    /// carries have no effect on the result.
    /// </summary>
    public override Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>> _) => writer;
  }

  /// <summary>
  /// Behaves the same as ConstantMessagesResultWriter. It ignores the environment and always returns the Writer
  /// it was given.
  /// </summary>
  [Serializable]
  internal sealed class ConstantWriterAlt<TEnvironment, TError1, TError2, TError3, TOutput, TValue> : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
  {
    public Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> writer;

    internal ConstantWriterAlt(Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> writer)
    {
      this.writer = writer;
    }

    public override Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>> Invoke(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>> _) => writer;
  }

  [Serializable]
  internal sealed partial class DelayedReader<TEnvironment, TError1, TError2, TError3, TOutput, TValue> : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
  {
    /// <summary>
    /// Reader whose Value already has the final nested Result shape, so no mapping step is needed
    /// to match the other classes here.
    /// </summary>
    public Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;

    /// <summary>
    /// Construction only stores the reader reference; nothing is invoked at this point.
    /// </summary>
    internal DelayedReader(Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironment>>, Writer<ViewOutput<Shared.EntityTarget, TOutput, Shared.AppViewOutputValue<Actions.View, TValue>>, FSharpResult<FSharpResult<Actions.Chat.Messages.View, Actions.Chat.MessagesErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
    {
      this.reader = reader;
    }
  }
}
