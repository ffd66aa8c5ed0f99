/*
 * Turns plain lookups on a view environment into the result-and-output shape that view code
 * composes. Each ...OfEnvironment class is a stateless function that returns one field of a
 * ViewEnvironment (the identity, the current time or the state), and each has one shared static
 * instance. Each Lift...Reader wraps a Reader over the same environment: invoking it runs that
 * reader once and pairs the value with an Ok result and an empty ViewOutput, so the lookup adds no
 * error and no output. ReturnMessageListDependency ignores the environment and returns a Writer it
 * was given.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using static GarteNex.Platform.Domain.Monoid;

namespace GarteNex.Mobile.App.Actions
{
  using FSharp = Microsoft.FSharp.Core;

  public static partial class ViewModule
  {
    internal sealed partial class LiftActionsLocationReader<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<ActionsLocation, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>>>
    {
      [DebuggerNonUserCode]
      internal LiftActionsLocationReader(Reader<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, ActionsLocation> ma)
      {
        // The wrapped reader is kept as given and is only run when Invoke is called, once per
        // call.
        this.ma = ma;
      }

      /// <summary>
      /// This environment carries an ActionsLocation in its second slot, where the chat and
      /// messages readers below carry Unit, so those readers cannot be passed here.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<ActionsLocation, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
      {
        // The reader is run against the exact environment passed in, so the location returned is
        // whatever that reader derives from it.
        ActionsLocation h = ma.Reader.Invoke(environment);

        // The result is always Ok. The output is the Monoid's Empty value, so this step adds
        // nothing to the ViewOutput that a chain of steps collects. An exception from the reader
        // is not caught and propagates out of Invoke.
        return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<ActionsLocation, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>>(FSharpResult<ActionsLocation, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>.NewOk(h), Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>>());
      }
    }

    /// <summary>
    /// Holds no fields, so every instance behaves the same and the static instance below can be
    /// reused.
    /// </summary>
    [Serializable]
    internal sealed class ChatIdentityOfEnvironment<a> : FSharpFunc<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, AuthenticatedIdentity>
    {
      [DebuggerNonUserCode]
      internal ChatIdentityOfEnvironment()
      {
      }

      public override AuthenticatedIdentity Invoke(ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> viewEnvironment)
      {
        // Reads the Identity property directly. Any check that the identity is present is left to
        // the code that builds the environment.
        return viewEnvironment.Identity;
      }

      /// <summary>
      /// This shared instance avoids a new allocation for each lookup. Because the class is
      /// generic, each type argument a gets its own separate instance.
      /// </summary>
      internal static readonly ChatIdentityOfEnvironment<a> dwg = new ChatIdentityOfEnvironment<a>();
    }

    [Serializable]
    internal sealed class LiftChatIdentityReader<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>>>
    {
      /// <summary>
      /// The reader that Invoke runs. The field is public and mutable, so anything assigned here
      /// before a call decides what that call returns.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, AuthenticatedIdentity> ma;
      [DebuggerNonUserCode]
      internal LiftChatIdentityReader(Reader<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, AuthenticatedIdentity> ma)
      {
        this.ma = ma;
      }

      /// <summary>
      /// Same lifting as the location reader, but the result type is AuthenticatedIdentity and the
      /// environment's second slot is Unit.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
      {
        AuthenticatedIdentity h = ma.Reader.Invoke(environment);

        // The error type is wrapped in ViewError with parameters e, f and g, but no error value is
        // ever built here. Those parameters only make the type fit the surrounding chain.
        return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>>(FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>.NewOk(h), Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>>());
      }
    }

    /// <summary>
    /// Has the same body as ChatIdentityOfEnvironment: both return viewEnvironment.Identity
    /// unchanged. They are separate types with separate static instances.
    /// </summary>
    [Serializable]
    internal sealed class MessagesIdentityOfEnvironment<a> : FSharpFunc<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, AuthenticatedIdentity>
    {
      [DebuggerNonUserCode]
      internal MessagesIdentityOfEnvironment()
      {
      }

      public override AuthenticatedIdentity Invoke(ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> viewEnvironment)
      {
        return viewEnvironment.Identity;
      }

      /// <summary>
      /// One instance per type argument, shared by every caller that uses this generic
      /// instantiation.
      /// </summary>
      internal static readonly MessagesIdentityOfEnvironment<a> dwh = new MessagesIdentityOfEnvironment<a>();
    }

    /// <summary>
    /// The chat identity lifter and this class are built the same way and differ only in name, so a
    /// change to one is not applied to the other.
    /// </summary>
    [Serializable]
    internal sealed class LiftMessagesIdentityReader<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, AuthenticatedIdentity> ma;
      [DebuggerNonUserCode]
      internal LiftMessagesIdentityReader(Reader<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, AuthenticatedIdentity> ma)
      {
        this.ma = ma;
      }

      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
      {
        // The identity comes only from the reader's output. The environment is not inspected
        // directly here.
        AuthenticatedIdentity h = ma.Reader.Invoke(environment);

        return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>>(FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>.NewOk(h), Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>>());
      }
    }

    /// <summary>
    /// Returns the time the environment carries instead of reading the system clock, so repeated
    /// calls with one environment give the same instant.
    /// </summary>
    [Serializable]
    internal sealed class MessagesNowOfEnvironment<a> : FSharpFunc<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, DateTimeOffset>
    {
      [DebuggerNonUserCode]
      internal MessagesNowOfEnvironment()
      {
      }

      public override DateTimeOffset Invoke(ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> viewEnvironment)
      {
        // Now is the DateTimeOffset slot of the environment, and its offset is kept as stored.
        return viewEnvironment.Now;
      }

      /// <summary>
      /// Shared instance, with one per type argument a, like dwg and dwh above.
      /// </summary>
      internal static readonly MessagesNowOfEnvironment<a> dwi = new MessagesNowOfEnvironment<a>();
    }

    /// <summary>
    /// Lifts a time reader so the value can be bound in the same chain as the identity and state
    /// steps.
    /// </summary>
    [Serializable]
    internal sealed class LiftMessagesNowReader<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, DateTimeOffset> ma;
      [DebuggerNonUserCode]
      internal LiftMessagesNowReader(Reader<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, DateTimeOffset> ma)
      {
        this.ma = ma;
      }

      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
      {
        // DateTimeOffset is a value type, so h is a copy and later changes to the environment do
        // not affect it.
        DateTimeOffset h = ma.Reader.Invoke(environment);

        // Always Ok with an empty output. This time step never fails and never logs anything by
        // itself.
        return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>>(FSharpResult<DateTimeOffset, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>.NewOk(h), Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>>());
      }
    }

    /// <summary>
    /// Wraps a ready-made Writer as a function of the environment, so a fixed result fits where an
    /// environment-reading step is expected.
    /// </summary>
    [Serializable]
    internal sealed class ReturnMessageListDependency<T0, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T0>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharp.Unit, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>>>
    {
      /// <summary>
      /// The stored Writer already holds both its result and its output. Whatever Ok or error it
      /// carries is returned as is.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharp.Unit, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>> a;
      [DebuggerNonUserCode]
      internal ReturnMessageListDependency(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharp.Unit, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>> a)
      {
        this.a = a;
      }

      /// <summary>
      /// The environment argument is never read. Two calls with different environments return the
      /// same object.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<FSharp.Unit, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>> Invoke(ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<T0>> _arg1)
      {
        // Returns the stored reference itself, not a copy, so every caller shares that one Writer.
        return a;
      }
    }

    /// <summary>
    /// Gives access to the whole State of the environment, not one part of it.
    /// </summary>
    [Serializable]
    internal sealed class MessagesStateOfEnvironment<a> : FSharpFunc<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, State>
    {
      [DebuggerNonUserCode]
      internal MessagesStateOfEnvironment()
      {
      }

      public override State Invoke(ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>> viewEnvironment)
      {
        // Returns the State reference held by the environment, so the value seen depends on which
        // environment is passed in.
        return viewEnvironment.State;
      }

      /// <summary>
      /// Shared instance for each type argument a, matching dwg, dwh and dwi.
      /// </summary>
      internal static readonly MessagesStateOfEnvironment<a> dwj = new MessagesStateOfEnvironment<a>();
    }

    [Serializable]
    internal sealed partial class LiftMessagesStateReader<a, b, c, d, e, f, g> : FSharpFunc<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<c, d>>, FSharpResult<State, ViewError<EntityStatusView<FSharp.Unit>, EntityStatusView<string>, e, f, g>>>>
    {
      /// <summary>
      /// Reader over the same Unit-located environment, producing a State. It follows the same
      /// field pattern as the lifters above.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, State> ma;
      [DebuggerNonUserCode]
      internal LiftMessagesStateReader(Reader<ViewEnvironment<State, FSharp.Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<a>>, State> ma)
      {
        // Keeps the reader for later calls. Constructing the object does not run it.
        this.ma = ma;
      }
    }
  }
}
