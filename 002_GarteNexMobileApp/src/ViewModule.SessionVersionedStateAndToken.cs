/*
 * Supplies the function objects that a mobile-session view composes: steps that take the view
 * environment and return a Writer holding view output plus an Ok or error result.
 * EnvironmentValueOfRootEnvironment reads the environment's value, and
 * EnvironmentValueReaderAsViewStep lifts such a plain reader into a step that cannot fail and adds
 * no output. SessionStateOfEntityInfoReader turns an entity-info step into one whose result is the
 * versioned session state. The two constant writers ignore the environment and return a fixed
 * result. IdentifyTokenBySession pairs a token with a session key, and
 * SessionNotificationTokenUpdate holds a session key, its versioned state, a builder and the
 * environment for use with an environment value.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Mvu = GarteNex.Platform.Mvu;
using _MobileUserSession = GarteNex.T.MobileUserSession;
using _SharedMobileUserSession = GarteNex.Shared.MobileUserSession;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    // Functions

    [Serializable]
    internal sealed class SessionStateOfEntityInfoReader<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Versioned<Int64Version, _MobileUserSession.State<Unit, _SharedMobileUserSession.Token>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The step to run. Its Ok value is an EntityInfo keyed by string whose payload is the
        /// versioned session state, while Invoke's declared result carries only that versioned
        /// state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, Versioned<Int64Version, _MobileUserSession.State<Unit, _SharedMobileUserSession.Token>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        [DebuggerNonUserCode]
        internal SessionStateOfEntityInfoReader(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, Versioned<Int64Version, _MobileUserSession.State<Unit, _SharedMobileUserSession.Token>>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader)
        {
            this.reader = reader;
        }
        /// <summary>
        /// The stored reader is put into a ViewInfo and passed through EntityViewInfo.success. The
        /// reader of the resulting ViewInfo is then run with the same environment, and its writer
        /// is returned. By the declared types, the Ok value changes from the EntityInfo to the
        /// Versioned session state it holds.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
            EntityViewInfo.success(new ViewInfo<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>, EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>>(reader)).ViewInfo.Reader.Invoke(environment);
    }

    /// <summary>
    /// Stateless projection from a view environment to its Value. It holds no fields, so one shared
    /// instance per type argument is enough.
    /// </summary>
    [Serializable]
    internal sealed class EnvironmentValueOfRootEnvironment<a> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, AppViewEnvironmentValue<a>>
    {
        [DebuggerNonUserCode]
        internal EnvironmentValueOfRootEnvironment()
        {
        }

        public override AppViewEnvironmentValue<a> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> viewEnvironment)
        {
            return viewEnvironment.Value;
        }

        /// <summary>
        /// One shared instance for each a, so callers need not allocate a new reader each time they
        /// need the environment value.
        /// </summary>
        internal static readonly EnvironmentValueOfRootEnvironment<a> dah = new EnvironmentValueOfRootEnvironment<a>();
    }

    /// <summary>
    /// Adapts a plain environment reader into a view step with the same Writer-and-Result shape as
    /// the other steps. This lets it be chained with steps that may fail or emit output.
    /// </summary>
    [Serializable]
    internal sealed class EnvironmentValueReaderAsViewStep<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<AppViewEnvironmentValue<a>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, AppViewEnvironmentValue<a>> ma;

        [DebuggerNonUserCode]
        internal EnvironmentValueReaderAsViewStep(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, AppViewEnvironmentValue<a>> ma)
        {
            this.ma = ma;
        }

        public override Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<AppViewEnvironmentValue<a>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            // The wrapped reader is run against the same environment the whole view receives; with
            // the dah instance of EnvironmentValueOfRootEnvironment this yields environment.Value unchanged.
            AppViewEnvironmentValue<a> value = ma.Reader.Invoke(environment);
            // The value is always wrapped in Ok and paired with Monoid.Empty for the output. When
            // this log is combined with other steps' output, this step adds nothing and never
            // produces a ViewError.
            return new Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<AppViewEnvironmentValue<a>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<AppViewEnvironmentValue<a>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(value), Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
        }
    }

    /// <summary>
    /// Tags each token it receives with one captured session key. The result is an Identified pair
    /// whose key is the same for every call on this instance.
    /// </summary>
    [Serializable]
    internal sealed class IdentifyTokenBySession : FSharpFunc<_SharedMobileUserSession.Token, Identified<_SharedMobileUserSession.Key, _SharedMobileUserSession.Token>>
    {
        /// <summary>
        /// Key paired with each token. Unlike the readonly fields of the other types, it is a
        /// public mutable field, so assigning it changes the key used by later Invoke calls.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public _SharedMobileUserSession.Key key;

        [DebuggerNonUserCode]
        internal IdentifyTokenBySession(_SharedMobileUserSession.Key key)
        {
            this.key = key;
        }

        public override Identified<_SharedMobileUserSession.Key, _SharedMobileUserSession.Token> Invoke(_SharedMobileUserSession.Token value)
        {
            return new Identified<_SharedMobileUserSession.Key, _SharedMobileUserSession.Token>(key, value);
        }
    }

    /// <summary>
    /// Turns an already computed writer into a view step. The environment argument is ignored, and
    /// each call returns the same writer, log and result included.
    /// </summary>
    [Serializable]
    internal sealed class ConstantNotificationTokenUpdateWriter<d, e, f, T3, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer;

        [DebuggerNonUserCode]
        internal ConstantNotificationTokenUpdateWriter(Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// The writer is returned as is, so its output is neither repeated nor cleared here.
        /// Whether it holds Ok of Unit or an error was settled when it was built.
        /// </summary>
        public override Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
        {
            return writer;
        }
    }

    [Serializable]
    internal sealed class ConstantNoNotificationTokenUpdateWriter<d, e, f, T3, b, c> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public readonly Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer;

        [DebuggerNonUserCode]
        internal ConstantNoNotificationTokenUpdateWriter(Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// Same as ConstantNotificationTokenUpdateWriter: the captured writer is returned for any environment, so the log and Ok or
        /// error it holds pass through unchanged.
        /// </summary>
        public override Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
        {
            return writer;
        }
    }

    [Serializable]
    internal sealed partial class SessionNotificationTokenUpdate<d, e, f, a, b, c> : FSharpFunc<AppViewEnvironmentValue<a>, Writer<GarteNex.Platform.Mvu.ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// This function maps an environment value to a step with a Unit result. The four fields
        /// below are the context it holds, all set together by the constructor. This one is the key
        /// of the session concerned.
        /// </summary>
        public _SharedMobileUserSession.Key session;

        /// <summary>
        /// Versioned state of that session, holding a Unit part and the shared session Token,
        /// tagged with an Int64Version.
        /// </summary>
        public Versioned<Int64Version, _MobileUserSession.State<Unit, _SharedMobileUserSession.Token>> sessionVersionedState;

        /// <summary>
        /// The builder passed to the constructor, stored under this name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder dai;

        /// <summary>
        /// The same ViewEnvironment the enclosing view received, kept so that later work can see
        /// the whole environment and not only the AppViewEnvironmentValue passed to Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment;

        /// <summary>
        /// No checks are made here, so null or default arguments are stored as given.
        /// </summary>
        [DebuggerNonUserCode]
        internal SessionNotificationTokenUpdate(_SharedMobileUserSession.Key session, Versioned<Int64Version, _MobileUserSession.State<Unit, _SharedMobileUserSession.Token>> sessionVersionedState, ViewInfo.Builder builder, ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            this.session = session;
            this.sessionVersionedState = sessionVersionedState;
            dai = builder;
            this.environment = environment;
        }
    }
}
