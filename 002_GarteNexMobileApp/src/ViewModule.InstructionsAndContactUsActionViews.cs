/*
 * Adapts the instructions and contact-us child views so they can run as the Actions view. The Map
 * closures run a child reader on an environment whose location is Unit. They then wrap an Ok child
 * view in the matching Actions.View case, and they pass any error and the writer output through
 * untouched. The WithoutActionsLocation closures work on the input side: they take an environment
 * located at an ActionsLocation, drop that location, and hand state, identity, time and value to a
 * reader that expects no location. The signatures chain, so a Map closure's result shape matches
 * the reader held by a location-dropping closure, and together they form a function from an
 * Actions-located environment to an Actions.View result.
 */
using System;

namespace GarteNex.Mobile.App
{
    using Microsoft.FSharp.Core;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;

    public static partial class ViewModule
    {
        /// <summary>
        /// Closure that lets a location-free reader run where an environment carrying an
        /// ActionsLocation is supplied; the result type is passed through unchanged, so no view
        /// mapping happens here.
        /// </summary>
        [System.Serializable]
        internal sealed class WithoutActionsLocation<TError1, TError2, TError3, TEnvironmentValue, TEffect, TCommand> : FSharpFunc<ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        {
            public override Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>
            Invoke(ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment)
            {
                // The wrapped function is read from the stored reader; outer and source are only
                // further names for the incoming environment.
                var run = this.reader.Reader;
                var outer = environment;
                var source = outer;
                // Every field but the location is carried across in ViewEnvironment constructor
                // order; null is how F# represents the unit value, the only value a Unit location
                // can hold, so the ActionsLocation is discarded rather than translated.
                var result = run.Invoke(new ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>(source.State, null, source.Identity, source.Now, source.Value));
                return result;
            }
    
            /// <summary>
            /// Captures the one reader this closure runs; there is no other state.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal WithoutActionsLocation(Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
            {
                this.reader = reader;
            }
    
            /// <summary>
            /// The wrapped reader over the location-free environment; it must already produce
            /// Actions.View, so a child view has to be mapped before its reader is stored here.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;
        }
        /// <summary>
        /// Function with no captured state that lifts an instructions view into the Instructions
        /// case of Actions.View; MapInstructionsView hands it to ResultModule.Map.
        /// </summary>
        [System.Serializable]
        internal sealed class InstructionsToView : FSharpFunc<Actions.Instructions.View, Actions.View>
        {
            public override Actions.View Invoke(Actions.Instructions.View Item) => Actions.View.NewInstructions(Item);
            [System.Diagnostics.DebuggerNonUserCode]
            internal InstructionsToView()
            {
            }
            /// <summary>
            /// Single shared instance: the closure captures nothing, so one object serves every
            /// mapping call.
            /// </summary>
            internal static readonly InstructionsToView Instance = new InstructionsToView();
        }
        /// <summary>
        /// Turns a reader that yields an instructions view into one that yields Actions.View over
        /// the same Unit-located environment.
        /// </summary>
        [System.Serializable]
        internal sealed class MapInstructionsView<TError1, TError2, TError3, TEnvironmentValue, TEffect, TCommand> : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        {
            public override Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>
            Invoke(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment)
            {
                // The child reader runs once with the environment unchanged; its Value is an F#
                // Result and its Output is whatever the child wrote.
                var written = ma.Reader.Invoke(environment);
                // Result.map changes only the Ok case: Ok v becomes Ok (Instructions v), while an
                // Error keeps its ViewError as is, since both sides use the same error type.
                // Output is copied across unchanged, so nothing the child wrote is dropped or
                // added.
                return new Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(ResultModule.Map(ViewModule.InstructionsToView.Instance, written.Value), written.Output);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            internal MapInstructionsView(Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.Instructions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma)
            {
                // The child reader is kept for every later Invoke; each call runs it again.
                this.ma = ma;
            }

            /// <summary>
            /// The child reader; its result type differs from this closure's only on the Ok side,
            /// Actions.Instructions.View in place of Actions.View.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.Instructions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma;
        }
        /// <summary>
        /// Location-dropping adapter with the same types and body as WithoutActionsLocation; the
        /// result is passed through without mapping.
        /// </summary>
        [System.Serializable]
        internal sealed class InstructionsWithoutActionsLocation<TError1, TError2, TError3, TEnvironmentValue, TEffect, TCommand> : FSharpFunc<ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        {
            public override Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>
            Invoke(ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment)
            {
                var run = this.reader.Reader;
                var outer = environment;
                var source = outer;
                // The ActionsLocation is replaced by null, the unit value; state, identity,
                // current time and environment value pass through in constructor order.
                var result = run.Invoke(new ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>(source.State, null, source.Identity, source.Now, source.Value));
                return result;
            }
    
            [System.Diagnostics.DebuggerNonUserCode]
            internal InstructionsWithoutActionsLocation(Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader)
            {
                this.reader = reader;
            }
    
            /// <summary>
            /// Reader over the location-free environment that must already yield Actions.View.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;
        }
        /// <summary>
        /// Function with no captured state that lifts a contact-us view into the ContactUs case of
        /// Actions.View; MapContactUsView hands it to ResultModule.Map.
        /// </summary>
        [System.Serializable]
        internal sealed class ContactUsToActionsView : FSharpFunc<Actions.ContactUs.View, Actions.View>
        {
            public override Actions.View Invoke(Actions.ContactUs.View Item) => Actions.View.NewContactUs(Item);
            [System.Diagnostics.DebuggerNonUserCode]
            internal ContactUsToActionsView()
            {
            }
            /// <summary>
            /// Single shared instance, since the closure captures nothing.
            /// </summary>
            internal static readonly ContactUsToActionsView Instance = new ContactUsToActionsView();
        }
        /// <summary>
        /// Turns a reader that yields a contact-us view into one that yields Actions.View,
        /// mirroring MapInstructionsView for the ContactUs case.
        /// </summary>
        [System.Serializable]
        internal sealed class MapContactUsView<TError1, TError2, TError3, TEnvironmentValue, TEffect, TCommand> : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        {
            public override Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>
            Invoke(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>> environment)
            {
                // The child reader runs once against the unchanged environment.
                var written = ma.Reader.Invoke(environment);
                // Only Ok is rewrapped, as Ok (ContactUs v); an Error passes through with its
                // ViewError intact, and the child's Output is reused unchanged.
                return new Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>(ResultModule.Map(ViewModule.ContactUsToActionsView.Instance, written.Value), written.Output);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            internal MapContactUsView(Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.ContactUs.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma)
            {
                this.ma = ma;
            }

            /// <summary>
            /// The child reader; only its Ok type, Actions.ContactUs.View, differs from this
            /// closure's result.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.ContactUs.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> ma;
        }
        [System.Serializable]
        internal sealed partial class ContactUsWithoutActionsLocation<TError1, TError2, TError3, TEnvironmentValue, TEffect, TCommand> : FSharpFunc<ViewEnvironment<Shared.State, Shared.ActionsLocation, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>>
        {
            /// <summary>
            /// Reader over the location-free environment that already yields Actions.View; it has
            /// the same type as the readers held by the other two location-dropping closures.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<TEnvironmentValue>>, Writer<ViewOutput<Shared.EntityTarget, TCommand, Shared.AppViewOutputValue<Actions.View, TEffect>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TError1, TError2, TError3>>>> reader;
        }
    }
}
