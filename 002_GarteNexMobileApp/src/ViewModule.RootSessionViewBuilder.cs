/*
 * Defines small F# function objects for a view pipeline that reads a shared view environment and
 * yields a writer pairing a result with accumulated view output. The reader-style classes take the
 * environment and return that writer, with an error result typed as view errors. ReaderLift turns
 * a plain environment reader, such as EnvironmentValueGetter, into that writer form. IdentifyToken
 * and SessionViewBuilder capture values so later calls can use a session key, its versioned state
 * and a builder. The two constant-writer classes return the same captured writer whatever
 * environment they get.
 */
#pragma warning disable 8794
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using static GarteNex.Shared.MobileUserSession;
using GarteNex.T.MobileUserSession;
using State = GarteNex.Mobile.App.Shared.State;

namespace GarteNex.Mobile.App
{
  public static partial class ViewModule
  {
    [Serializable]
    internal sealed partial class SessionStateReader : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Versioned<Int64Version, State<Unit, Token>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
      /// <summary>
      /// Reader held by this function; its success value wraps the versioned session state in
      /// EntityInfo, while this class's declared result carries the versioned state without that
      /// wrapper.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, State<Unit, Token>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader;

      /// <summary>
      /// Stores the given reader as is, with no null check, so a null reader is only seen when it
      /// is used.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SessionStateReader(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, State<Unit, Token>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> reader)
      {
        this.reader = reader;
      }
    }

    /// <summary>
    /// Function that projects the environment onto its Value member, for use where a plain
    /// environment reader is expected.
    /// </summary>
    [Serializable]
    internal sealed class EnvironmentValueGetter : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, AppViewEnvironmentValue<Unit>>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal EnvironmentValueGetter()
      {
      }

      /// <summary>
      /// Returns the Value of the given environment directly, with no copying or validation, so a
      /// null environment raises here.
      /// </summary>
      public override AppViewEnvironmentValue<Unit> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> viewEnvironment)
      {
        return viewEnvironment.Value;
      }

      /// <summary>
      /// One shared instance is enough because the class holds no fields and its Invoke depends
      /// only on its argument.
      /// </summary>
      internal static readonly EnvironmentValueGetter Instance = new EnvironmentValueGetter();
    }

    /// <summary>
    /// Lifts a reader that cannot fail and writes nothing into the pipeline's writer-of-result
    /// shape.
    /// </summary>
    [Serializable]
    internal sealed class ReaderLift : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<AppViewEnvironmentValue<Unit>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
      /// <summary>
      /// Plain reader from environment to environment value; its Reader function is called once per
      /// Invoke.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, AppViewEnvironmentValue<Unit>> ma;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReaderLift(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, AppViewEnvironmentValue<Unit>> ma)
      {
        this.ma = ma;
      }

      /// <summary>
      /// Each call reads the value anew from the environment it is given, so results follow the
      /// environment rather than being cached.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<AppViewEnvironmentValue<Unit>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
      {
        // Runs the wrapped reader on this environment; any exception it throws passes straight out
        // of Invoke.
        AppViewEnvironmentValue<Unit> value = ma.Reader.Invoke(environment);
        // Wraps the value as Ok and pairs it with the monoid's empty output, so the lift adds
        // nothing to the view output when combined and never yields an error.
        return new Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<AppViewEnvironmentValue<Unit>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>(FSharpResult<AppViewEnvironmentValue<Unit>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>.NewOk(value), Monoid.Empty<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>>());
      }
    }

    /// <summary>
    /// Function that tags each token with one key captured at construction.
    /// </summary>
    [Serializable]
    internal sealed class IdentifyToken : FSharpFunc<Token, Identified<Key, Token>>
    {
      /// <summary>
      /// Key attached to every token this instance receives, for example key K turns tokens T1 and
      /// T2 into (K, T1) and (K, T2).
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Key key;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal IdentifyToken(Key key)
      {
        this.key = key;
      }

      /// <summary>
      /// Builds a new Identified pair from the stored key and the given token; the token is not
      /// inspected.
      /// </summary>
      public override Identified<Key, Token> Invoke(Token value)
      {
        return new Identified<Key, Token>(key, value);
      }
    }

    /// <summary>
    /// Environment-ignoring function that always returns the writer captured at construction.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriterFirst : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
      /// <summary>
      /// Writer with a Unit result returned unchanged on every call, whether it holds Ok or an
      /// error.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ConstantWriterFirst(Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer)
      {
        this.writer = writer;
      }

      /// <summary>
      /// The environment parameter is not read; every call returns the same writer instance.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> _environment)
      {
        return writer;
      }
    }

    /// <summary>
    /// Same shape and behaviour as ConstantWriterFirst: the captured writer is returned for any
    /// environment.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriterSecond : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
      /// <summary>
      /// Writer handed back unchanged by every Invoke of this instance.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ConstantWriterSecond(Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> writer)
      {
        this.writer = writer;
      }

      /// <summary>
      /// Ignores the environment and returns the stored writer, so its output and result are fixed
      /// when the instance is built.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> _environment)
      {
        return writer;
      }
    }

    [Serializable]
    internal sealed partial class SessionViewBuilder : FSharpFunc<AppViewEnvironmentValue<Unit>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
      /// <summary>
      /// Key of the session this builder works on.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Key session;

      /// <summary>
      /// Session state together with its Int64 version, as captured when this builder was created.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public Versioned<Int64Version, State<Unit, Token>> sessionVersionedState;

      /// <summary>
      /// ViewInfo builder shared with the code that created this instance; it is stored by
      /// reference, not copied.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;

      /// <summary>
      /// Environment captured at construction; this builder itself takes only the environment value
      /// as argument, so this is its route to the rest of the environment.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment;

      /// <summary>
      /// Stores all four captured values as given, with no checks, so the fields reflect the
      /// caller's values at construction.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SessionViewBuilder(Key session, Versioned<Int64Version, State<Unit, Token>> sessionVersionedState, ViewInfo.Builder builder, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment)
      {
        this.session = session;
        this.sessionVersionedState = sessionVersionedState;
        this.builder = builder;
        this.environment = environment;
      }
    }
  }
}
