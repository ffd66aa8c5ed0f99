/*
 * Builds a view description for an environment that carries State, an authenticated identity and a
 * DateTimeOffset clock, with the F# Reader/Writer/Result types consumed from C#. info wraps an
 * identity projection in IdentityReader, lifts that into a ViewInfo, and passes that ViewInfo's
 * ViewInfo member together with the shared builder to RequireIdentity, which produces the View.
 * The selector classes are stateless singleton functions that each project one field of the
 * environment. The matching reader classes turn such a projection into a Writer holding an Ok
 * result and an empty output. ConstantWriter returns a stored Writer whatever the environment.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App.Actions.Chat.Messages;

public static partial class ViewModule
{
    /// <summary>
    /// Nothing is read from the environment here: each step only wraps function objects, so the
    /// identity is looked up only when the returned Reader is invoked with a concrete environment.
    /// The identity wrapper must be built before the final ViewInfo, because RequireIdentity
    /// receives identityView as a constructor argument.
    /// </summary>
    public static ViewInfo<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View> info<TEnvA, TEnvB, TOutput, TValueA, TValueB, TErrorA, TErrorB, TErrorC>()
    {
        // The shared builder is captured by RequireIdentity rather than applied here.
        ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
        // Wraps the stateless singleton projection, so no per-call closure state is created for
        // reading the identity.
        var identityReader = new Reader<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, AuthenticatedIdentity>(IdentitySelector<TEnvA, TEnvB>.Instance);
        // Lifts the plain projection into the Reader-of-Writer-of-Result shape that ViewInfo
        // expects, with the error and output types fixed to those of the final view so the two
        // infos can be combined.
        var identityInfo = new ViewInfo<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, AuthenticatedIdentity>(
            new Reader<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                new IdentityReader<TEnvA, TEnvB, TOutput, TValueA, TValueB, TErrorA, TErrorB, TErrorC>(identityReader)));
        // This value, not identityInfo itself, is what RequireIdentity is given.
        var identityView = identityInfo.ViewInfo;
        // The outer Reader has the same environment, output and error types as identityInfo; only
        // the result type changes from AuthenticatedIdentity to View.
        return new ViewInfo<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>, View>(
            new Reader<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>(
                new RequireIdentity<TEnvA, TEnvB, TOutput, TValueA, TValueB, TErrorA, TErrorB, TErrorC>(builder, identityView)));
    }

    /// <summary>
    /// Static Instance is created once per closed TEnvA/TEnvB pair, which is safe to share because
    /// the class holds no fields.
    /// </summary>
    [Serializable]
    internal sealed class IdentitySelector<TEnvA, TEnvB> : FSharpFunc<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, AuthenticatedIdentity>
    {
        internal static readonly IdentitySelector<TEnvA, TEnvB> Instance = new IdentitySelector<TEnvA, TEnvB>();

        internal IdentitySelector()
        {
        }

        /// <summary>
        /// Returns viewEnvironment.Identity as stored; no check or conversion is applied.
        /// </summary>
        public override AuthenticatedIdentity Invoke(ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB> viewEnvironment) =>
            viewEnvironment.Identity;
    }

    /// <summary>
    /// The Writer pairs a Result with accumulated view output. For an environment whose Identity is
    /// X, Invoke yields Ok X and the empty output, so this step can neither fail nor emit output.
    /// </summary>
    [Serializable]
    internal sealed class IdentityReader<TEnvA, TEnvB, TOutput, TValueA, TValueB, TErrorA, TErrorB, TErrorC> : FSharpFunc<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Set only by the constructor in the shown code; Invoke calls its inner Reader function on
        /// each invocation rather than caching the identity.
        /// </summary>
        public Reader<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, AuthenticatedIdentity> reader;

        internal IdentityReader(Reader<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, AuthenticatedIdentity> reader)
        {
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB> environment)
        {
            // Reads through the wrapped Reader's function, so any projection supplied to the
            // constructor is honoured, not just IdentitySelector.
            AuthenticatedIdentity identity = reader.Reader.Invoke(environment);
            // Result comes first and output second in the Writer constructor; Monoid.Empty
            // supplies the identity output value so that combining this step with others adds
            // nothing.
            return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(identity),
                Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>>());
        }
    }

    /// <summary>
    /// Same singleton pattern as IdentitySelector, projecting the Now field instead.
    /// </summary>
    [Serializable]
    internal sealed class NowSelector<TEnvA, TEnvB> : FSharpFunc<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, DateTimeOffset>
    {
        internal static readonly NowSelector<TEnvA, TEnvB> Instance = new NowSelector<TEnvA, TEnvB>();

        internal NowSelector()
        {
        }

        public override DateTimeOffset Invoke(ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB> viewEnvironment) =>
            viewEnvironment.Now;
    }

    /// <summary>
    /// Mirrors IdentityReader for the DateTimeOffset field. The time is whatever the environment
    /// holds, so two invocations with the same environment give the same Ok value.
    /// </summary>
    [Serializable]
    internal sealed class NowReader<TEnvA, TEnvB, TOutput, TValueA, TValueB, TErrorA, TErrorB, TErrorC> : FSharpFunc<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        public Reader<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, DateTimeOffset> reader;

        internal NowReader(Reader<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, DateTimeOffset> reader)
        {
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB> environment)
        {
            // No clock is queried here; the value comes entirely from the environment.
            DateTimeOffset now = reader.Reader.Invoke(environment);
            return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                FSharpResult<DateTimeOffset, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(now),
                Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>>());
        }
    }

    /// <summary>
    /// Ignores its argument: invoking it with any environment returns the same Writer instance that
    /// was passed to the constructor, including whatever result and output it already carries.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriter<TEnvA, TEnvB, TOutput, TValueA, TValueB, TErrorA, TErrorB, TErrorC> : FSharpFunc<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        /// <summary>
        /// Returned as is on every Invoke, so a change to this field changes every later result.
        /// </summary>
        public Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> value;

        internal ConstantWriter(Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> value)
        {
            this.value = value;
        }

        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB> environment) =>
            value;
    }

    /// <summary>
    /// Same singleton pattern, projecting the State component of the environment.
    /// </summary>
    [Serializable]
    internal sealed class StateSelector<TEnvA, TEnvB> : FSharpFunc<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, State>
    {
        internal static readonly StateSelector<TEnvA, TEnvB> Instance = new StateSelector<TEnvA, TEnvB>();

        internal StateSelector()
        {
        }

        public override State Invoke(ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB> viewEnvironment) =>
            viewEnvironment.State;
    }

    /// <summary>
    /// Mirrors IdentityReader for State: the projected state comes back as Ok with the empty
    /// output, so reading the state never produces a ViewError.
    /// </summary>
    [Serializable]
    internal sealed class StateReader<TEnvA, TEnvB, TOutput, TValueA, TValueB, TErrorA, TErrorB, TErrorC> : FSharpFunc<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>>
    {
        public Reader<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, State> reader;

        internal StateReader(Reader<ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB>, State> reader)
        {
            this.reader = reader;
        }

        /// <summary>
        /// The State object from the environment is placed in the result as returned by the reader,
        /// without being modified.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>> Invoke(ViewEnvironment<State, TEnvA, AuthenticatedIdentity, DateTimeOffset, TEnvB> environment)
        {
            State state = reader.Reader.Invoke(environment);
            return new Writer<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>, FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>>(
                FSharpResult<State, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, TErrorC>>.NewOk(state),
                Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TValueA, TValueB>>>());
        }
    }
}
