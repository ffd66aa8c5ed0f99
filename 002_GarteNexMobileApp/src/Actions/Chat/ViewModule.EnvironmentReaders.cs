/*
 * Defines small function objects that read parts of a chat view environment, whose state, identity
 * and clock slots are fixed to the app's State, AuthenticatedIdentity and DateTimeOffset. The Get
 * types project one field of that environment. The Lift types run a stored Reader on the
 * environment and wrap its value in a Writer whose result is always Ok and whose ViewOutput log is
 * the monoid's empty value. ConstantWriter ignores the environment and hands back a writer fixed
 * at construction. LoadMessageListInfo keeps a message list key and two readers, one yielding a
 * Unit result and one yielding the app State.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Maps a view environment to its Identity. The open parameters a and b fill the
        /// environment's second and fifth slots and are never touched, so one class serves every
        /// environment that differs only in those slots.
        /// </summary>
        [Serializable]
        internal sealed class GetIdentity<a,b> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity>
        {
            /// <summary>
            /// The constructor takes no arguments because the object holds no fields; the Instance
            /// field below is the construction made here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GetIdentity() : base() { }

            /// <summary>
            /// No checks are done. Whatever the environment carries in Identity, including a
            /// default value, is returned unchanged.
            /// </summary>
            public override global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b> viewEnvironment)
            {
                return viewEnvironment.Identity;
            }
            /// <summary>
            /// Static fields belong to each constructed generic type, so
            /// GetIdentity&lt;int,string&gt; and GetIdentity&lt;long,string&gt; each get their own
            /// instance. Having no fields, one instance per closed type can be shared by every
            /// caller.
            /// </summary>
            internal static readonly GetIdentity<a,b> Instance =  new GetIdentity<a,b>();
        }

        /// <summary>
        /// Adapts a Reader that yields the identity to the writer-shaped step used by view code.
        /// The result is a Writer of a ViewOutput log and an FSharpResult of either the identity or
        /// a ViewError. d and e fill AppViewOutputValue, a and b the environment's open slots, c
        /// the ViewOutput's middle slot, and f, g and h the last three ViewError slots.
        /// </summary>
        [Serializable]
        internal sealed class LiftIdentity<d,e,a,b,c,f,g,h> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>>
        {
            /// <summary>
            /// The reader run on each Invoke. The field is public and not readonly, so it can be
            /// replaced after construction, and later calls then use the new reader. The attribute
            /// hides it from debugger variable windows.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity> ma;
            /// <summary>
            /// The reader is stored without a check. A null ma only fails later, with a
            /// NullReferenceException when Invoke reads ma.Reader.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LiftIdentity(global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity> ma) : base()
            {
                this.ma = ma;
            }

            /// <summary>
            /// The result is always Ok: there is no path that builds an Error. Any exception thrown
            /// by the reader propagates out of Invoke as is.
            /// </summary>
            public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b> environment)
            {
                // The reader runs once per call, with the same environment Invoke received.
                global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity i = ma.Reader.Invoke(environment);
                // The log is Monoid.Empty for the ViewOutput type, so this step adds no output of
                // its own. Combining an earlier log L with it leaves L, as the empty element is
                // the monoid's identity.
                return new global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>(FSharpResult<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>.NewOk(i),global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>>());
            }
        }

        /// <summary>
        /// Reads the same Identity field as GetIdentity and has the same type shape. For one
        /// environment both give the same value, so either fits wherever the other does.
        /// </summary>
        [Serializable]
        internal sealed class GetCurrentIdentity<a,b> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity>
        {
            /// <summary>
            /// Takes no arguments for the same reason as GetIdentity: there is no state to set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GetCurrentIdentity() : base() { }

            /// <summary>
            /// Like GetIdentity.Invoke, it returns the environment's Identity with no validation or
            /// conversion.
            /// </summary>
            public override global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b> viewEnvironment)
            {
                return viewEnvironment.Identity;
            }
            /// <summary>
            /// One shared instance per constructed generic type, created when that closed type's
            /// static fields are first initialised.
            /// </summary>
            internal static readonly GetCurrentIdentity<a,b> Instance =  new GetCurrentIdentity<a,b>();
        }

        /// <summary>
        /// Mirrors LiftIdentity step for step, with the same result type. Its result is always Ok,
        /// with an empty ViewOutput log.
        /// </summary>
        [Serializable]
        internal sealed class LiftCurrentIdentity<d,e,a,b,c,f,g,h> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>>
        {
            /// <summary>
            /// The reader run on each Invoke. Public and mutable like the other Lift types' ma
            /// fields, and hidden from the debugger.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity> ma;
            /// <summary>
            /// Stores the reader unchecked. A null value surfaces only when Invoke dereferences it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LiftCurrentIdentity(global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity> ma) : base()
            {
                this.ma = ma;
            }

            /// <summary>
            /// Returns a Writer whose result is always Ok with the identity the reader produced.
            /// Errors can only come from an exception in the reader, and that is not caught here.
            /// </summary>
            public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b> environment)
            {
                // Evaluates the reader exactly once against the given environment.
                global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity i = ma.Reader.Invoke(environment);
                // Pairs the identity with the empty ViewOutput log, so chaining this step does not
                // change the accumulated output.
                return new global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>(FSharpResult<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>.NewOk(i),global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>>());
            }
        }

        /// <summary>
        /// Returns the environment's DateTimeOffset slot. The time comes from the environment
        /// rather than the system clock, so repeated calls with one environment give the same
        /// instant, and callers can supply a fixed time.
        /// </summary>
        [Serializable]
        internal sealed class GetNow<a,b> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,DateTimeOffset>
        {
            /// <summary>
            /// No fields to initialise, so construction takes no arguments.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GetNow() : base() { }

            /// <summary>
            /// Returns Now as stored, offset included. Nothing is converted to UTC or local time.
            /// </summary>
            public override DateTimeOffset Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b> viewEnvironment)
            {
                return viewEnvironment.Now;
            }
            /// <summary>
            /// Shared per closed generic type, as with the other Get types.
            /// </summary>
            internal static readonly GetNow<a,b> Instance =  new GetNow<a,b>();
        }

        /// <summary>
        /// The DateTimeOffset counterpart of LiftIdentity. Its Ok case carries the instant read by
        /// the stored reader, and its ViewOutput log is empty.
        /// </summary>
        [Serializable]
        internal sealed class LiftNow<d,e,a,b,c,f,g,h> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<DateTimeOffset,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>>
        {
            /// <summary>
            /// The reader producing the instant. It is public and replaceable, and hidden from
            /// debugger windows.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,DateTimeOffset> ma;
            /// <summary>
            /// Stores the reader with no null check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LiftNow(global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,DateTimeOffset> ma) : base()
            {
                this.ma = ma;
            }

            /// <summary>
            /// Always returns Ok. An exception from the reader propagates to the caller instead of
            /// becoming a ViewError.
            /// </summary>
            public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<DateTimeOffset,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b> environment)
            {
                // DateTimeOffset is a value type, so i holds its own copy of the reader's result.
                global::System.DateTimeOffset i = ma.Reader.Invoke(environment);
                // Wraps the instant in Ok with an empty log. For example, a reader returning 10:00
                // +02:00 yields Ok(10:00 +02:00) and no output.
                return new global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<DateTimeOffset,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>(FSharpResult<DateTimeOffset,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>.NewOk(i),global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>>());
            }
        }

        /// <summary>
        /// Returns a writer chosen at construction, whatever the environment. T2 occupies the
        /// environment's second slot, the one the other types call a. The result's Ok case is Unit.
        /// </summary>
        [Serializable]
        internal sealed class ConstantWriter<d,e,T2,b,c,f,g,h> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,T2,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<Unit,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>>
        {
            /// <summary>
            /// The writer returned on every call. Unlike the Lift types, it may hold an Error
            /// result or a non-empty log, because its content is whatever the constructor received.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<Unit,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>> writer;
            /// <summary>
            /// Stores the writer as given, with no check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ConstantWriter(global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<Unit,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>> writer) : base()
            {
                this.writer = writer;
            }

            /// <summary>
            /// The environment argument is never read, so State, Identity and Now have no effect on
            /// the result. Two calls with different environments return the same stored writer.
            /// </summary>
            public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<Unit,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,T2,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b> environment)
            {
                return writer;
            }
        }

        /// <summary>
        /// Maps a view environment to its app State slot, leaving the a and b slots untouched.
        /// </summary>
        [Serializable]
        internal sealed class GetState<a,b> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Mobile.App.Shared.State>
        {
            /// <summary>
            /// Parameterless: the type holds no state of its own.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal GetState() : base() { }

            /// <summary>
            /// Returns the environment's State exactly as stored, without copying or inspecting it
            /// here.
            /// </summary>
            public override global::GarteNex.Mobile.App.Shared.State Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b> viewEnvironment)
            {
                return viewEnvironment.State;
            }
            /// <summary>
            /// One instance per constructed generic type, shared by all callers of that closed
            /// type.
            /// </summary>
            internal static readonly GetState<a,b> Instance =  new GetState<a,b>();
        }

        /// <summary>
        /// The State counterpart of LiftIdentity. It runs the stored reader and returns Ok with the
        /// State it yields, with an empty ViewOutput log.
        /// </summary>
        [Serializable]
        internal sealed class LiftState<d,e,a,b,c,f,g,h> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Mobile.App.Shared.State,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>>
        {
            /// <summary>
            /// The reader that extracts the State. Public, mutable and hidden from the debugger,
            /// like the other ma fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Mobile.App.Shared.State> ma;
            /// <summary>
            /// Stores the reader unchecked. A null value fails only on Invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LiftState(global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Mobile.App.Shared.State> ma) : base()
            {
                this.ma = ma;
            }

            /// <summary>
            /// No Error path exists here. Only an exception from the reader stops the Ok result
            /// from being produced.
            /// </summary>
            public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Mobile.App.Shared.State,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>> Invoke(global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b> environment)
            {
                // The reader is invoked once with the environment passed to Invoke.
                global::GarteNex.Mobile.App.Shared.State i = ma.Reader.Invoke(environment);
                // Wraps the State in Ok and pairs it with Monoid.Empty, so this step contributes
                // nothing to the combined ViewOutput.
                return new global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Mobile.App.Shared.State,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>(FSharpResult<global::GarteNex.Mobile.App.Shared.State,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>.NewOk(i),global::GarteNex.Platform.Domain.Monoid.Empty<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>>());
            }
        }

        [Serializable]
        internal sealed partial class LoadMessageListInfo<d,e,a,b,c,f,g,h> : FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Platform.Mvu.EntityInfo<string,global::GarteNex.Platform.Domain.Versioned<global::GarteNex.Platform.Domain.DynamicVersion<global::GarteNex.Platform.Domain.Int64Version>,global::GarteNex.Platform.Domain.ResultSet.State<global::GarteNex.Shared.OnlineMessage.Key>>>,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>>
        {
            /// <summary>
            /// The class's result type is a Writer whose Ok case is an EntityInfo with a string key
            /// and a versioned result-set state of OnlineMessage keys. This field holds the
            /// OnlineMessageList key passed to the constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key key;

            /// <summary>
            /// A reader whose function yields a Writer with a Unit result. That is the same Writer
            /// type ConstantWriter returns for matching type arguments.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<Unit,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>> ma;

            /// <summary>
            /// A reader whose function yields a Writer with a State result. That is the same Writer
            /// type LiftState.Invoke returns for matching type arguments.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Mobile.App.Shared.State,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>> mb;

            /// <summary>
            /// Stores the key and both readers in the order given, with no validation. Passing ma
            /// and mb swapped is caught by the compiler, since their result types differ.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LoadMessageListInfo(global::GarteNex.Mobile.App.Shared.T.OnlineMessageList.Key key, global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<Unit,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>> ma, global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State,a,global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,DateTimeOffset,b>,global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget,c,global::GarteNex.Mobile.App.Shared.AppViewOutputValue<d,e>>,FSharpResult<global::GarteNex.Mobile.App.Shared.State,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,f,g,h>>>> mb) : base()
            {
                // Assigned before the readers. No field depends on another, so the order of these
                // three assignments does not matter.
                this.key = key;
                this.ma = ma;
                this.mb = mb;
            }
        }
    }
}
