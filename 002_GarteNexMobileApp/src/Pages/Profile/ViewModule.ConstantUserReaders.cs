/*
 * Defines small function objects, each an F# FSharpFunc, for building a view that yields a
 * versioned mobile-user state or a ViewError. Most of them are constant readers: each takes a view
 * environment, ignores it, and returns a Writer built in advance. That lets an already known
 * result sit in a chain of environment-dependent steps. ThenReader holds two readers over the same
 * environment, one whose success is Unit and one whose success is the versioned user.
 * ProfileEntityView takes the environment up front and is itself a function from entity info to
 * the same Writer-and-result shape. Every type here fixes the error to ViewError with
 * EntityStatusView parameters, so their results fit together.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.P.MobileUser;
using AppState = GarteNex.Mobile.App.Shared.State;
using VersionedUser = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;


namespace GarteNex.Mobile.App.Pages.Profile;


public static partial class ViewModule
{
    /// <summary>
    /// Wraps one fixed Writer, whose result is either the versioned user or a ViewError, as a
    /// function of the view environment.
    /// </summary>
    [Serializable]
    internal sealed class ConstUserReaderA<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        /// <summary>
        /// The constructor sets this field, but it is public and not readonly, so assigning it
        /// later changes what every later Invoke call returns.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> result;

        [DebuggerNonUserCode]
        internal ConstUserReaderA(Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// The environment argument is never read. Two calls with different environments, for
        /// instance different route parameters, return the same stored Writer reference, and null
        /// if null was stored.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> _arg1)
        {
            return result;
        }
    }

    /// <summary>
    /// Follows the same constant pattern as ConstUserReaderA, except that its Writer's success
    /// value is Unit. It suits a step that only contributes output or an error, not data.
    /// </summary>
    [Serializable]
    internal sealed class ConstUnitReader<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> result;

        [DebuggerNonUserCode]
        internal ConstUnitReader(Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Returns the stored Writer unchanged, whatever environment is passed in.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> _arg1)
        {
            return result;
        }
    }

    [Serializable]
    internal sealed partial class ThenReader<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        /// <summary>
        /// First reader, whose success carries only Unit. It takes the same environment type as mb
        /// and has the same error parameters g and h.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> ma;

        /// <summary>
        /// Second reader, which yields the versioned user. It shares the output parameters d, e and
        /// f with ma, so the Writers both readers produce have the same output type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> mb;

        /// <summary>
        /// Stores both readers exactly as given, with no null checks.
        /// </summary>
        [DebuggerNonUserCode]
        internal ThenReader(Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> ma, Reader<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }
    }

    /// <summary>
    /// Has the same signature and behavior as ConstUserReaderA: it returns a fixed versioned-user
    /// Writer for any environment.
    /// </summary>
    [Serializable]
    internal sealed class ConstUserReaderB<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> result;

        [DebuggerNonUserCode]
        internal ConstUserReaderB(Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Discards the environment and returns whatever the field holds at call time.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> _arg1)
        {
            return result;
        }
    }

    /// <summary>
    /// Another constant reader with the same signature as ConstUserReaderA and ConstUserReaderB.
    /// Its Invoke returns the stored Writer whatever environment it receives.
    /// </summary>
    [Serializable]
    internal sealed class ConstUserReaderC<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> result;

        [DebuggerNonUserCode]
        internal ConstUserReaderC(Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> result)
        {
            this.result = result;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> _arg1)
        {
            return result;
        }
    }

    /// <summary>
    /// Matches the other ConstUserReader classes: it holds one Writer carrying either the versioned
    /// user or a ViewError, and hands it back on every Invoke.
    /// </summary>
    [Serializable]
    internal sealed class ConstUserReaderD<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> result;

        [DebuggerNonUserCode]
        internal ConstUserReaderD(Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> result)
        {
            this.result = result;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> _arg1)
        {
            return result;
        }
    }

    [Serializable]
    internal sealed partial class ProfileEntityView<TRouteParams, TQueryParams, TMedia, TValidationError, TRequestError, TCreatePayload, TOutputKind, TOutputValue> : FSharpFunc<EntityInfo<string, VersionedUser>, Writer<ViewOutput<EntityTarget, TCreatePayload, AppViewOutputValue<TOutputKind, TOutputValue>>, FSharpResult<VersionedUser, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TValidationError, TRequestError, Unit>>>>
    {
        /// <summary>
        /// Unlike the constant readers, this function's argument is entity info over string and the
        /// versioned user, not the environment. The environment therefore has to be captured here,
        /// at construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia> environment;

        /// <summary>
        /// The route, query and media type parameters appear only in the environment, never in the
        /// function's input or result type. So this constructor argument is what fixes them.
        /// </summary>
        [DebuggerNonUserCode]
        internal ProfileEntityView(ViewEnvironment<AppState, TRouteParams, AuthenticatedIdentity, TQueryParams, TMedia> environment)
        {
            this.environment = environment;
        }
    }
}
