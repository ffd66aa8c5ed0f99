/*
 * Holds small function objects that act as steps of a view computation: each takes a view
 * environment (state, location, identity, time and an app value) and, except GetState, returns a
 * Writer that pairs an FSharpResult with accumulated ViewOutput. The identity and state steps run
 * a stored reader on the environment and wrap its value as Ok. The Return classes ignore the
 * environment and hand back a Writer fixed at construction. ReadSession runs two stored readers on
 * one environment through Then and turns the second one's value and a session key into entity
 * info. Steps that build their own Writer give it empty output.
 */
namespace GarteNex.Mobile.App;
using System;
using System.Collections.Immutable;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;

public static partial class ViewModule
{
    internal sealed partial class IdentityReaderAsViewStep<d, e, f, a, b, c> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Mobile.App.Shared.Identity, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Turns a plain identity lookup into a full view step. Nothing here can produce an Error,
        /// so any failure or output must come from elsewhere in the chain.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Mobile.App.Shared.Identity, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
        {
            // The reader in ma is applied to the very environment this step received, so the
            // identity matches the rest of the view pass.
            GarteNex.Mobile.App.Shared.Identity identity = ma.Reader.Invoke(environment);
            // Wraps the identity as Ok and pairs it with Monoid.Empty for the output. When this
            // Writer's output is combined with other steps' output, the empty value leaves theirs
            // as it was.
            return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Mobile.App.Shared.Identity, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(FSharpResult<GarteNex.Mobile.App.Shared.Identity, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>.NewOk(identity), GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>>());
        }
    }

    /// <summary>
    /// A constant step that returns its stored Writer for any environment. It fits where the chain
    /// needs a Unit-result step whose outcome and output are already known.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnit<d, e, f, T3, b, c> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The fixed Writer handed back on every call. Whatever Ok or Error and output it holds at
        /// construction is returned unchanged, once per call.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> result;

        /// <summary>
        /// Stores the Writer as given. No check is made here, so a Writer holding an Error is
        /// returned each time, just like one holding Ok.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReturnUnit(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// The parameter _arg1 is never read. Calling this step twice with different environments
        /// yields the same stored Writer both times.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>> _arg1) => result;
    }

    /// <summary>
    /// A projection from the view environment to its State, with no Writer or Result around it.
    /// This makes it fit for use as the body of a Reader, such as the ma that ReadState expects.
    /// </summary>
    [Serializable]
    internal sealed class GetState<a> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Mobile.App.Shared.State>
    {
        /// <summary>
        /// One shared instance per type argument a. The class has no fields, so every caller can
        /// reuse it and no per-use allocation is needed.
        /// </summary>
        internal static readonly GetState<a> Instance = new GetState<a>();

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal GetState()
        {
        }

        /// <summary>
        /// Returns the environment's State as it is, with no copy and no check. Two steps that read
        /// it in the same pass see the same value.
        /// </summary>
        public override GarteNex.Mobile.App.Shared.State Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> viewEnvironment) => viewEnvironment.State;
    }

    /// <summary>
    /// Lifts a Reader that yields State into a view step that yields Ok(State) with empty output.
    /// It mirrors the identity step but for State.
    /// </summary>
    [Serializable]
    internal sealed class ReadState<d, e, f, a, b, c> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The reader applied to the environment on each call. It is set once by the constructor,
        /// and the step has no other input.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Mobile.App.Shared.State> ma;

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReadState(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Mobile.App.Shared.State> ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// Works in two stages: it reads the State from the environment, then builds the Writer
        /// around it. There is no branch, so the result is always Ok.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
        {
            // Runs the stored reader with the incoming environment. If that reader is GetState's
            // Instance, this is just environment.State.
            GarteNex.Mobile.App.Shared.State state = ma.Reader.Invoke(environment);
            // Wraps the state in Ok and attaches Monoid.Empty, so this step adds nothing to the
            // accumulated view output.
            return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>.NewOk(state), GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>>());
        }
    }

    /// <summary>
    /// Builds a view step whose Ok value is the entity info for a mobile user session. It combines
    /// a fixed key with the value produced by mb, after first running ma.
    /// </summary>
    [Serializable]
    internal sealed class ReadSession<d, e, f, a, b, c> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The session key passed to EntityInfo__ together with mb's value. It is set once in the
        /// constructor and is the same on every call of this step.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Shared.MobileUserSession.Key key;

        /// <summary>
        /// The first reader. It yields a Writer whose Result carries Unit, so only its outcome and
        /// output matter to Then; Invoke discards its value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> ma;

        /// <summary>
        /// The second reader, run in Then's continuation after ma. Its Ok value is the one that,
        /// with key, forms the entity info.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> mb;

        /// <summary>
        /// Stores key, ma and mb with no checks. Invoke needs all three, and both readers receive
        /// the same environment there.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReadSession(GarteNex.Shared.MobileUserSession.Key key, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> ma, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>> mb)
        {
            this.key = key;
            this.ma = ma;
            this.mb = mb;
        }
        /// <summary>
        /// Runs ma on the environment and passes its Writer to Then. The first continuation ignores
        /// the Unit and runs mb on the same environment, again through Then. The inner continuation
        /// calls EntityInfo__ with key and mb's value, wraps the result as Ok and pairs it with
        /// Monoid.Empty. Whether errors stop the chain and how the outputs of ma and mb are
        /// combined is decided by Then. This step adds no output of its own.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            Then(ma.Reader.Invoke(environment), _ => Then(mb.Reader.Invoke(environment), state => new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(EntityTargetModule.T.MobileUserSession.TStoredEntityTarget.EntityInfo__(key, state)), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>())));
    }

    /// <summary>
    /// A constant step like ReturnUnit, but its stored Result carries a versioned mobile user
    /// session State instead of Unit.
    /// </summary>
    [Serializable]
    internal sealed class ReturnSessionState<d, e, f, T3, b, c> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The prepared Writer returned on each call, holding either the versioned session state or
        /// an error, plus whatever output it was built with.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> result;

        /// <summary>
        /// Takes the finished Writer as it is. Any Error in it is passed on unchanged each time the
        /// step runs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReturnSessionState(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Ignores the environment. Every call returns the same stored Writer, whatever view state,
        /// location, identity or time is passed in.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>> _arg1) => result;
    }

    /// <summary>
    /// Has the same shape and behaviour as ReturnUnit: a constant step with a Unit result. It is a
    /// separate class with its own type parameters, so instances of the two are not
    /// interchangeable.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitFinal<d, e, f, T3, b, c> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The Writer returned unchanged by Invoke. Its output is reused as it is on each call and
        /// is never rebuilt.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> result;

        /// <summary>
        /// Stores the given Writer. Nothing here validates or copies it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ReturnUnitFinal(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Returns the stored Writer and does not read _arg1, so the result cannot depend on the
        /// environment.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>, FSharpResult<global::Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>> _arg1) => result;
    }
}
