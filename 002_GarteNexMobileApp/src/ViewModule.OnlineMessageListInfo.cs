/*
 * Defines small function objects that take the message-list view environment and either read one
 * value from it or lift values into the view's Writer-of-Result form. NowSelector and
 * StateSelectorForMessageList pull Now or State straight out of the environment. The Result
 * classes wrap a Reader, run it against the same environment and return its value as Ok with an
 * empty view output, while ConstantUnitResult ignores the environment and hands back a Writer it
 * was built with. OnlineMessageListInfo holds a message-list key together with two Reader steps
 * whose Writers carry a Unit and a State result, the same types that ConstantUnitResult and
 * StateResult produce. None of the shown Invoke methods write to their fields, so each object can
 * be invoked repeatedly with the same outcome for the same environment.
 */
namespace GarteNex.Mobile.App;

using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

public static partial class ViewModule
{
    /// <summary>
    /// Turns a Reader that yields the authenticated identity into a view step: given an
    /// environment, it returns a Writer whose result is Ok of that identity. It never builds the
    /// Error case itself, so any failure can only surface as an exception thrown by the wrapped
    /// reader.
    /// </summary>
    [Serializable]
    internal sealed class IdentityResultForMessageList : FSharpFunc<
        ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,
        Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<AuthenticatedIdentity,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
    {
        /// <summary>
        /// The wrapped reader, set by the constructor and run again on every Invoke with the
        /// caller's environment rather than once up front.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Reader <ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,AuthenticatedIdentity> ma;

        /// <summary>
        /// Only stores the reader, so nothing reads the environment until Invoke is called.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal IdentityResultForMessageList(Reader <ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,AuthenticatedIdentity> ma)
        {
            this.ma = ma;
        }
        /// <summary>
        /// Reads first, then wraps the value; the environment passed here is the only input the
        /// result depends on.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<AuthenticatedIdentity,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> Invoke(ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>> environment)
        {
            // Runs the reader against the environment given to this call, so the identity comes
            // from whatever the caller supplies, not from a value captured earlier.
            var a = ma.Reader.Invoke(environment);
            // Pairs Ok of the identity with the ViewOutput from Monoid.Empty, so this step
            // supplies a value but writes no view output of its own; an identity read from the
            // environment comes back unchanged inside Ok with nothing written.
            return new Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<AuthenticatedIdentity,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>(FSharpResult<AuthenticatedIdentity,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>.NewOk(a), Monoid.Empty<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>>());
        }
    }

    /// <summary>
    /// Reads the current time from the environment's Now field, so a view sees the time the
    /// environment carries instead of calling the system clock.
    /// </summary>
    [Serializable]
    internal sealed class NowSelector : FSharpFunc<
        ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,DateTimeOffset>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NowSelector() : base()
        {
        }
        /// <summary>
        /// A pure projection: the same environment always gives the same timestamp.
        /// </summary>
        public override DateTimeOffset Invoke(ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>> viewEnvironment)
        {
            return viewEnvironment.Now;
        }

        /// <summary>
        /// One shared instance; the class has no fields, so every caller can reuse it.
        /// </summary>
        internal static readonly ViewModule.NowSelector Instance =
            new ViewModule.NowSelector();
    }

    /// <summary>
    /// Same shape as IdentityResultForMessageList, for the current time.
    /// </summary>
    [Serializable]
    internal sealed class NowResult : FSharpFunc<
        ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,
        Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<DateTimeOffset,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
    {
        /// <summary>
        /// Reader whose DateTimeOffset result becomes the Ok value on each Invoke.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Reader <ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,DateTimeOffset> ma;

        /// <summary>
        /// Stores the reader without running it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NowResult(Reader <ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,DateTimeOffset> ma)
        {
            this.ma = ma;
        }
        public override Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<DateTimeOffset,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> Invoke(ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>> environment)
        {
            // If the reader returns the environment's Now, as NowSelector does, the Ok value is
            // exactly that timestamp.
            var a = ma.Reader.Invoke(environment);
            // Always Ok with empty output, as in IdentityResultForMessageList.
            return new Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<DateTimeOffset,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>(FSharpResult<DateTimeOffset,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>.NewOk(a), Monoid.Empty<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>>());
        }
    }

    /// <summary>
    /// Returns the same stored Writer with a Unit result on every call and ignores the environment.
    /// Its input and output types match the environment and Writer types held by
    /// OnlineMessageListInfo.ma.
    /// </summary>
    [Serializable]
    internal sealed class ConstantUnitResult : FSharpFunc<
        ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,
        Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
    {
        /// <summary>
        /// The fixed Writer to hand back; whether it holds Ok or Error, and what output it carries,
        /// is decided by whoever constructs this object.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Writer <ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> a;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ConstantUnitResult(Writer <ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> a)
        {
            this.a = a;
        }
        /// <summary>
        /// The parameter is named as unused and is never read.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> Invoke(ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>> _arg1)
        {
            // Two different environments therefore get back the same stored Writer.
            return a;
        }
    }

    /// <summary>
    /// Projects the app State out of the environment; like NowSelector it has no fields and is
    /// shared through Instance.
    /// </summary>
    [Serializable]
    internal sealed class StateSelectorForMessageList : FSharpFunc<
        ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,State>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal StateSelectorForMessageList() : base()
        {
        }
        /// <summary>
        /// Returns the environment's State as is, without copying or checking it.
        /// </summary>
        public override State Invoke(ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>> viewEnvironment)
        {
            return viewEnvironment.State;
        }

        /// <summary>
        /// Single reusable instance of this stateless selector.
        /// </summary>
        internal static readonly ViewModule.StateSelectorForMessageList Instance =
            new ViewModule.StateSelectorForMessageList();
    }

    /// <summary>
    /// Same shape as IdentityResultForMessageList, for the app state.
    /// </summary>
    [Serializable]
    internal sealed class StateResult : FSharpFunc<
        ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,
        Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<State,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
    {
        /// <summary>
        /// Reader whose State result becomes the Ok value; it is evaluated afresh on each Invoke,
        /// so a different environment can yield a different State.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Reader <ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,State> ma;

        /// <summary>
        /// Stores the reader without running it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal StateResult(Reader <ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,State> ma)
        {
            this.ma = ma;
        }
        public override Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<State,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> Invoke(ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>> environment)
        {
            var a = ma.Reader.Invoke(environment);
            // Always Ok with empty output, as in IdentityResultForMessageList.
            return new Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<State,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>(FSharpResult<State,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>.NewOk(a), Monoid.Empty<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>>());
        }
    }

    [Serializable]
    internal sealed partial class OnlineMessageListInfo : FSharpFunc<
        ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,
        Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<EntityInfo<string,Versioned<DynamicVersion<Int64Version>,GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
    {
        /// <summary>
        /// The message-list key this instance is built for; the class's result is an EntityInfo
        /// keyed by string that holds a versioned result set of online-message keys.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Shared.T.OnlineMessageList.Key key;

        /// <summary>
        /// Reader producing a Writer with a Unit result; its element types are the same as those
        /// ConstantUnitResult returns.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Reader <ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> ma;

        /// <summary>
        /// Reader producing a Writer with a State result, the same Writer type that StateResult
        /// returns with the app State as its Ok value.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Reader <ViewEnvironment<State,Unit,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<State,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> mb;
    }
}
