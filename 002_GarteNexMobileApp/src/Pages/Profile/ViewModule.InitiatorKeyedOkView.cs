/*
 * Builds the keyed Ok view of a profile page inside a reader-writer pipeline, where each step is a
 * function from a ViewEnvironment to a Writer that pairs accumulated ViewOutput with a Result
 * whose error is a ViewError. The constant writer classes lift an already computed writer into
 * that reader shape by ignoring the environment. PairProfileWithUpdateStatus holds one reader for
 * the versioned mobile user state and one for the update command status. PageOfProfileAndStatus
 * takes a tuple of exactly those two success values. ProfileOkViewAfterCommandStep runs a Unit
 * step and, on success, uses KeyedProfileOkView to turn the captured state and status into an
 * OkView tagged with the initiator key.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Pages;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using static GarteNex.Shared.Initiator;
using Unit = Microsoft.FSharp.Core.Unit;
using State = GarteNex.Mobile.App.Shared.State;

namespace GarteNex.Mobile.App.Pages.Profile;

public static partial class ViewModule
{
    /// <summary>
    /// Turns a finished Writer carrying a CommandStatus result into a reader step, so a value
    /// computed outside the environment can be sequenced with steps that do read it.
    /// </summary>
    [Serializable]
    internal sealed class ConstantInputStatusWriter<T, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<State, T, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
        FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        /// <summary>
        /// Captured once at construction and never replaced, so every call hands back this same
        /// instance with the same output and the same Ok or Error result.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> writer;

        [DebuggerNonUserCode]
        internal ConstantInputStatusWriter(
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>
                writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>
            Invoke(ViewEnvironment<State, T, AuthenticatedIdentity, b, c> _arg1)
        {
            // The environment argument is never read, so the step gives the same answer under any
            // environment.
            return writer;
        }
    }

    [Serializable]
    internal sealed partial class PairProfileWithUpdateStatus<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
        FSharpResult<ValueTuple<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, CommandStatus<UpdateMobileUserCommandRequest, string>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        /// <summary>
        /// Reader whose success value is the mobile user state together with its Int64Version; a
        /// ViewError here uses the same error type as mb, so the two results can be combined into
        /// one Result.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>,
                Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                    FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
            ma;

        /// <summary>
        /// Reader for the update command status. It shares its environment and output type
        /// parameters with ma, so both can run against one environment and append to one
        /// ViewOutput.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>,
                Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                    FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
            mb;

        /// <summary>
        /// Both readers are stored as given; nothing runs until the function is invoked.
        /// </summary>
        [DebuggerNonUserCode]
        internal PairProfileWithUpdateStatus(
            Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> ma,
            Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }
    }

    /// <summary>
    /// Same lifting as ConstantInputStatusWriter, for a step whose result is Unit on success.
    /// </summary>
    [Serializable]
    internal sealed class ConstantIdleOrAwaitingWriter<T, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<State, T, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        /// <summary>
        /// Shared by every invocation, so the result is fixed when the object is created.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> writer;

        [DebuggerNonUserCode]
        internal ConstantIdleOrAwaitingWriter(
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>
                writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// Ignores the environment argument, so the Unit result and output never depend on the page
        /// state or identity.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>
            Invoke(ViewEnvironment<State, T, AuthenticatedIdentity, b, c> _arg1)
        {
            return writer;
        }
    }

    /// <summary>
    /// Identical in shape to ConstantIdleOrAwaitingWriter. It also ignores the environment and returns its captured writer.
    /// </summary>
    [Serializable]
    internal sealed class ConstantSubmitOrVersionErrorWriter<T, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<State, T, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
        FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        /// <summary>
        /// Built by its caller and reused unchanged; any output it carries is returned again on
        /// every invocation.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> writer;

        [DebuggerNonUserCode]
        internal ConstantSubmitOrVersionErrorWriter(
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>
                writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// Returns the captured writer without reading the environment, exactly like
        /// ConstantIdleOrAwaitingWriter.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>
            Invoke(ViewEnvironment<State, T, AuthenticatedIdentity, b, c> _arg1)
        {
            return writer;
        }
    }

    /// <summary>
    /// Mapping function used with ResultModule.Map to turn a Unit success into the keyed Ok view,
    /// with all its inputs captured up front.
    /// </summary>
    [Serializable]
    internal sealed class KeyedProfileOkView : FSharpFunc<Unit, Identified<Key, OkView>>
    {
        /// <summary>
        /// Key that tags the resulting view, so the view is identified by the initiator and not by
        /// the profile data.
        /// </summary>
        public Key initiator;

        /// <summary>
        /// Status of the UpdateMobileUserCommandRequest, passed into OkView unchanged.
        /// </summary>
        public CommandStatus<UpdateMobileUserCommandRequest, string> status;

        /// <summary>
        /// Only its Item is read; the version number travels here but is dropped when the view is
        /// built.
        /// </summary>
        public Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>> pMobileUserVersionedState;

        [DebuggerNonUserCode]
        internal KeyedProfileOkView(Key initiator, CommandStatus<UpdateMobileUserCommandRequest, string> status, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>> pMobileUserVersionedState)
        {
            this.initiator = initiator;
            this.status = status;
            this.pMobileUserVersionedState = pMobileUserVersionedState;
        }

        /// <summary>
        /// The Unit argument carries nothing. Everything the view needs was captured in the
        /// constructor, so calling it twice yields two equal views.
        /// </summary>
        public override Identified<Key, OkView> Invoke(Unit _arg3)
        {
            GarteNex.P.MobileUser.State<GeorgianAddress> state;

            Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>> versioned3 = pMobileUserVersionedState;
            // Unwraps the state from its version; OkView therefore receives the bare MobileUser
            // state and cannot see which version it came from.
            state = versioned3.Item;

            // For example, with key K, status S and versioned state (v, X), the result is
            // Identified(K, OkView(X, S)).
            return new Identified<Key, OkView>(initiator, new OkView(state, status));
        }
    }

    /// <summary>
    /// Reader step that runs a Unit-producing step and, if it succeeds, replaces its Unit result
    /// with the keyed profile Ok view.
    /// </summary>
    [Serializable]
    internal sealed class ProfileOkViewAfterCommandStep<T, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<State, T, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identified<Key, OkView>,
        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        public Key initiator;

        public CommandStatus<UpdateMobileUserCommandRequest, string> status;

        public Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>> pMobileUserVersionedState;

        /// <summary>
        /// The step whose success gates the Ok view; its error, if any, becomes the error of this
        /// whole step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, T, AuthenticatedIdentity, b, c>,
                Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
            ma;

        [DebuggerNonUserCode]
        internal ProfileOkViewAfterCommandStep(Key initiator, CommandStatus<UpdateMobileUserCommandRequest, string> status, Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>> pMobileUserVersionedState, Reader<ViewEnvironment<State, T, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>> ma)
        {
            this.initiator = initiator;
            this.status = status;
            this.pMobileUserVersionedState = pMobileUserVersionedState;
            this.ma = ma;
        }

        /// <summary>
        /// Runs ma against the same environment it receives, so ma sees exactly the page state and
        /// identity this step was given.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>> Invoke(ViewEnvironment<State, T, AuthenticatedIdentity, b, c> environment)
        {
            Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                    FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>
                        writer = ma.Reader.Invoke(environment);
            // ResultModule.Map calls KeyedProfileOkView only on Ok: Ok(()) becomes
            // Ok(Identified(initiator, OkView(state, status))), while Error e stays Error e with
            // the same ViewError. writer.Output is passed through in both cases, so whatever ma
            // wrote is kept even when the view is not built.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                    FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>
                (Microsoft.FSharp.Core.ResultModule.Map(new ViewModule.KeyedProfileOkView(initiator, status, pMobileUserVersionedState), writer.Value),
                    writer.Output);
        }
    }

    [Serializable]
    internal sealed partial class PageOfProfileAndStatus<a, b, c, g, h, d, e, f> : FSharpFunc<ValueTuple<Versioned<Int64Version, GarteNex.P.MobileUser.State<GeorgianAddress>>, CommandStatus<UpdateMobileUserCommandRequest, string>>,
        Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Identified<Key, OkView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
    {
        /// <summary>
        /// Builder received as constructor parameter i and stored under this name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder dul;

        /// <summary>
        /// Key the produced view is tagged with, as in KeyedProfileOkView.
        /// </summary>
        public Key initiator;

        /// <summary>
        /// Environment fixed at construction, so the function needs only the profile and status
        /// tuple as its argument.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment;

        /// <summary>
        /// Parameter i is bound to the field dul; the initiator key and environment keep their own
        /// names.
        /// </summary>
        [DebuggerNonUserCode]
        internal PageOfProfileAndStatus(ViewInfo.Builder i, Key initiator, ViewEnvironment<State, a, AuthenticatedIdentity, b, c> environment)
        {
            dul = i;
            this.initiator = initiator;
            this.environment = environment;
        }
    }
}
